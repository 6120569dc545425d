/// <summary>
/// Event hub keyed by ushort that hands byte array payloads to its listeners, inheriting its
/// singleton and listener lists from DispatcherBase.
/// </summary>
public class SocketDispatcher : DispatcherBase<SocketDispatcher, byte[], ushort>
{

}
