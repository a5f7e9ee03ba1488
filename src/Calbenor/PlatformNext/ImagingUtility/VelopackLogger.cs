using Microsoft.Extensions.Logging;
using Velopack.Logging;

namespace Calbenor.PlatformNext.ImagingUtility;

/// <summary>
/// Hands Velopack's own log lines to the app's logger; both level enums run Trace (0) to
/// Critical (5).
/// </summary>
internal class VelopackLogger : IVelopackLogger
{
    private readonly ILogger _logger;

    public VelopackLogger(ILogger logger)
    {
        _logger = logger;
    }

    public void Log(VelopackLogLevel logLevel, string? message, Exception? exception)
    {
        _logger.Log((LogLevel)logLevel, exception, message);
    }
}
