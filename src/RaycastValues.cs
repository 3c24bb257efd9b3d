/// <summary>
/// Holds default sensor tuning values behind a lazily created shared object: Instance builds it on
/// first read and returns that same object afterwards.
/// </summary>
public class RaycastValues   {
public static RaycastValues instance;
public float distanceFromBody=2.6f;
public float SensorLength=20;
public float RightAngle=14.8f;
public float Leftangle=13.5f;
public float Rightsensorlength=0.72f;
public float leftSensorlength=0.78f;

public static RaycastValues Instance
   {
      get 
      { 
          if (instance == null)
             instance = new RaycastValues ();
          return instance;
      }   
   }
}
