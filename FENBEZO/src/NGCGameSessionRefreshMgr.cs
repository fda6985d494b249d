/*
 * Sends a session refresh request at a fixed interval. Create spawns a GameObject hosting this
 * component when no instance exists. Start records the start time and reads the interval in
 * minutes from the app, using 3 minutes if there is no app. Update compares UTC time against that
 * interval and resets the start time before each request. Release destroys the host object, and
 * OnDestroy clears the instance so that Create can make a new one.
 */
using UnityEngine;

public class NGCGameSessionRefreshMgr : MonoBehaviour 
{ 
    private static NGCGameSessionRefreshMgr instance;

    private System.TimeSpan sessionRefreshTime;
    private System.DateTime startTime;

	// Use this for initialization
	void Start () 
    {
        instance = this;
        startTime = System.DateTime.UtcNow;
        
        if(ComNGCApp.root != null)
            sessionRefreshTime = new System.TimeSpan(0, ComNGCApp.root.sessionRefreshMinute, 0);
        else
            sessionRefreshTime = new System.TimeSpan(0, 3, 0);
	}
	
    void OnDestroy()
    {
        instance = null;
    }
    
	// Update is called once per frame
	void Update () 
    {
        // Measured in wall-clock UTC time, so Time.timeScale has no effect; the start time resets
        // before sending, so the next interval counts from this frame.
        if(System.DateTime.UtcNow - startTime >= sessionRefreshTime)
        {
            startTime = System.DateTime.UtcNow;
            SessionRefresh();
        }
	}

    private void SessionRefresh()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebSessionRefresh(),
            DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SESSION_REFRESH);
    }
    
    public static void Create()
    {
        if(instance == null)
        {
            GameObject newGO = new GameObject("NGCGameSessionRefreshMgr");
            newGO.AddComponent<NGCGameSessionRefreshMgr>();
        }
    }
    
    public static void Release()
    {
        if(instance != null)
            Destroy(instance.gameObject);
    }
}
