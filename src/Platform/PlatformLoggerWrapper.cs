/*
 * Maps each severity of a platform logger to an IEnabledLogger and builds a fresh wrapper on every
 * property read. A disabled platform category yields null. While a tracing scope is active, the
 * wrapper is decorated so that it appends the span trace to every message.
 */
using Lantedor.DeviceIntegration.Logging.Tracing;

namespace Lantedor.DeviceIntegration.Logging.Platform
{
    /// <seealso cref="ILogger" />
    internal sealed class PlatformLoggerWrapper : ILogger
    {
        private Lantedor.Diagnostics.Logging.ILogger m_logger;
        private IScopeManager m_scopeManager;

        public PlatformLoggerWrapper(Lantedor.Diagnostics.Logging.ILogger logger, IScopeManager scopeManager)
        {
            Guard.ArgumentNotNull(logger, nameof(logger));

            m_logger = logger;
            m_scopeManager = scopeManager;
        }

        #region Public members

        public IEnabledLogger Debug => CreateEnabledLogger(m_logger.Debug);

        public IEnabledLogger Error => CreateEnabledLogger(m_logger.Error);

        public IEnabledLogger Fatal => CreateEnabledLogger(m_logger.Fatal);

        public IEnabledLogger Info => CreateEnabledLogger(m_logger.Info);

        /// <summary>
        /// Verbose reads the platform Performance category, not a verbose one.
        /// </summary>
        public IEnabledLogger Verbose => CreateEnabledLogger(m_logger.Performance);

        public IEnabledLogger Warning => CreateEnabledLogger(m_logger.Warning);
        
        public void Dispose()
        {
            ((System.IDisposable)m_logger).Dispose();
        }

        #endregion

        /// <summary>
        /// Returns null when the platform category is off, so callers must null-check, as in
        /// logger.Debug?.Trace(...). The decision is made at each property read, so keep the
        /// returned logger only while the same scope is active: the traced decorator throws once no
        /// span is active.
        /// </summary>
        private IEnabledLogger CreateEnabledLogger(Lantedor.Diagnostics.Logging.EnabledLogger? platformEnabledLogger)
        {
            IEnabledLogger enabledLogger = null;
            if (platformEnabledLogger != null)
            {
                enabledLogger = new PlatformEnabledLoggerWrapper(platformEnabledLogger);

                if (m_scopeManager.Active != null)
                {
                    enabledLogger = new TracedEnabledLogger(enabledLogger, m_scopeManager);
                }
            }

            return enabledLogger;
        }
    }
}
