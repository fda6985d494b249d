/*
 * Animated hit-text label. StartHudText sets the color, shows the object and plays its Animation.
 * Update copies the animated alpha field onto the label each frame, and EndAnimation hides the
 * object.
 */
using UnityEngine;

public class UIBSHudTextAni : MonoBehaviour
{
    public float alpha;
    public UILabel uiLabel = null;

    void Start()
    {
        if (uiLabel == null)
            return;

        uiLabel.color = new Color(1f, 1f, 1f);
    }

    void Update()
    {
        uiLabel.alpha = alpha;
    }
    public void StartHudText(Color c)
    {
        uiLabel.color = c;
        this.gameObject.SetActive(true);
        gameObject.animation.Play();
    }

    public void EndAnimation()
    {
        this.gameObject.SetActive(false);
    }
}
