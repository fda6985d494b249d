using UnityEngine;

public class TestComUILatency : MonoBehaviour
{
    public NGCUIPvPLoadingLatency comLatency;
    public int latency = 100;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        comLatency.SetLatency(latency);
	}
}
