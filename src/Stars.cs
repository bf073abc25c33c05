/*
 * Shows the level's star slices from its objectives. Start hides the slice of each unfinished
 * objective in the current checkpoint, unless this is a tutorial or endless level or
 * PlayerProgression is not initialized. Start also sets the bottom slice's icon by objective kind.
 * SetStar later switches one slice on or off from an objective's Done flag. NoDamage and BallSack
 * objectives share the bottom slice, and only BallSack turns on the special delivery text.
 */
using UnityEngine;

public class Stars : MonoBehaviour {

    public GameObject SliceRight;
    public GameObject SliceBottom;
    public GameObject SliceTop;

    public GameObject SpecialDeliveryText;

    private static Stars _instance;
    public static Stars instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<Stars>();
            }
            return _instance;
        }
    }

    public Sprite[] Icons;

	void Start () {
        // These nested ifs have no braces, so both conditions guard the whole foreach.
        if (PlayerProgression.Initialized)
                if(!GameInfo.Tutorial && !GameInfo.EndlessLevel)
                foreach (Objective objective in GameInfo.CurrentCheckpointData.Objectives)
                    {
                        if (objective is Completed && !objective.Done)
                        {
                            SliceTop.GetComponent<SpriteRenderer>().enabled = false;
                        }
                        if (objective is FastTime && !objective.Done)
                        {
                            SliceRight.GetComponent<SpriteRenderer>().enabled = false;
                        }
                        // The icon is set even when the objective is done, so the bottom slice
                        // shows the right symbol for this checkpoint's objective kind.
                        if (objective is NoDamage)
                        {
                            if (!objective.Done)
                                SliceBottom.GetComponent<SpriteRenderer>().enabled = false;

                            SliceBottom.transform.FindChild("Icon").GetComponent<SpriteRenderer>().sprite = UIManagerGame.instance.NoDamageIcon;
                        }
                        else if (objective is BallSack)
                        {
                            if (!objective.Done)
                                SliceBottom.GetComponent<SpriteRenderer>().enabled = false;

                            SliceBottom.transform.FindChild("Icon").GetComponent<SpriteRenderer>().sprite = UIManagerGame.instance.BallSackIcon;
                            // BallSack is the only case that turns on the special delivery text.
                            SpecialDeliveryText.GetComponent<MeshRenderer>().enabled = true;
                        }
                    }
    }

    /// <summary>
    /// Unlike Start, this can also turn a slice back on. If both NoDamage and BallSack are passed
    /// in, the last call decides the bottom slice.
    /// </summary>
    public void SetStar(Objective objective)
    {
        if (objective is Completed)
        {
            SliceTop.GetComponent<SpriteRenderer>().enabled = objective.Done;
                        }
        if (objective is FastTime)
        {
            SliceRight.GetComponent<SpriteRenderer>().enabled = objective.Done;
                        }
        if (objective is NoDamage)
        {
            SliceBottom.GetComponent<SpriteRenderer>().enabled = objective.Done;
                        }
        if (objective is BallSack)
        {
            SliceBottom.GetComponent<SpriteRenderer>().enabled = objective.Done;
                        }
    }
}
