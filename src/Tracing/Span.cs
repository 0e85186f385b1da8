/*
 * In-process span made of an operation name, an optional parent and string tags, with a context
 * that inherits the parent's trace id. ToString renders it as YAML: an item for this span followed
 * by its ancestors, so a log shows the whole chain.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace Lantedor.DeviceIntegration.Logging.Tracing
{
    internal class Span : ISpan
    {
        private readonly string m_operationName;
        private readonly ISpan m_parent;

        private readonly IDictionary<string, string> m_tags = new Dictionary<string, string>();

        public Span(string operationName, ISpan parent)
        {
            m_operationName = operationName;
            m_parent = parent;

            Context = new SpanContext(parent?.Context);
        }

        /// <summary>
        /// Leaves the operation name and parent null; RemoteSpan replaces the context afterwards.
        /// </summary>
        protected Span()
        {
            Context = new SpanContext();
        }

        protected Span(string operationName)
        {
            m_operationName = operationName;

            Context = new SpanContext();
        }

        public ISpanContext Context { get; protected set; }

        public void SetTag(string tagName, string value)
        {
            // Setting an existing tag name overwrites its value.
            m_tags[tagName] = value;
        }

        public override string ToString()
        {
            return ToYamlString();
        }

        private string ToYamlString()
        {
            var stringBuilder = new StringBuilder();
            using (var sw = new StringWriter(stringBuilder))
            {
                var serializer = new SerializerBuilder()
                    .WithNamingConvention(new CamelCaseNamingConvention())
                    .Build();

                if (m_tags.Count > 0)
                {
                    // Each span is wrapped in a one-element array so the YAML is a sequence item.
                    // Appending the parent's text then yields one list; for example, span B under
                    // A gives an item for B followed by an item for A.
                    serializer.Serialize(
                        sw,
                        new[] { new { OperationName = m_operationName, SpanId = Context.SpanId, Tags = m_tags } });
                }
                else
                {
                    serializer.Serialize(sw, new[] { new { OperationName = m_operationName, SpanId = Context.SpanId } });
                }

                if (m_parent != null)
                {
                    stringBuilder.Append(m_parent);
                }

                return stringBuilder.ToString();
            }
        }
    }
}
