using System;
using System.IO;

namespace Lantedor.DeviceIntegration.Logging.Tests
{
    /// <summary>
    /// Runs an action with logging switched on, as outside tests, and returns what the platform
    /// logger wrote to the console.
    /// </summary>
    internal static class PlatformOutput
    {
        public static string Capture(Action action)
        {
            var console = Console.Out;
            var output = new StringWriter();
            UnitTestDetector.IsRunningInUnitTest = false;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
                UnitTestDetector.IsRunningInUnitTest = true;
            }

            return output.ToString();
        }
    }
}
