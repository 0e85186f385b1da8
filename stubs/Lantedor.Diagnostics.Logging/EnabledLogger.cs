// Stand-in for the maker's platform logging system: only the members that the library calls.
using System;
using System.Text;

namespace Lantedor.Diagnostics.Logging
{
    /// <summary>
    /// Writes each entry to Console.Out: time, level, logger name and message on one line, then
    /// the details, the exception and the payload where given.
    /// </summary>
    public struct EnabledLogger
    {
        private readonly string m_loggerName;
        private readonly string m_level;

        internal EnabledLogger(string loggerName, string level)
        {
            m_loggerName = loggerName;
            m_level = level;
        }

        public void Trace(string message)
        {
            Write(message, null, null, null);
        }

        public void Trace(Exception exception, string message)
        {
            Write(message, null, exception, null);
        }

        public void Trace(TraceEntry entry)
        {
            Write(entry.Message, entry.DetailedMessage, entry.Exception, null);
        }

        public void TraceWithPayload(string message, object payload)
        {
            Write(message, null, null, payload);
        }

        private void Write(string message, string details, Exception exception, object payload)
        {
            var entry = new StringBuilder($"{DateTime.Now:O} {m_level} {m_loggerName}: {message}");
            foreach (var part in new object[] { details, exception, payload })
            {
                if (part != null)
                {
                    entry.AppendLine().Append(part);
                }
            }

            Console.Out.WriteLine(entry.ToString());
        }
    }
}
