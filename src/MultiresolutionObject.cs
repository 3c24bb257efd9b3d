/*
 * Stretches an object horizontally to fit the current screen aspect against an 800×480 landscape
 * reference. Start rescales its own x scale and x position once; the static MultiScaleX applies
 * only the position part to any object.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {

public float x;
public float y;
private SpriteRenderer render;


void  Start (){
	Screen.orientation = ScreenOrientation.LandscapeLeft;
	render = gameObject.GetComponent<SpriteRenderer>();
	Vector3 localPoint = Camera.main.WorldToScreenPoint(render.transform.localScale);
	float width = Screen.width;
	float height = Screen.height;
	float scaleX = this.transform.localScale.x;
	// The factor is 480/800·width/height, which is 1 on 800×480. At 1280×720 it is
	// 0.6×1.778≈1.067, so an x scale of 2 becomes about 2.13.
	float stretchedScaleX = scaleX*480/800 * width/height;
transform.localScale = new Vector3(stretchedScaleX, this.transform.localScale.y, this.transform.localScale.z);
	float stretchedX = (this.transform.localPosition.x* 480/800 *width/height);

	this.transform.localPosition = new Vector3(stretchedX, this.transform.localPosition.y, this.transform.localPosition.z);
}


 public static void MultiScaleX(GameObject obj) {
		float stretchedX = obj.transform.localPosition.x* 480/800 * Screen.width/Screen.height;
		obj.transform.localPosition = new Vector3( stretchedX,obj.transform.localPosition.y, obj.transform.localPosition.z);
	}
}
