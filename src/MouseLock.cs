using UnityEngine;

/// <summary>
/// Turns the same view with the mouse ("Mouse X" and "Mouse Y" axes), for play in the editor.
/// </summary>
[System.Serializable]
public class MouseLock : CameraRotation
{
	public MouseLock ()
	{
		sensitivity = 1f;
	}

	public override Vector2 ReadDelta ()
	{
		return new Vector2 (Input.GetAxis ("Mouse X"), Input.GetAxis ("Mouse Y"));
	}
}
