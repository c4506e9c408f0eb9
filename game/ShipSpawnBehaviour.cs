using UnityEngine;

/// <summary>
/// Spawns the ships in gameplay; audioPlayed is cleared so the launch sound plays again.
/// </summary>
public class ShipSpawnBehaviour : MonoBehaviour {

	public static bool audioPlayed;
}
