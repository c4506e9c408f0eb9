/*
 * Slides a crash message panel between its start position and a lower one. Show picks the text by
 * crash type, tweens down and shows the button unless XPlay.GetKeyboardSlided() is true; clicking
 * sets CameraController.gotoCollision and hides it, as does switching to puzzle mode while
 * isActive.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrashPanel : BaseBehaviour {
	
    private Vector3 upPosition, downPosition;
	
	public static bool isActive = false;
	
	public AudioClip messageDropClip;
	
	public UILabel messageLabel;
	
	Dictionary<MovementBehaviour.CrashType, string> textDictionary;
	
	public GameObject button;
	
	void Awake() {
		iTween.Init(gameObject);
		isActive = false;
		
		textDictionary = new Dictionary<MovementBehaviour.CrashType, string>();
		
		textDictionary.Add(MovementBehaviour.CrashType.Mountain, "Oops! Your ship crashed");
		textDictionary.Add(MovementBehaviour.CrashType.Range, "Oops! Your ship flew away");
		textDictionary.Add(MovementBehaviour.CrashType.Ship, "Oops! Your ships collided");
	}

	protected override void Start () {
		base.Start();
		upPosition = transform.position;
		// Mirrors localPosition through the panel's own transform; with no rotation or scaling in
		// the chain this lands on the parent's origin.
		downPosition = transform.TransformPoint(-transform.localPosition);
	}
	
	private void OnClick() {
		CameraController.gotoCollision = true;
		Hide();
	}
	
	public void Show(MovementBehaviour.CrashType crashType) {

		transform.position = upPosition;
		
		iTween.MoveTo(gameObject, iTween.Hash(
					"position", downPosition,
					"time", 0.3f,
					"easetype", "easeOutBack",
					"ignoretimescale", true
				));
		
		button.SetActiveRecursively(!XPlay.GetKeyboardSlided());
		
		// The indexer throws KeyNotFoundException for any crash type other than the three added in
		// Awake.
		messageLabel.text = textDictionary[crashType];
		
		isActive = true;
		NGUITools.PlaySound(messageDropClip);
	}
	
	public void Hide() {
		
		iTween.MoveTo(gameObject, iTween.Hash(
					"position", upPosition,
					"time", 0.3f,
					"easetype", "easeInBack",
					"ignoretimescale", true
				));
		
		isActive = false;
	}

    
    public override void OnSwitchToPuzzle()
    {

        if(isActive) {
            Hide();

        }
    }
}
