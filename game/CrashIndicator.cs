/*
 * Marks a crash site: after a crash CameraController calls SetColor and SetPosition, which place
 * it at scale 2 with a height transform half a unit above; switching back to puzzle mode tweens
 * scale to 1 and lowers the height transform to this object's position, ignoring the time scale.
 */
using UnityEngine;

public class CrashIndicator : BaseBehaviour {
	
	public Transform positionHeightTransform;
	public MeshRenderer planeRenderer;
	public Material redMaterial;
	public Material blueMaterial;

	// Use this for initialization
	void Awake() {
		iTween.Init(gameObject);
		iTween.Init(positionHeightTransform.gameObject);
	}

	protected override void Start () {
		base.Start();
	}
	
	protected override void UpdatePuzzle () {
	}
	
	protected override void UpdateGameplay () {
	}
	
	protected override void LateUpdatePuzzle () {
	}
	
	protected override void LateUpdateGameplay () {
	}
	
	public void SetColor(TileInfo.ElementColor color) {
		// Any color other than Red uses the blue material.
		if(color == TileInfo.ElementColor.Red) {
			planeRenderer.material = redMaterial;
		} else {
			planeRenderer.material = blueMaterial;
		}
	}
	
	public void SetPosition(Vector3 pos) {
		
		transform.position = pos;
		// This doubled scale is shrunk back to 1 by the tween in OnSwitchToPuzzle.
		transform.localScale = new Vector3(2,2,2);
		positionHeightTransform.position = pos + new Vector3(0,0.5f,0);
	}
	
	protected override void Update () {
		base.Update();
	}
	
	protected override void LateUpdate () {
		base.LateUpdate();
	}
	
	
	public override void OnSwitchToPuzzle() {
		
		iTween.ScaleTo(gameObject, iTween.Hash(
				"scale", new Vector3(1f,1f,1f),
				"time", 0.3f,
				"easetype", "easeInOutBack",
				"ignoretimescale", true
			));
		
		iTween.MoveTo(positionHeightTransform.gameObject, iTween.Hash(
				"position", transform.position,
				"time", 0.3f,
				"easetype", "easeInOutBack",
				"ignoretimescale", true
			));
	}
	
	public override void OnSwitchToGameplay() {
		
		planeRenderer.enabled = false;
	}
}
