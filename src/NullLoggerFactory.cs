/*
 * Factory used under unit test runs. All three methods return one shared NullLogger tied to the
 * global scope manager, and its empty Dispose means a caller disposing it affects no other caller.
 */
using System;
using Lantedor.DeviceIntegration.Logging.Tracing;

namespace Lantedor.DeviceIntegration.Logging
{
    internal class NullLoggerFactory : ILoggerFactory
    {
        private static readonly NullLogger s_testLoggerWrapper = new NullLogger(TracingFactory.ScopeManager);

        public ILogger CreateClassLogger(Type classType)
        {
            return s_testLoggerWrapper;
        }

        public ILogger CreateInstanceLogger(object classInstance)
        {
            return s_testLoggerWrapper;
        }

        public ILogger CreateInstanceLogger(object classInstance, string instanceIdentifier)
        {
            return s_testLoggerWrapper;
        }
    }
}
