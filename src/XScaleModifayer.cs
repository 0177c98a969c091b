/*
 * Scales the object uniformly so its width from PreviewScreenUtil.getObjectBounds equals XMaxSize
 * percent of screen width. This runs on Awake and, unless calulateStartOnly is set, every physics
 * step.
 */
using UnityEngine;

public class XScaleModifayer : MonoBehaviour {
	
	public float XMaxSize = 10f;
	public bool scaleDownOnly = false;
	public bool calulateStartOnly = false;
	
	void Awake()
	{
		Calculate ();
	}
	
	void FixedUpdate(){
		
		if (calulateStartOnly == false)
			Calculate ();

	}
	
	public void Calculate()
	{
		Rect area = PreviewScreenUtil.getObjectBounds (this.gameObject);
		float MaxWidth = (Screen.width / 100f) * XMaxSize;
		
		if (area.width < MaxWidth && scaleDownOnly == true)
			return;
		
		// Example: on a 1000-pixel screen with XMaxSize 10, a 50-wide object gets ratio 2.
		float ratio = MaxWidth / area.width;
		transform.localScale = transform.localScale * ratio;
	}
	
}
