/*
 * Checks spans from TracingFactory. Nested spans share one trace, and an entry written inside
 * spans gets a trace block listing them from the innermost out. A serialized span restores its
 * trace and chain. Empty and bad payloads and scopes disposed out of order are covered too.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Lantedor.DeviceIntegration.Logging.Tests
{
    [TestClass]
    public class TracingTests
    {
        [TestMethod]
        public void EntriesInNestedSpansCarryTheTraceFromTheInnermostSpanOut()
        {
            string outerTraceId = null;
            string innerTraceId = null;
            var output = PlatformOutput.Capture(() =>
            {
                using var logger = LoggerFactory.CreateClassLogger(typeof(TracingTests));
                using (var outer = TracingFactory.CreateSpan("outer"))
                {
                    outer.Span.SetTag("device", "device-42");
                    outerTraceId = outer.Span.Context.TraceId;
                    using (var inner = TracingFactory.CreateSpan("inner"))
                    {
                        innerTraceId = inner.Span.Context.TraceId;
                        logger.Info.Trace("inside both", "details");
                    }

                    logger.Info.Trace("back in outer");
                }
            });

            // The inner span joins the outer span's trace instead of starting its own.
            Assert.AreEqual(outerTraceId, innerTraceId);
            var newLine = Environment.NewLine;
            // After the details come a blank line, the trace header and the trace id, then the
            // innermost span.
            StringAssert.Contains(output, $"inside both{newLine}details{newLine}{newLine}*** Trace ***{newLine}traceId: {outerTraceId}{newLine}- operationName: inner");
            // Each operationName line is followed by one other line, and the outer span's tags sit
            // indented under it.
            StringAssert.Matches(output, new System.Text.RegularExpressions.Regex("- operationName: inner\n.*\n- operationName: outer\n.*\n  tags:\n    device: device-42"));
            // Once the inner scope is disposed, later entries list only the outer span.
            var afterInner = output.Substring(output.IndexOf("back in outer"));
            Assert.IsFalse(afterInner.Contains("inner"));
            StringAssert.Contains(afterInner, "- operationName: outer");
        }

        [TestMethod]
        public void SerializedSpanRestoresItsTraceAndChain()
        {
            string traceId;
            string serializedSpan;
            using (var scope = TracingFactory.CreateSpan("caller"))
            {
                traceId = scope.Span.Context.TraceId;
                // Serialized while the caller span is still active.
                serializedSpan = TracingFactory.SerializeActiveSpan();
            }

            using (var restored = TracingFactory.RestoreSpan(serializedSpan))
            {
                Assert.AreEqual(traceId, restored.Span.Context.TraceId);
                StringAssert.Contains(restored.Span.ToString(), "### Remote span transition ###\n- operationName: caller");
            }
        }

        [TestMethod]
        public void RestoringEmptyBadOrNestedSpans()
        {
            // With no active span, serializing gives an empty string.
            Assert.AreEqual(string.Empty, TracingFactory.SerializeActiveSpan());
            using (var fresh = TracingFactory.RestoreSpan(string.Empty))
            {
                Assert.IsFalse(string.IsNullOrEmpty(fresh.Span.Context.TraceId));
                // A second restore while the first is still active throws.
                Assert.ThrowsExactly<InvalidOperationException>(() => TracingFactory.RestoreSpan(string.Empty));
            }

            using (var bad = TracingFactory.RestoreSpan("not a span"))
            {
                // An unreadable payload does not throw; the span text records the failure and the
                // payload.
                StringAssert.Contains(bad.Span.ToString(), "Unable to deserialize remote span not a span.");
            }
        }

        [TestMethod]
        public void DisposingScopesInTheWrongOrderThrowsUnderTests()
        {
            using var outer = TracingFactory.CreateSpan("outer");
            using var inner = TracingFactory.CreateSpan("inner");
            // The outer scope is disposed while the inner one is still active.
            Assert.ThrowsExactly<InvalidOperationException>(() => outer.Dispose());
        }
    }
}
