/// <summary>
/// Holds the settings for one web request: the URL, an optional key, and flags for form data, a
/// process function with its argument, retry, and single-connection use. The two constructors
/// differ only in the key, which the first one leaves null. By default the process function, retry
/// and single connection are on, and there is no argument.
/// </summary>
public class NGCWebUrlElement
{
    public string url;
    public string key;
    public bool isUseFormData;
    public bool isUseProcessFunc;
    public object processFuncArgs;
    public bool isRetry;
    public bool isUseOneWebConnectting;

    public NGCWebUrlElement(string url, bool isUseFormData, bool isUseProcessFunc = true, object processFuncArgs = null, bool isRetry = true, bool isUseOneWebConnectting = true) 
    {
        this.url = url;
        this.isUseFormData = isUseFormData;
        this.isUseProcessFunc = isUseProcessFunc;
        this.processFuncArgs = processFuncArgs;
        this.isRetry = isRetry;
        this.isUseOneWebConnectting = isUseOneWebConnectting;
    }

    public NGCWebUrlElement(string url, string key, bool isUseFormData = true, bool isUseProcessFunc = true, object processFuncArgs = null, bool isRetry = true, bool isUseOneWebConnectting = true) 
    {
        this.url = url;
        this.key = key;
        this.isUseFormData = isUseFormData;
        this.isUseProcessFunc = isUseProcessFunc;
        this.processFuncArgs = processFuncArgs;
        this.isRetry = isRetry;
        this.isUseOneWebConnectting = isUseOneWebConnectting;
    }
}
