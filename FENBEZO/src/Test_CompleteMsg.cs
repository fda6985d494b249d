/*
 * Holds empty Unity lifecycle methods and two empty callbacks, one with no argument and one taking
 * an object.
 */
using UnityEngine;

public class Test_CompleteMsg : MonoBehaviour
{
	void Start ()
    {
	}
	
	void Update ()
    {
	}


    void callbackFunc1()
    {

    }
    void callbackFunc2(object arg_)
    {

    }
}
