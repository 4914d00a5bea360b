/*
 * Hides the renderer on the fourth physics step after it is enabled: time1 counts down from 5 to
 * 2.
 */
using UnityEngine;

public class muzzal : MonoBehaviour {
	
	int time1;
	
	void FixedUpdate () {
	if (renderer.enabled && time1==0)
		time1=5;
		
		if (time1>2)
		time1--;
		else
		{
		renderer.enabled=false;
		time1=0;
		}
	}
}
