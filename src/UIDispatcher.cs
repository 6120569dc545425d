/// <summary>
/// Event hub keyed by string that passes object payloads to listeners, with its singleton and
/// listener lists coming from DispatcherBase.
/// </summary>
public class UIDispatcher : DispatcherBase<UIDispatcher, object, string>
{

}
