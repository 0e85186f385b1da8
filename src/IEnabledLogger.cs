namespace Lantedor.DeviceIntegration.Logging
{
    /// <summary>
    /// Describes a logger that has a specific LogCategory and is already enabled.
    ///
    /// Useful for usage scenarios that require two or more execution paths depending on the
    /// Enabled state of the needed <see cref="LogCategory"/>.
    ///
    /// For example, log categories must normally be enabled first before generating expensive strings.
    /// Another use case would be building an expensive payload to send to a logger. For instance:
    ///
    /// When using the class logger directly, you can't pass more than one argument as your payload.
    /// So if you need more than one object as payload, you can use the EnabledLogger instance with
    /// the TraceWithPayload method if, and only if, the logger is enabled and just build the payload
    /// within the if scope towards the logger.
    /// </summary>
    public interface IEnabledLogger
    {
        /// <summary>
        /// Trace a message.
        /// </summary>
        void Trace(string message);
        /// <summary>
        /// Trace a message with details.
        /// </summary>
        void Trace(string message, string details);
        /// <summary>
        /// Trace a message with exception.
        /// </summary>
        void Trace(System.Exception exception, string message);
        /// <summary>
        /// Trace a message with details and exception.
        /// </summary>
        void Trace(System.Exception exception, string message, string details);
    }
}
