/*
 * Empty Unity component; attaching it to a GameObject adds no behaviour.
 */
using UnityEngine;

public class StoreKitGUIManager : MonoBehaviour 
{
}
