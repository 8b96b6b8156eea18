// Stand-in for SystemDesk's API (torneTec.Runtime.Utility): the developer assertion the older-version
// message classes call.
using System;

namespace torneTec.Runtime.Utility
{
    public static class Dev
    {
        /// <summary>A developer's check: fails (throws) when the condition does not hold.</summary>
        public static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                throw new InvalidOperationException(message);
            }
        }
    }
}
