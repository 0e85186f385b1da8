using Lantedor.DeviceIntegration.Logging.Tracing;

namespace Lantedor.DeviceIntegration.Logging
{
    /// <summary>
    /// Entry point for starting spans and moving them between services.
    /// </summary>
    public static class TracingFactory
    {
        internal static IScopeManager ScopeManager { get; } = new AsyncLocalScopeManager();

        /// <summary>
        /// Creates a span to trace an operation
        /// </summary>
        /// <param name="operationName">Operation name</param>
        /// <returns>Active span</returns>
        public static IScope CreateSpan(string operationName)
        {
            // The new span becomes a child of any active span and stays active until the returned
            // scope is disposed.
            return ScopeManager.Activate(new Span(operationName, ScopeManager.Active?.Span));
        }

        /// <summary>
        /// Serializes the active span.
        /// </summary>
        /// <returns>Serialized span</returns>
        /// <remarks>Use this method to serialize the span before sending it to a remote service via HTTP (eg: RestSharp, etc.)</remarks>
        public static string SerializeActiveSpan()
        {
            var activeSpan = ScopeManager.Active?.Span;

            if (activeSpan == null)
            {
                // Empty output means no span; passing it to the restore method starts a new trace.
                return string.Empty;
            }

            return new RemoteSpan(activeSpan).Serialize();
        }

        /// <summary>
        /// Restores a remote span.
        /// </summary>
        /// <param name="serializedSpan">Serialized span</param>
        public static IScope RestoreSpan(string serializedSpan)
        {
            // A remote span must be the root of this flow, so restoring while a scope is active
            // throws.
            if (ScopeManager.Active != null)
            {
                throw new System.InvalidOperationException("There shouldn't be an active span when restoring a remote span!");
            }

            return ScopeManager.Activate(new RemoteSpan(serializedSpan));
        }
    }
}
