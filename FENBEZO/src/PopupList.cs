/*
 * Slides a popup and a drag panel in from the right, one step per frame. Start publishes the
 * instance in the static root and places PopUp at x 531 and Drage at x 1024. Update then moves
 * each one left by 50 units until it reaches its limit.
 */
using UnityEngine;

public class PopupList : MonoBehaviour 
{
    public GameObject PopUp;
    public static PopupList root = null;

    public GameObject Drage;
    public int Equipment;

	void Start () 
	{
        root = this;
        PopUp.transform.localPosition = new Vector3(531f, 0f, 0f);
        Drage.transform.localPosition = new Vector3(1024f,-31f,0f);

	}
	
	// Update is called once per frame
	public void Update () 
	{
        SetUP();
	}

	public void SetUP()
	{
        // From 531 PopUp moves through 481 … 31 and then -19, which is below 0, so the next frame
        // snaps it to 0.
        if (PopUp.transform.localPosition.x >= 20)
        {
            PopUp.transform.localPosition -= new Vector3(50f, 0f, 0f);
        }
        else if (PopUp.transform.localPosition.x <= 0)
        {
            PopUp.transform.localPosition = new Vector3(0f, 0f, 0f);
        }

        // Equipment picks Drage's limit: 335 for 0, 327 for 1. From 1024 both stop at 324, and any
        // other value leaves Drage in place.
        if (Equipment == 0 && Drage != null)
        {
            if (Drage.transform.localPosition.x >= 335f)
            {
                Drage.transform.localPosition -= new Vector3(50f, 0f, 0f);
            }
        }

        if (Equipment == 1 && Drage != null)
        {
            if (Drage.transform.localPosition.x >= 327f)
            {
                Drage.transform.localPosition -= new Vector3(50f, 0f, 0f);
            }
        }
	}
    /// <summary>
    /// Only PopUp goes back to 531, so later frames slide it in again while Drage stays where it
    /// is.
    /// </summary>
    public void Reset()
    {
        PopUp.transform.localPosition = new Vector3(531f, 0f, 0f);
    }
}
