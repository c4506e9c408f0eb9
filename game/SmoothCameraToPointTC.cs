/*
 * Glides the camera toward the step's highlighted tile and marks that tile for the XPlay tile
 * highlight. The tile coordinates are read from the step in the constructor, so whatever sets them
 * must be built first. It completes immediately.
 */
using UnityEngine;

public class SmoothCameraToPointTC : TutorialComponent
{
    private Transform cameraTranslate;
	private Transform tileTransform;

	public SmoothCameraToPointTC(TutorialStep step) : base(step)
	{
		// The main camera's grandparent is the rig whose position is compared against the tile.
		cameraTranslate = Camera.mainCamera.transform.parent.parent.transform;
		int x = step.tileToHilightX;
		int y = step.tileToHilightY;
        tileTransform = step.tutorial.grid.GetTile(y, x).transform;
		isDone = true;
	}

	public override void EnterStep ()
	{
		CameraController.ActivateSmooth(tileTransform.position);
		step.tutorial.xPlayTileHilight.SetTile(tileTransform.gameObject);
	}

	public override void UpdateStep ()
	{
        // Smoothing stops once the rig is within 0.1 units of the tile, but not while XPlay
        // reports the keyboard slid.
        if (Vector3.Distance(cameraTranslate.position, tileTransform.position) < 0.1f && !XPlay.GetKeyboardSlided())
            CameraController.DeactivateSmooth();
	}
    
    public override void LeaveStep()
    {
        if(!XPlay.GetKeyboardSlided())
            CameraController.DeactivateSmooth();
    }
}
