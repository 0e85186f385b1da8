/*
 * Adapts the platform's nullable EnabledLogger struct to IEnabledLogger. Plain overloads forward
 * directly to the platform logger. Overloads with details pack the message, details and exception
 * into a TraceEntry.
 */
using Lantedor.Diagnostics.Logging;

namespace Lantedor.DeviceIntegration.Logging.Platform
{
    /// <seealso cref="IEnabledLogger" />
    internal class PlatformEnabledLoggerWrapper : IEnabledLogger
    {
        private EnabledLogger m_enabledLogger;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformEnabledLoggerWrapper"/> class.
        /// </summary>
        /// <param name="enabledLogger">The enabled logger.</param>
        public PlatformEnabledLoggerWrapper(EnabledLogger? enabledLogger)
        {
            // A null here stands for a disabled category; PlatformLoggerWrapper only calls this
            // constructor after checking for null.
            Guard.ArgumentNotNull(enabledLogger, nameof(enabledLogger));
            m_enabledLogger = enabledLogger.Value;
        }

        public void Trace(string message)
        {
            m_enabledLogger.Trace(message);
        }

        public void Trace(string message, string details)
        {
            m_enabledLogger.Trace(new TraceEntry() { Message = message, DetailedMessage = details });
        }

        public void Trace(System.Exception exception, string message)
        {
            m_enabledLogger.Trace(exception, message);
        }

        public void Trace(System.Exception exception, string message, string details)
        {
            m_enabledLogger.Trace(new TraceEntry() { Exception = exception, Message = message, DetailedMessage = details });
        }

        /// <summary>
        /// Not part of IEnabledLogger, so it can only be reached through this concrete type. The
        /// payload is passed to the platform logger as is.
        /// </summary>
        public void TraceWithPayload(string message, object payload)
        {
            m_enabledLogger.TraceWithPayload(message, payload);
        }
    }
}
