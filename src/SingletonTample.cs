/// <summary>
/// Base of the game's plain (non-component) singletons; its subclasses use statics only.
/// </summary>
public class SingletonTample<T> where T : class, new()
{
}
