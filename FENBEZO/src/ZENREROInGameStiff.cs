/*
 * Holds no state. Its Start and Update are empty, and Unity never calls them because the class is
 * not a MonoBehaviour.
 */
using UnityEngine;

public class ZENREROInGameStiff
{
    public ZENREROInGameStiff() { }

    void Start()
    {

    }

    void Update()
    {
    }
}
