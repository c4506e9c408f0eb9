/*
 * Plain holder for four Vector3 points, p0 through p3, with no behavior of its own.
 */
using UnityEngine;

public class Curve {
	public Vector3 p0, p1, p2, p3;
}
