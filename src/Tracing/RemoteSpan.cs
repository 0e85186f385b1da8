/*
 * Span that carries a trace across a process boundary. One constructor wraps a local span, keeping
 * its context and its full YAML chain as text. Serialize writes the trace id and the
 * base64-encoded text as JSON. The string constructor reads that JSON back into a span with the
 * same trace id and a new span id.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace Lantedor.DeviceIntegration.Logging.Tracing
{
    internal class RemoteSpan : Span
    {
        internal class RemoteSpanModel
        {
            [JsonProperty]
            public string TraceId { get; set; }

            [JsonProperty]
            public string TraceDescription { get; set; }
        }

        private readonly string m_traceDescription;

        /// <summary>
        /// With a null or empty string, the span keeps the fresh ids from the base constructor and
        /// has no description.
        /// </summary>
        public RemoteSpan(string serializedSpan) : base("Remote span")
        {
            if (!string.IsNullOrEmpty(serializedSpan))
            {
                try
                {
                    var remoteSpanModel = JsonConvert.DeserializeObject<RemoteSpanModel>(serializedSpan);

                    var traceDescription = Encoding.UTF8.GetString(Convert.FromBase64String(remoteSpanModel.TraceDescription));

                    Context = new SpanContext(remoteSpanModel.TraceId);
                    m_traceDescription = traceDescription;
                }
                catch (System.Exception ex)
                {
                    // A failure in JSON parsing or base64 decoding keeps the fresh context and
                    // stores the error text as the description, so the problem shows up in later
                    // traces instead of throwing.
                    m_traceDescription = $"Unable to deserialize remote span {serializedSpan}. {Environment.NewLine}Exception: {ex}";
                }
            }
        }

        public RemoteSpan(ISpan remoteSpan)
        {
            Context = remoteSpan.Context;
            m_traceDescription = remoteSpan.ToString();
        }

        public string Serialize()
        {
            var traceDescriptionBytes = Encoding.UTF8.GetBytes(m_traceDescription);
            var base64TraceDescription = Convert.ToBase64String(traceDescriptionBytes);
            var span = new RemoteSpanModel()
            {
                TraceId = Context.TraceId,
                TraceDescription = base64TraceDescription
            };

            return JsonConvert.SerializeObject(span);
        }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(base.ToString());
            stringBuilder.AppendLine("### Remote span transition ###");
            stringBuilder.Append(m_traceDescription);
            return stringBuilder.ToString();
        }
    }
}
