/*
 * Holds the active scope in an AsyncLocal, so it flows into awaited continuations and child tasks.
 * Changes made inside those do not flow back to the caller.
 */
using System.Threading;

namespace Lantedor.DeviceIntegration.Logging.Tracing
{
    internal class AsyncLocalScopeManager : IScopeManager
    {
        private readonly AsyncLocal<IScope> m_currentScope = new AsyncLocal<IScope>();

        public IScope Active
        {
            get { return m_currentScope.Value; }
            internal set { m_currentScope.Value = value; }
        }

        public IScope Activate(ISpan span)
        {
            return new AsyncLocalScope(this, span);
        }
    }
}
