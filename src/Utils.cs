/*
 * Converts coordinates from an 800×480 reference layout to current screen pixels; getX/percX and
 * getY/percY compute the same scaling.
 */
using UnityEngine;

public class Utils
{

	public static float getX(float valX)
	{
		// The ×100 and ÷100 cancel out: 780 on a 1600-wide screen gives 1560.
		float x= valX / 800 * 100;
		return x / 100 * Screen.width;
	}

	public static float getY(float valY)
	{
		float y= valY / 480 * 100;
		return y / 100 * Screen.height;
	}
	

	public bool isBackKeyPressed()
	{
		if (Input.GetKeyDown(KeyCode.Escape) )
		{
			return true;
		}
		return false;
	}

	public static float percX(float valX)
	{
		float x= valX / 800 * 100;
		return x / 100 * Screen.width;
	}

	public static float percY(float valY)
	{
		float y= valY / 480 * 100;
		return y / 100 * Screen.height;
	}
}
