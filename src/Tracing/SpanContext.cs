/*
 * Holds trace and span ids as GUID strings. Every constructor makes a new span id. The trace id is
 * new, given, or copied from the parent, and it is new when the parent is null.
 */
using System;

namespace Lantedor.DeviceIntegration.Logging.Tracing
{
    internal class SpanContext : ISpanContext
    {
        public SpanContext()
        {
            TraceId = Guid.NewGuid().ToString();
            SpanId = Guid.NewGuid().ToString();
        }

        public SpanContext(string traceId)
        {
            TraceId = traceId;
            SpanId = Guid.NewGuid().ToString();
        }

        public SpanContext(ISpanContext parent)
        {
            TraceId = parent != null ? parent.TraceId : Guid.NewGuid().ToString();
            SpanId = Guid.NewGuid().ToString();
        }

        public string TraceId { get; }

        public string SpanId { get; }
    }
}
