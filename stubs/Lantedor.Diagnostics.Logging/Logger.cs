// Stand-in for the maker's platform logging system: only the members that the library calls.
using System;

namespace Lantedor.Diagnostics.Logging
{
    /// <summary>
    /// Levels from the most to the least severe.
    /// </summary>
    internal enum LogLevel
    {
        Fatal,
        Error,
        Warning,
        Info,
        Debug,
        Performance
    }

    /// <summary>
    /// The environment variable LANTEDOR_LOG_LEVEL, read on creation, names the lowest level that
    /// is on; unset, every level is on.
    /// </summary>
    internal sealed class Logger : ILogger, IDisposable
    {
        private readonly string m_name;
        private readonly LogLevel m_lowestLevel;

        public Logger(string name)
        {
            m_name = name;
            m_lowestLevel = Enum.TryParse(Environment.GetEnvironmentVariable("LANTEDOR_LOG_LEVEL"), true, out LogLevel level) ? level : LogLevel.Performance;
        }

        public EnabledLogger? Fatal => GetEnabledLogger(LogLevel.Fatal);

        public EnabledLogger? Error => GetEnabledLogger(LogLevel.Error);

        public EnabledLogger? Warning => GetEnabledLogger(LogLevel.Warning);

        public EnabledLogger? Info => GetEnabledLogger(LogLevel.Info);

        public EnabledLogger? Debug => GetEnabledLogger(LogLevel.Debug);

        public EnabledLogger? Performance => GetEnabledLogger(LogLevel.Performance);

        public void Dispose()
        {
            Console.Out.Flush();
        }

        private EnabledLogger? GetEnabledLogger(LogLevel level)
        {
            if (level > m_lowestLevel)
            {
                return null;
            }

            return new EnabledLogger(m_name, level.ToString());
        }
    }
}
