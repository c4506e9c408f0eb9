/*
 * Empty Unity component with no fields, methods or Unity message handlers.
 */
using UnityEngine;

public class StoreKitManager : MonoBehaviour 
{

}
