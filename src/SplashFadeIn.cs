using UnityEngine;

public class SplashFadeIn : MonoBehaviour {

    public float Delay = 0;

    float brightness = 0;

    public bool IsFading = true;
    public float Speed = 1;

    void Awake()
    {
        // The splash starts black, so nothing shows before the fade begins.
        this.gameObject.renderer.material.SetColor("_Color", new Color(0,0,0));
    }

	// Use this for initialization
	void Start () {
        if(!IsFading){
            // When fading is off, the splash is shown at full white straight away.
            this.gameObject.renderer.material.SetColor("_Color", new Color(1, 1, 1));
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (IsFading)
        {
            Delay -= Time.deltaTime;

            // The fade ramps from black to white after Delay seconds. With Speed 1 it takes about
            // one second.
            if (Delay < 0)
            {


                if (brightness < 1.0f)
                {
                    this.gameObject.renderer.material.SetColor("_Color", new Color(brightness,brightness,brightness));
                    brightness += Speed * Time.deltaTime;
                }

                else
                {
                    // This clamps to exactly white, because the last step of brightness may land past 1 or
                    // just below it.
                    this.gameObject.renderer.material.SetColor("_Color", new Color(1, 1, 1));
                }
            } 
        }
	}
}
