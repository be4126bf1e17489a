using UnityEngine;

/// <summary>
/// Turns the player's view with a finger dragged across the screen: each pixel of the drag turns it
/// by sensitivity degrees, and the pitch stays between minimumY and maximumY.
/// </summary>
[System.Serializable]
public class CameraRotation : MonoBehaviour
{
	public float sensitivity = 0.1f;
	public float minimumY = -30f;
	public float maximumY = 30f;

	public virtual Vector2 ReadDelta ()
	{
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Moved)
			return Input.GetTouch (0).deltaPosition;
		return Vector2.zero;
	}

	public virtual void Update ()
	{
		Vector2 delta = ReadDelta ();
		if (delta.x == 0 && delta.y == 0)
			return;
		// eulerAngles are 0..360, so the pitch is taken back to -180..180 before it is clamped.
		Vector3 angles = transform.eulerAngles;
		float pitch = angles.x > 180 ? angles.x - 360 : angles.x;
		transform.rotation = Quaternion.Euler (Mathf.Clamp (pitch - delta.y * sensitivity, minimumY, maximumY), angles.y + delta.x * sensitivity, 0);
	}
}
