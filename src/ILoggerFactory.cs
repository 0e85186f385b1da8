/*
 * Creates loggers bound to a class type or to an object instance, optionally with an identifier.
 */
using System;

namespace Lantedor.DeviceIntegration.Logging
{
    public interface ILoggerFactory
    {
        ILogger CreateInstanceLogger(object classInstance);
        ILogger CreateInstanceLogger(object classInstance, string instanceIdentifier);
        ILogger CreateClassLogger(Type classType);
    }
}
