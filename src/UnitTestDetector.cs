using System;
using System.Linq;

namespace Lantedor.DeviceIntegration.Logging
{
    /// <summary>
    /// Detects a test run by checking whether the test framework assembly is loaded.
    /// </summary>
    public static class UnitTestDetector
    {
        private const string UnitTestExecutingAssemblyName = "Microsoft.VisualStudio.TestPlatform.TestFramework";

        private static bool s_isRunningInUnitTest;

        static UnitTestDetector()
        {
            // Only assemblies loaded at this moment count; one loaded later does not change the
            // flag.
            IsRunningInUnitTest = AppDomain.CurrentDomain.GetAssemblies().Any(a => a.FullName.StartsWith(UnitTestExecutingAssemblyName));
        }

        public static bool IsRunningInUnitTest
        {
            get { return s_isRunningInUnitTest; }
            // Setting the flag rebuilds the logger factory, so tests can switch logging on or off.
            internal set
            {
                s_isRunningInUnitTest = value;
                // We want to force logging config to be updated if we change the value for IsRunningInUnitTest
                LoggerFactory.Configure();
            }
        }
    }
}
