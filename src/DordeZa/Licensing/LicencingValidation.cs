using System;

namespace DordeZa.Licensing
{
    public static class LicencingValidation
    {
        /// <summary>
        /// Runs the action only when the licence check passes.
        /// </summary>
        public static void StartIfValid(Action action, Func<bool> check)
        {
            if (check())
                action();
        }
    }
}
