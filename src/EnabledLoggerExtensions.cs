/*
 * Adds IEnabledLogger overloads that take any object. Each one serializes the object to indented
 * JSON with Json.NET and passes that text as the details of the matching Trace call.
 */
using Newtonsoft.Json;

namespace Lantedor.DeviceIntegration.Logging
{
    public static class EnabledLoggerExtensions
    {
        public static void Trace(this IEnabledLogger logger, string message, object objectToSerializeInJson)
        {
            logger.Trace(message, JsonConvert.SerializeObject(objectToSerializeInJson, Formatting.Indented));
        }

        public static void Trace(this IEnabledLogger logger, System.Exception exception, string message, object objectToSerializeInJson)
        {
            logger.Trace(exception, message, JsonConvert.SerializeObject(objectToSerializeInJson, Formatting.Indented));
        }
    }
}
