using UnityEngine;

/// <summary>
/// Sometimes you may want the ability to project one camera's view into another camera in its entirety.
/// You can use this script for that. Simply parent this script to the second camera, then link it to the camera
/// you want to have projected, then link the coordinate system by specifying two reference points:
/// top-left, and bottom-right corners. These two points must exist in both cameras' viewports for this to work.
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
	
	void Start ()
	{
		mCam = camera;
		
		// Without a linked source, the main camera is projected.
		if (sourceCamera == null)
			sourceCamera = Camera.main;
	}
	
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
            // Screen positions become viewport fractions. Screen y grows upward, so the
            // bottom-right corner gives the rect's bottom edge.
            Rect rect = new Rect(v0.x/Screen.width, v1.y/Screen.height,
				(v1.x-v0.x)/(Screen.width), (v0.y-v1.y)/(Screen.height));
		
			// fullSize is the orthographic size when the rect spans the full height. A rect 0.5
			// high with fullSize 1 gives 0.5.
			float final = fullSize * rect.height;
			
			// Values are written only when they change.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != final) mCam.orthographicSize = final;
		}
	}
}
