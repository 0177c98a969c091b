/*
 * Moves an object so it appears at one of nine screen anchors seen through a camera, optionally
 * inset by a pixel offset. Every public overload, for a GameObject or a Transform, supplies
 * Camera.main and a zero offset when those arguments are left out and forwards to
 * DoScreenPlacement. That method builds a screen-space point and converts it back to world space
 * at the object's current depth.
 */
using UnityEngine;

public static class ScreenPlacementExtension
{
	public static void ScreenPlacement (this GameObject target, ScreenPosition position) 
	{
		DoScreenPlacement (target.transform, position, Vector2.zero, Camera.main);
	}
	public static void ScreenPlacement (this GameObject target, ScreenPosition position, Camera renderingCamera) 
	{
		DoScreenPlacement (target.transform, position, Vector2.zero, renderingCamera);
	}
	public static void ScreenPlacement (this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge) 
	{
		DoScreenPlacement (target.transform, position, pixelsFromEdge, Camera.main);
	}
	public static void ScreenPlacement (this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera) 
	{
		DoScreenPlacement (target.transform, position, pixelsFromEdge, renderingCamera);
	}
		
	public static void ScreenPlacement (this Transform target, ScreenPosition position) 
	{
		DoScreenPlacement (target, position, Vector2.zero, Camera.main);
	}
	public static void ScreenPlacement (this Transform target, ScreenPosition position, Camera renderingCamera) 
	{
		DoScreenPlacement (target, position, Vector2.zero, renderingCamera);
	}
	public static void ScreenPlacement (this Transform target, ScreenPosition position, Vector2 pixelsFromEdge) 
	{
		DoScreenPlacement (target, position, pixelsFromEdge, Camera.main);
	}
	public static void ScreenPlacement (this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera) 
	{
		DoScreenPlacement (target, position, pixelsFromEdge, renderingCamera);
	}

	private static void DoScreenPlacement (this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera) 
	{
		Vector3 placement = Vector3.zero;
		// ScreenToWorldPoint reads z as distance in front of the camera, so the object's z minus
		// the camera's z keeps its depth unchanged when the camera faces world +z; for example, a
		// camera at z=-10 and an object at z=0 give 10.
		float zDistance = ( -renderingCamera.transform.position.z + target.position.z);
		
		// X offsets push inward from the left and right edges and are added to half the width in
		// the middle column. Y offsets push down from the top, are subtracted from half the height
		// in the middle row and push up from the bottom. On a 1920x1080 screen, UpperRight with
		// (20,30) gives screen point (1900,1050). Screen.width / 2 is integer division, so 1921
		// gives 960.
		switch (position) 
		{
			case ScreenPosition.UpperLeft:
				placement = renderingCamera.ScreenToWorldPoint (new Vector3 (pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.UpperMiddle:
				placement = renderingCamera.ScreenToWorldPoint (new Vector3 ((Screen.width / 2) + pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.UpperRight:
				placement = renderingCamera.ScreenToWorldPoint (new Vector3 (Screen.width - pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.Left:
				placement = renderingCamera.ScreenToWorldPoint (new Vector3 (pixelsFromEdge.x, (Screen.height / 2) - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.Middle:
				placement = renderingCamera.ScreenToWorldPoint (new Vector3 ((Screen.width / 2) + pixelsFromEdge.x, (Screen.height / 2) - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.Right:
				placement = renderingCamera.ScreenToWorldPoint (new Vector3 (Screen.width - pixelsFromEdge.x, (Screen.height / 2) - pixelsFromEdge.y, zDistance));
				break;
			case ScreenPosition.LowerLeft:
				placement = renderingCamera.ScreenToWorldPoint (new Vector3 (pixelsFromEdge.x, (pixelsFromEdge.y), zDistance));
				break;
			case ScreenPosition.LowerMiddle:
				placement = renderingCamera.ScreenToWorldPoint (new Vector3 ((Screen.width / 2) + pixelsFromEdge.x, (pixelsFromEdge.y), zDistance));
				break;
			case ScreenPosition.LowerRight:
				placement = renderingCamera.ScreenToWorldPoint (new Vector3 (Screen.width - pixelsFromEdge.x, (pixelsFromEdge.y), zDistance));
				break;
		}
		// With a value outside the nine cases, placement stays Vector3.zero and the object moves
		// to the world origin.
		target.position = placement;
	}
}
