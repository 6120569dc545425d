/// <summary>
/// Gives each controller type T one lazily created instance: the first read of Instance runs new
/// T(), whose constructor subscribes that controller's listeners. AddEventListener and
/// RemoveEventListener forward to the shared UIDispatcher; derived Dispose overrides remove what
/// their constructors added.
/// </summary>
public class SystemCtrlBase<T> : System.IDisposable
    where T : new()
{
    private static T instance;
    public SystemCtrlBase() { }
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
    public virtual void Dispose() { }
    protected void AddEventListener(string key, DispatcherBase<UIDispatcher, object, string>.OnActionHandler handler)
    {
        DispatcherBase<UIDispatcher, object, string>.Instance.AddEventListener(key, handler);
    }

    protected void RemoveEventListener(string key, DispatcherBase<UIDispatcher, object, string>.OnActionHandler handler)
    {
        DispatcherBase<UIDispatcher, object, string>.Instance.RemoveEventListener(key, handler);
    }
}
