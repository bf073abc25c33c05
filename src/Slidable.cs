/*
 * Slides the object left along its local x. StartSlide puts it at local x 50 and sets the flag.
 * Each frame after that moves it left at 100 units per second while local x is still positive.
 * StartSlide must run first, because it also caches the transform that Update uses.
 */
using UnityEngine;

public class Slidable : MonoBehaviour {

    private bool isSliding { get; set; }
    private float speed = 100;
    private float translation;
    private Transform myTransform;
	void Update () {
	    if(isSliding ){
            // The check happens before the step, so the last move can carry it a little past 0.
            // Example: at x 0.5, a 1-unit step ends at about -0.5.
            if (myTransform.localPosition.x > 0)
            {
                translation = speed * Time.deltaTime;
                myTransform.Translate(Vector2.right * -1 * translation);
            }
        }	
	}


    public void StartSlide(Enums.Direction direction){

        myTransform = this.gameObject.transform;
        Vector2 screenPos = myTransform.localPosition;
        screenPos.x = 50;
        myTransform.localPosition = screenPos;
        isSliding = true;
    }
}
