// Stand-in for the maker's platform logging system: only the members that the library calls.
namespace Lantedor.Diagnostics.Logging
{
    /// <summary>
    /// A level is null when it is switched off.
    /// </summary>
    public interface ILogger
    {
        EnabledLogger? Fatal { get; }
        EnabledLogger? Error { get; }
        EnabledLogger? Warning { get; }
        EnabledLogger? Info { get; }
        EnabledLogger? Debug { get; }
        EnabledLogger? Performance { get; }
    }
}
