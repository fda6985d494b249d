namespace SolriRel
{
public abstract class FLChangeRevertTime
{
    public enum TIME_TYPE : int
    {
        FADE_IN_OUT,
    }
    
    protected TIME_TYPE timeType;

    // 이 프로세스를 잘 끝나면 true이고 처리되기 전까지는 false
    public abstract bool Update(float elapsedTime);

    protected FLChangeRevertTime() { }

    
    public TIME_TYPE TimeType
    {
        get { return timeType; }
    }
    

}
}
