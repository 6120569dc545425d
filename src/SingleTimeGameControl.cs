/// <summary>
/// A GameControl subclass with no members of its own, so it behaves as the base class does.
/// </summary>
public class SingleTimeGameControl : GameControl
{

}
