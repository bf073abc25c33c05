/*
 * Once IsSliding is set, moves the object in CurrentDirection with growing speed. While sliding,
 * it destroys the object as soon as no camera renders it.
 */
using UnityEngine;

public class SlideOut : MonoBehaviour {

    public bool IsSliding = false;
    public float Speed = 0;
    public Enums.Direction CurrentDirection;

    // Update is called once per frame
    void Update () {
	    if(IsSliding){
            // Speed grows by 0.5 per second and is applied as a distance per frame, so the motion
            // accelerates. Starting from 0, each frame moves about 0.5 units after one second.
            Speed = Speed + Time.deltaTime * 0.5f;
            
            switch(CurrentDirection){
                case Enums.Direction.Left:
                    transform.Translate(Vector2.right * -1 * Speed);
                break;
            case Enums.Direction.Right:
                    transform.Translate(Vector2.right * Speed);
                break;
            case Enums.Direction.Down:
                    transform.Translate(Vector2.up * Speed * -1);
                break;
            case Enums.Direction.Up:
                transform.Translate(Vector2.up * Speed);
                break;
        }
    }
    }

    /// <summary>
    /// This callback needs a renderer on this object. Objects that leave view without sliding are
    /// kept.
    /// </summary>
    void OnBecameInvisible(){
        if(IsSliding){
            Destroy(this.gameObject);
        }
    }
}
