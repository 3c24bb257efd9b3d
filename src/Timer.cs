/*
 * Runs the level countdown, with elapsed time taken as level time since start minus paused time.
 * Update shows the remaining seconds on the TimerDisplay text and hides one of ten timerbar
 * segments per tenth of the level's time. When Toggle fires after timeDelay seconds, Update treats
 * it as time-out and requests the game-over message. increaseTime gives back a segment and extends
 * the deadline.
 */
using UnityEngine;

public class Timer : MonoBehaviour 
{
  bool isStarted = false;
  bool isPaused = false;
  double start = -1;
  double startTime = -1;
  double seconds = -1;
  
  double start_paused_seconds = -1;
  double paused_seconds = -1;
  float timeDelay;
  public void reset()
  {
    isStarted = false;
    start_paused_seconds = 0;
    paused_seconds = 0;
    isPaused = false;
    
    start = Time.timeSinceLevelLoad;
    startTime=0;
  }
GameObject TimeForDisplay;
GameObject fuelBar;
int lastchild;
TextMesh TM;
private int segmentTime;
private int nextSegmentTime;
private int incrementedTime;
	private bool firstTime;
  public void Start()
  {
	TimeForDisplay = GameObject.Find("TimerDisplay");
	TM = TimeForDisplay.GetComponent<TextMesh> ();

	incrementedTime = 0;
	TM.color = Color.white;
	firstTime = true;
    fuelBar=GameObject.Find("timerbar");
    reset(); //resets the start time.
    startTime=0;
    start = Time.timeSinceLevelLoad;
    isStarted = true;
    isPaused = false;
   
  }
void Update()
	{
				// timeDelay starts at 0, so unless SetTimeDuration has set it, Toggle is true on
				// the first unpaused call. Toggle also refreshes seconds, which the code below
				// reads.
				if (Toggle () && !GameController.isGameover) {

			fuelBar.transform.GetChild(0).gameObject.SetActive(false);
			
			
			PlayerPrefs.SetInt("time",(int)seconds);
			GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(1);
		}
	 if( !isPaused && !GameController.isGameover)
	 {
		// Level times are indexed from scene 3, so scene 3 reads timePerLevel[0].
		int remainingTime = GameController.timePerLevel[Application.loadedLevel- 3]-(int)seconds+incrementedTime;
		TM.text = remainingTime.ToString();
			PlayerPrefs.SetInt("time",(int)seconds);
			if(firstTime)
				{
				// firstTime stays true until the first segment is hidden, so this is recomputed
				// every frame until then. For example, 10% of 60 seconds gives 6.
				segmentTime=(int)(GameController.timePerLevel[Application.loadedLevel-3] *0.1f);
				nextSegmentTime=segmentTime;
				}
			// This reduces to whole elapsed seconds > nextSegmentTime, so incrementedTime cancels
			// out. With 6-second segments, a segment goes at 7, 13 and 19 seconds.
			if(remainingTime<(GameController.timePerLevel[Application.loadedLevel-3]+incrementedTime) -nextSegmentTime)
			{
				firstTime = false;
				nextSegmentTime=nextSegmentTime+segmentTime;
				// Hides the highest lit segment among children 9 to 1; child 0 goes dark only on
				// time-out.
				for(int i=9;i>0;i--)
					{
					if(fuelBar.transform.GetChild(i).gameObject.activeSelf)
						{
						fuelBar.transform.GetChild(i).gameObject.SetActive(false);
						return;
						}
					}
			}
				
			
	
	 }
	}
  public void pause()
  {
    start_paused_seconds = Time.timeSinceLevelLoad;
    isPaused = true;
  }
  
  public void resume()
  {
    isPaused = false;
    Debug.Log("Resume Called");
    paused_seconds = paused_seconds + Time.timeSinceLevelLoad - start_paused_seconds;
  }
  
  public void SetTimeDuration(float t)
  {
    timeDelay = t;
  }
  
  public void Increment(float t)
  {
    // Moving start later shortens elapsed time by t. If start passes the current time, elapsed
    // would go negative, so the timer resets instead.
    start+=t;
    if (start>Time.timeSinceLevelLoad)
    {
      reset();
    }
  }
  
  public void Decrement(float t)
  {
    start-=t;
    if (start<0)
    {
      reset();
    }
  }
  public int GetElapsedTime()
  {
  
    if (!isPaused)
    {
      seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;      
        return (int)seconds;
    }
    
    return (int)seconds;
  }
  
  public float GetElapsedSeconds()
  {
  
    if (!isPaused)
    {
      seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
        return (float)seconds;
    }
    
    return (float)seconds;
  }
  
  public bool Toggle()
  {
    if (!isPaused)
    {
      seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
      if (seconds - startTime>=timeDelay)
      {
        // Re-arming from the current elapsed value makes Toggle fire again only after another
        // timeDelay seconds.
        startTime = seconds;
        return true;
      }
      else
      {
        return false;
      }
    }
    
    return false;
  }

/// <summary>
/// Adds one segment to the bonus, pushes the deadline back by the same amount and relights the
/// lowest hidden segment. segmentTime is 0 until the first Update.
/// </summary>
public void increaseTime()
	{
	incrementedTime+=segmentTime;
		timeDelay=timeDelay+segmentTime;
	for(int i=0;i<10;i++)
		{
		if(!fuelBar.transform.GetChild(i).gameObject.activeSelf)
			{
			fuelBar.transform.GetChild(i).gameObject.SetActive(true);
			return;
			}
		}
	}
}
