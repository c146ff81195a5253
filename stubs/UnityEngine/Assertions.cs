// Stand-in for UnityEngine.Assertions: a failed assertion throws AssertionException.
using System;

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string p_message) : base(p_message) { }
    }

    public static class Assert
    {
        public static void IsTrue(bool p_condition, string p_message = null)
        {
            if (!p_condition) throw new AssertionException(p_message ?? "Value was False");
        }
    }
}
