/*
 * IEnabledLogger whose four Trace overloads do nothing, so callers can trace without checks while
 * output is muted.
 */
namespace Lantedor.DeviceIntegration.Logging
{
    internal class NullEnabledLogger : IEnabledLogger
    {
        public void Trace(System.Exception exception, string message)
        {
        }

        public void Trace(System.Exception exception, string message, string details)
        {
        }

        public void Trace(string message)
        {
        }

        public void Trace(string message, string details)
        {
        }
    }
}
