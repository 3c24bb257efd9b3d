/*
 * Records the start time; DisableTheLigh switches off every reverseLight, but only within six
 * seconds of Start.
 */
using UnityEngine;

public class LightEnabled : MonoBehaviour {
	public Light[] reverseLight;

	private float startTime= 0;
	void Start () {
		startTime=Time.time;
		
	}
	void Update () {
			
	}
	
	void OnPreRender(){
		
	}
	
	void DisableTheLigh(){
			if (startTime + 6 > Time.time) {
				foreach (Light L in reverseLight){
					L.enabled=false;
				}
			}
	}
}
