using UnityEngine;

/// <summary>
/// This script makes sure the viewport always covers the screen specified by
/// the topLeft and bottomRight transform's coordintes. The camera will be scooted
/// accordingly so that it matches that area exactly.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start () { mCam = camera; if (sourceCamera == null) sourceCamera = Camera.main; }

	// Update the rectangle and the size
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points are divided by screen size to give the 0..1 viewport rect; y starts at
			// br because screen y grows upward.
			Rect rect = new Rect(
				tl.x / Screen.width,
				br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);

			// Size follows rect height, e.g. fullSize 1 on half the screen gives 0.5.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
