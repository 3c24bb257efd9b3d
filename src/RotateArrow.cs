/*
 * Turns two on-screen arrow buttons into a steering value. OnGUI draws the buttons and stores
 * their rects. Update tests touches against those rects and ramps steering by 0.1 per frame,
 * publishing it in the static SteeringEular.
 */
using UnityEngine;

public class RotateArrow : MonoBehaviour {
public Texture2D lefttex;
public Texture2D Right;
Rect LeftRect;
Rect RightRect;
float steering;
bool turnRight;
bool turnLeft;
public static float SteeringEular;
// Use this for initialization
void Start () {
		SteeringEular=0;
	}
	
	// Update is called once per frame
	void Update () {
		 for( int i=0;i<Input.touchCount;i++)
    {
      Touch touch = Input.GetTouch(i);
      // Touch y counts from the screen bottom while GUI rects count from the top, so y is flipped
      // before testing.
      Vector3 TouchPoint = new Vector3(touch.position.x, Screen.height-touch.position.y, 0);

        if( touch.phase == TouchPhase.Began)
        {	
        if(LeftRect.Contains(TouchPoint))
        	{turnLeft=true;turnRight=false;}
        if(RightRect.Contains(TouchPoint))
           { turnRight=true; turnLeft=false;}
        }
        if(touch.phase==TouchPhase.Ended)
        {
        // A finger lifted outside both rects leaves the turn flags and steering unchanged.
        if(LeftRect.Contains(TouchPoint))
        	{turnLeft=false;steering=0;SteeringEular=0;}
        if(RightRect.Contains(TouchPoint))
           { turnRight=false;steering=0;SteeringEular=0;}

        }

    }
		// The bound is checked before adding, so the value can pass 1 (or -1 below) by up to one
		// step.
		if(turnRight&&steering<=1)
		{
			steering=steering+0.1f;
			SteeringEular=steering;

			}
		if(turnLeft&&steering>-1)
		{
			steering=steering-0.1f;
			SteeringEular=steering;
			}
	}
void OnGUI()
	{
		if(!GameController.isPaused && !GameController.isGameover)
		{
		// At 800×480 the left arrow sits at (20,330) and the right at (150,330); sizes stay at
		// texture pixels.
		LeftRect=new Rect((Screen.width-Utils.getX(780f)),(Screen.height-Utils.getY(150f)),lefttex.width,lefttex.height);
	GUI.DrawTexture(LeftRect,lefttex);
		
		RightRect=new Rect((Screen.width-Utils.getX (650f)),(Screen.height-Utils.getY(150f)),Right.width,Right.height);
	GUI.DrawTexture(RightRect,Right);
		}
	}
}
