/*
 * Static entry point that forwards logger creation to one ILoggerFactory chosen when the type is
 * initialized. Under a unit test run it uses a muted null factory; otherwise it uses the platform
 * factory.
 */
namespace Lantedor.DeviceIntegration.Logging
{
    public static class LoggerFactory
    {
        static LoggerFactory()
        {
            Configure();
        }

        internal static ILoggerFactory CurrentLoggerFactory { get; private set; }

        public static ILogger CreateClassLogger(System.Type classType)
        {
            return CurrentLoggerFactory.CreateClassLogger(classType);
        }

        public static ILogger CreateInstanceLogger(object classInstance)
        {
            return CurrentLoggerFactory.CreateInstanceLogger(classInstance);
        }

        public static ILogger CreateInstanceLogger(object classInstance, string instanceIdentifier)
        {
            return CurrentLoggerFactory.CreateInstanceLogger(classInstance, instanceIdentifier);
        }

        /// <summary>
        /// Also runs whenever UnitTestDetector.IsRunningInUnitTest is set, so changing that flag
        /// swaps the factory for later calls. Loggers already handed out keep their old
        /// implementation.
        /// </summary>
        internal static void Configure()
        {
            if (UnitTestDetector.IsRunningInUnitTest)
            {
                // In this particular case, we'd like to completely mute the logs, because we don't want broken unit test over a wrong diag config.
                CurrentLoggerFactory = new NullLoggerFactory();
            }
            else
            {
                CurrentLoggerFactory = new Platform.PlatformLoggerFactory();
            }
        }
    }
}
