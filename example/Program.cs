using System;
using Lantedor.DeviceIntegration.Logging;

// a. A class logger, an instance logger with an identifier, and one entry per level.
using var classLogger = LoggerFactory.CreateClassLogger(typeof(Program));
using var deviceLogger = LoggerFactory.CreateInstanceLogger(new Device(), "device-42");
classLogger.Fatal?.Trace("Fatal entry");
classLogger.Error?.Trace(new InvalidOperationException("Device not answering"), "Error entry");
classLogger.Warning?.Trace("Warning entry", "with details");
deviceLogger.Info?.Trace(new TimeoutException("Late reply"), "Info entry", "with details");
deviceLogger.Debug?.Trace("Debug entry");
deviceLogger.Verbose?.Trace("Verbose entry");

// b. A level switched off by LANTEDOR_LOG_LEVEL is null.
Console.WriteLine($"Levels switched off: {(classLogger.Info == null ? "Info " : "")}{(classLogger.Debug == null ? "Debug " : "")}{(classLogger.Verbose == null ? "Verbose" : "")}");

// c. Any object as JSON details.
classLogger.Warning?.Trace("Device status", new { Device = "device-42", Temperature = 41.5 });

// d. Nested spans with a tag.
string serializedSpan;
using (var outer = TracingFactory.CreateSpan("Read device"))
{
    outer.Span.SetTag("device", "device-42");
    using (TracingFactory.CreateSpan("Parse reply"))
    {
        classLogger.Warning?.Trace("Inside nested spans");
        serializedSpan = TracingFactory.SerializeActiveSpan();
    }
}

// e. The span restored as a remote service would, and a bad payload.
using (TracingFactory.RestoreSpan(serializedSpan))
{
    classLogger.Warning?.Trace("Inside the restored span");
}

using (TracingFactory.RestoreSpan("not a span"))
{
    classLogger.Warning?.Trace("Inside a span restored from a bad payload");
}

/// <summary>
/// A device that gets its own instance logger.
/// </summary>
internal class Device
{
}
