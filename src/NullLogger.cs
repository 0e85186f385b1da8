/*
 * Muted ILogger: every category returns a non-null no-op logger, so callers never meet a disabled
 * category. When built with a scope manager and a span is active, it returns the traced wrapper
 * instead, which still builds the trace text before the inner logger drops it.
 */
using Lantedor.DeviceIntegration.Logging.Tracing;

namespace Lantedor.DeviceIntegration.Logging
{
    /// <summary>
    /// Empty implementation of <see cref="ILogger"/>
    /// </summary>
    public sealed class NullLogger : ILogger
    {
        private IScopeManager m_scopeManager;
        private TracedEnabledLogger m_nullTraceLogger;

        private NullEnabledLogger m_nullEnabledLogger = new NullEnabledLogger();

        public NullLogger()
        {
        }

        /// <summary>
        /// The public constructor leaves both tracing fields null, so that instance never uses the
        /// traced wrapper.
        /// </summary>
        internal NullLogger(IScopeManager scopeManager)
        {
            m_scopeManager = scopeManager;
            m_nullTraceLogger = new TracedEnabledLogger(m_nullEnabledLogger, scopeManager);
        }

        #region Public members

        public IEnabledLogger Fatal => CreateEnabledLogger();

        public IEnabledLogger Error => CreateEnabledLogger();

        public IEnabledLogger Warning => CreateEnabledLogger();

        public IEnabledLogger Info => CreateEnabledLogger();

        public IEnabledLogger Verbose => CreateEnabledLogger();

        public IEnabledLogger Debug => CreateEnabledLogger();

        public void Dispose()
        {
        }

        #endregion

        private IEnabledLogger CreateEnabledLogger()
        {
            // Checks for a non-null Span, not just an active scope, because the traced wrapper
            // throws when no active span exists.
            return m_scopeManager?.Active?.Span != null ? m_nullTraceLogger : m_nullEnabledLogger;
        }
    }
}
