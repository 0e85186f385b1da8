/*
 * Represents one activation of a span. Construction pushes the span onto the async-local active
 * chain by remembering the previous scope, and Dispose pops back to that parent.
 */
namespace Lantedor.DeviceIntegration.Logging.Tracing
{
    internal sealed class AsyncLocalScope : IScope
    {
        private readonly AsyncLocalScopeManager m_scopeManager;
        private readonly IScope m_parentScope;

        public AsyncLocalScope(AsyncLocalScopeManager scopeManager, ISpan span)
        {
            m_scopeManager = scopeManager;
            Span = span;
            m_parentScope = scopeManager.Active;

            scopeManager.Active = this;
        }

        public ISpan Span { get; }

        public void Dispose()
        {
            // Only the innermost scope may restore its parent. An out-of-order dispose throws
            // under unit tests and is otherwise ignored, leaving Active unchanged.
            if (m_scopeManager.Active != this)
            {
                // Scopes should be disposed in reverse order. This shouldn't happen...
                if (UnitTestDetector.IsRunningInUnitTest)
                {
                    throw new System.InvalidOperationException("Tracing scope was disposed in the wrong order!");
                }

                return;
            }

            m_scopeManager.Active = m_parentScope;
        }
    }
}
