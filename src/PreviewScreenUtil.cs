using UnityEngine;

public static class PreviewScreenUtil {
	// The object's renderer bounds as Camera.main sees them, in screen pixels from the lower-left corner.
	public static Rect getObjectBounds(GameObject target){
		Bounds bounds = target.GetComponent<Renderer>().bounds;
		Vector3 min = Camera.main.WorldToScreenPoint(bounds.min);
		Vector3 max = Camera.main.WorldToScreenPoint(bounds.max);
		return new Rect(min.x, min.y, max.x-min.x, max.y-min.y);
	}
}
