/*
 * Draws a handbrake image near the right edge during live play. Calls BrakeCar on the first
 * VehicleControl found whenever a touch begins or ends inside that rectangle.
 */
using UnityEngine;

public class Handbrake : MonoBehaviour {

	public Texture2D Handbrakes;

	Rect BrakeRect;
	VehicleControl Vc ;
	// Use this for initialization
	void Start () {
		BrakeRect =new Rect(Screen.width - Utils.getX(130f),Utils.getY(240f),Handbrakes.width,Handbrakes.height);
		Vc = FindObjectOfType (typeof(VehicleControl)) as VehicleControl;
	}
	
	void  OnGUI ()
	{
		if(!Counter.Complete && !GameController.isPaused && !GameController.isGameover)
		{
			GUI.DrawTexture(BrakeRect, Handbrakes);
		}	
	}

	void Update()
	{
		if(Counter.IsCameraAnimated)
		{
		if(!Counter.Complete && !GameController.isPaused && !GameController.isGameover)
		{
			for(int i=0;i<Input.touchCount;i++)
			{
				Touch touch = Input.GetTouch(i);
				
				// Touch y counts from the bottom and GUI y from the top. With a screen height of
				// 800, a touch at y 700 becomes 100.
				Vector3 pos=new Vector3(touch.position.x,(Screen.height)-touch.position.y);
				
				if(touch.phase ==TouchPhase.Began)
				{
					if(BrakeRect.Contains(pos))
					{
						Vc.BrakeCar();
					}
				}

				// One tap calls BrakeCar twice: once when it begins and once when it ends inside
				// the rectangle.
				if(touch.phase ==TouchPhase.Ended )
				{
            		if(BrakeRect.Contains(pos))
					{
						Vc.BrakeCar();
					}
				}
			}
		}
	}
	}
}
