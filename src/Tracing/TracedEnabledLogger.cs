/*
 * Decorator that appends a YAML description of the current span to each message's details before
 * passing the message to the inner logger. Calls without details get the trace text as their
 * details. Calls with details get the given text, a line break, then the trace text.
 */
using System;
using System.Text;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace Lantedor.DeviceIntegration.Logging.Tracing
{
    internal class TracedEnabledLogger : IEnabledLogger
    {
        private readonly IEnabledLogger m_enabledLogger;
        private readonly IScopeManager m_scopeManager;

        public TracedEnabledLogger(IEnabledLogger enabledLogger, IScopeManager scopeManager)
        {
            m_enabledLogger = enabledLogger;
            m_scopeManager = scopeManager;
        }

        #region IEnabledLogger implementation
        public void Trace(string message)
        {
            m_enabledLogger.Trace(message, GetTraceYamlString());
        }

        public void Trace(string message, string details)
        {
            m_enabledLogger.Trace(message, GetCombinedTraceDetails(details));
        }

        public void Trace(System.Exception exception, string message)
        {
            m_enabledLogger.Trace(exception, message, GetTraceYamlString());
        }

        public void Trace(System.Exception exception, string message, string details)
        {
            m_enabledLogger.Trace(exception, message, GetCombinedTraceDetails(details));
        }
        #endregion


        /// <summary>
        /// Reads the active span at call time, not at construction, so calling this logger after
        /// its scope ends throws. NullLogger and PlatformLoggerWrapper only create it while a scope
        /// is active.
        /// </summary>
        private string GetTraceYamlString()
        {
            var activeSpan = m_scopeManager.Active?.Span;
            if (activeSpan == null)
            {
                throw new InvalidOperationException("Active span is null!");
            }

            // Output is a blank line, a "*** Trace ***" header, a traceId mapping line, then the
            // span chain from Span.ToString, which lists the active span first and its ancestors
            // after it.
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine();
            stringBuilder.AppendLine("*** Trace ***");

            using (var stringWriter = new System.IO.StringWriter(stringBuilder))
            {
                var serializer = new SerializerBuilder()
                    .WithNamingConvention(new CamelCaseNamingConvention())
                    .Build();

                serializer.Serialize(stringWriter, new { activeSpan.Context.TraceId });
                stringBuilder.Append(activeSpan.ToString());

                return stringBuilder.ToString();
            }
        }

        private string GetCombinedTraceDetails(string details)
        {
            var stringBuilder = new StringBuilder();
            // A null details value adds only a line break.
            stringBuilder.AppendLine(details);
            stringBuilder.Append(GetTraceYamlString());
            return stringBuilder.ToString();
        }
    }
}
