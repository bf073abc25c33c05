/*
 * Moves the objects named "Gas" and "Break" to a fixed horizontal position when the component
 * starts, picked by the screen's width-to-height ratio. The ratio is rounded to one decimal place
 * as text and compared with string constants. For 4:3, 3:2 and 16:10 screens the pedals go to x =
 * ±4.7, ±5.51 and ±6.51, keeping their y and z. Any other ratio leaves them where they were placed
 * in the scene.
 */
using UnityEngine;
using System.Globalization;

public class ScreenResolutionControl : MonoBehaviour {
	
	private const string RES_43 = "1.3";
	private const string RES_32 = "1.5";
	private const string RES_1610 = "1.6"; 
	private const string RES_95 = "1.8";
	private const string LUMIA_635 = "RM-974_1040";
	
	private float DeviceResolution;
	private string ResolutionString;

	private Vector3 NewPosition;
	GameObject gaspedal;
	GameObject breakpedal;
	
	static bool ResolutionChanged = false;
	
	void Start() {
		// The cast to float must come before the division; with two ints, 1024/768 would give 1
		// instead of 1.333.
		DeviceResolution = (float)Screen.width/Screen.height;
		// With the F1 format the value is rounded to one decimal place. The invariant culture keeps
		// the point on a comma-decimal locale, so the string constants still match.
		ResolutionString = DeviceResolution.ToString("F1", CultureInfo.InvariantCulture);  // F1 - округление до однго знака после запятой.
		
		// Example: 1024x768 gives 1.333, which formats as "1.3" and takes this branch.
		if(ResolutionString.Equals(RES_43)) {
			// 4:3
			gaspedal = GameObject.Find("Gas");
			breakpedal = GameObject.Find("Break");
			
			// Gas goes to the right (positive x) and Break is mirrored at the same distance on the
			// left.
			Vector3 gaspedalNewPosition = new Vector3(4.7f, gaspedal.transform.position.y, gaspedal.transform.position.z);
			Vector3 breakpedalNewPosition = new Vector3(-4.7f, breakpedal.transform.position.y, breakpedal.transform.position.z);

			gaspedal.transform.position = gaspedalNewPosition;
			breakpedal.transform.position = breakpedalNewPosition;
		} else if(ResolutionString.Equals(RES_32)) {
			// 3:2
			gaspedal = GameObject.Find("Gas");
			breakpedal = GameObject.Find("Break");
			
			Vector3 gaspedalNewPosition = new Vector3(5.51f, gaspedal.transform.position.y, gaspedal.transform.position.z);
			Vector3 breakpedalNewPosition = new Vector3(-5.51f, breakpedal.transform.position.y, breakpedal.transform.position.z);
			
			gaspedal.transform.position = gaspedalNewPosition;
			breakpedal.transform.position = breakpedalNewPosition;
		} else if(ResolutionString.Equals(RES_1610)) {
			gaspedal = GameObject.Find("Gas");
			breakpedal = GameObject.Find("Break");
			
			Vector3 gaspedalNewPosition = new Vector3(6.51f, gaspedal.transform.position.y, gaspedal.transform.position.z);
			Vector3 breakpedalNewPosition = new Vector3(-6.51f, breakpedal.transform.position.y, breakpedal.transform.position.z);
			
			gaspedal.transform.position = gaspedalNewPosition;
			breakpedal.transform.position = breakpedalNewPosition;
		}
		
		// The flag is static, so it is shared by every instance and stays true after the first
		// Start for the rest of the run.
		if(!ResolutionChanged) {
			ResolutionChanged = true;
		}
	}
}
