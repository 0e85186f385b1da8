using System;

namespace Lantedor.DeviceIntegration.Logging.Tracing
{
    // Minimal, simplified OpenTelemetry implementation

    // See https://opentelemetry.lightstep.com/spec to know more about the OpenTelemetry spec.

    public interface ISpan
    {
        /// <summary>
        /// Holds the ids that tie this span to its trace.
        /// </summary>
        ISpanContext Context { get; }

        void SetTag(string tagName, string value);
    }

    public interface ISpanContext
    {
        string TraceId { get; }

        string SpanId { get; }
    }

    public interface IScope : IDisposable
    {
        ISpan Span { get; }
    }

    internal interface IScopeManager
    {
        /// <summary>
        /// Null when no scope is active in the current async flow.
        /// </summary>
        IScope Active { get; }

        /// <summary>
        /// Makes the span active; disposing the returned scope restores the previous one.
        /// </summary>
        IScope Activate(ISpan span);
    }
}
