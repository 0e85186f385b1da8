/*
 * Production factory that asks the platform GlobalLogManager for a class or instance logger. It
 * then wraps that logger in PlatformLoggerWrapper along with the shared async-local scope manager,
 * so every logger it creates sees the same active span.
 */
using System;
using Lantedor.Diagnostics.Logging;
using Lantedor.DeviceIntegration.Logging.Tracing;

namespace Lantedor.DeviceIntegration.Logging.Platform
{
    internal class PlatformLoggerFactory : ILoggerFactory
    {
        public ILogger CreateClassLogger(Type classType)
        {
            return CreatePlatformLoggerWrapper(GlobalLogManager.GetClassLogger(classType));
        }

        public ILogger CreateInstanceLogger(object classInstance)
        {
            return CreatePlatformLoggerWrapper(GlobalLogManager.CreateInstanceLogger(classInstance));
        }
        
        public ILogger CreateInstanceLogger(object classInstance, string instanceIdentifier)
        {
            return CreatePlatformLoggerWrapper(GlobalLogManager.CreateInstanceLogger(classInstance, instanceIdentifier));
        }

        private static ILogger CreatePlatformLoggerWrapper(Lantedor.Diagnostics.Logging.ILogger platformLogger)
        {
            // Passing the global scope manager lets each category read decide, per call, whether
            // to add trace details.
            return new PlatformLoggerWrapper(platformLogger, TracingFactory.ScopeManager);
        }

    }
}
