/*
 * Gives one enabled logger per severity. The platform wrapper returns null for a disabled
 * category.
 */
namespace Lantedor.DeviceIntegration.Logging
{
    public interface ILogger : System.IDisposable
    {
        IEnabledLogger Fatal { get; }
        IEnabledLogger Error { get; }
        IEnabledLogger Warning { get; }
        IEnabledLogger Info { get; }
        IEnabledLogger Debug { get; }
        IEnabledLogger Verbose { get; }
    }
}
