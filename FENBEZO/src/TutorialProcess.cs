/// <summary>
/// Base for tutorial steps over data type T; Restore does nothing unless a step overrides it.
/// </summary>
public abstract class TutorialProcess<T>
{
	public abstract void init(T data_);
	public abstract void Enter(T data_);
	public abstract bool Process(T data_);
	public abstract void Exit(T data_);
	public virtual void Restore(T data_)
	{
	}
}
