/*
 * Plain data record holding an id, a class name, update and creation times and a password string,
 * plus pointer and string-to-string collections that start empty rather than null.
 */
using System;
using System.Collections.Generic;

public class PFObject {
	public string ObjectId;
	public string ClassName;
	public DateTime UpdatedAt;
	public DateTime CreatedAt;
	public string Password;
	public List<PFPointer> Pointers = new List<PFPointer>();
	public Dictionary<String, String> Data = new Dictionary<String, String>();
}
