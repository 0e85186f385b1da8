// Stand-in for the maker's platform logging system: only the members that the library calls.
using System;

namespace Lantedor.Diagnostics.Logging
{
    /// <summary>
    /// Hands out loggers named after a class, or after an object's class and its identifier.
    /// </summary>
    public static class GlobalLogManager
    {
        public static ILogger GetClassLogger(Type classType)
        {
            return new Logger(classType.FullName);
        }

        public static ILogger CreateInstanceLogger(object classInstance)
        {
            return new Logger(classInstance.GetType().FullName);
        }

        public static ILogger CreateInstanceLogger(object classInstance, string instanceIdentifier)
        {
            return new Logger($"{classInstance.GetType().FullName}[{instanceIdentifier}]");
        }
    }
}
