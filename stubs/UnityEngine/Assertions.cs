// Stand-in for UnityEngine.Assertions: only the namespace, which src/csStateByMsg.cs names in a `using`;
// an empty namespace would not be seen from another assembly, so one empty type holds it.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
