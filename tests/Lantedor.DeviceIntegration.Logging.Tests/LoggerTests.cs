/*
 * Checks the logging wrappers against what the platform logger writes to the console, which
 * PlatformOutput.Capture collects with logging switched on. The assertions check the level, name,
 * details, JSON and exception layout. One test sets LANTEDOR_LOG_LEVEL and clears it again. The
 * last runs outside Capture, where the factory hands out a NullLogger.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Lantedor.DeviceIntegration.Logging.Tests
{
    [TestClass]
    public class LoggerTests
    {
        [TestMethod]
        public void LoggersPerClassAndObjectTraceEachFormToThePlatform()
        {
            var output = PlatformOutput.Capture(() =>
            {
                using var classLogger = LoggerFactory.CreateClassLogger(typeof(LoggerTests));
                // Without an identifier, the instance logger is named after the object's class
                // alone, so it shares the class logger's name; only the identified logger adds
                // [device-42].
                using var instanceLogger = LoggerFactory.CreateInstanceLogger(this);
                using var identifiedLogger = LoggerFactory.CreateInstanceLogger(this, "device-42");
                classLogger.Fatal.Trace("fatal message");
                instanceLogger.Error.Trace("error message", "error details");
                identifiedLogger.Warning.Trace(new TimeoutException("late reply"), "warning message");
                // The assertion below expects Verbose to be written at the platform's Performance
                // level, with the details before the exception.
                identifiedLogger.Verbose.Trace(new FormatException("bad reply"), "verbose message", "verbose details");
            });

            var name = typeof(LoggerTests).FullName;
            StringAssert.Contains(output, $"Fatal {name}: fatal message");
            StringAssert.Contains(output, $"Error {name}: error message{Environment.NewLine}error details");
            StringAssert.Contains(output, $"Warning {name}[device-42]: warning message{Environment.NewLine}System.TimeoutException: late reply");
            StringAssert.Contains(output, $"Performance {name}[device-42]: verbose message{Environment.NewLine}verbose details{Environment.NewLine}System.FormatException: bad reply");
        }

        [TestMethod]
        public void LevelSwitchedOffByThePlatformIsNull()
        {
            // The platform logger reads this variable when it is created, so it must be set before
            // CreateClassLogger.
            Environment.SetEnvironmentVariable("LANTEDOR_LOG_LEVEL", "Warning");
            try
            {
                PlatformOutput.Capture(() =>
                {
                    using var logger = LoggerFactory.CreateClassLogger(typeof(LoggerTests));
                    Assert.IsNotNull(logger.Warning);
                    // Levels less severe than Warning come back null rather than as loggers that
                    // write nothing.
                    Assert.IsNull(logger.Info);
                    Assert.IsNull(logger.Debug);
                    Assert.IsNull(logger.Verbose);
                });
            }
            finally
            {
                // The variable is process-wide, so clearing it turns every level back on for the
                // other tests.
                Environment.SetEnvironmentVariable("LANTEDOR_LOG_LEVEL", null);
            }
        }

        [TestMethod]
        public void ObjectDetailsAreWrittenAsIndentedJson()
        {
            var output = PlatformOutput.Capture(() =>
            {
                using var logger = LoggerFactory.CreateClassLogger(typeof(LoggerTests));
                // Details given as an object are expected as two-space-indented JSON after the
                // message, and before the exception when there is one.
                logger.Info.Trace("status", new { Device = "device-42" });
                logger.Info.Trace(new TimeoutException("late reply"), "failure", new { Retries = 3 });
            });

            var newLine = Environment.NewLine;
            StringAssert.Contains(output, $"status{newLine}{{{newLine}  \"Device\": \"device-42\"{newLine}}}");
            StringAssert.Contains(output, $"failure{newLine}{{{newLine}  \"Retries\": 3{newLine}}}{newLine}System.TimeoutException: late reply");
        }

        [TestMethod]
        public void UnderTestsLoggingIsMutedButStillFormatsTheTrace()
        {
            // Outside Capture, even Verbose is non-null and can be called without ?.
            var logger = LoggerFactory.CreateClassLogger(typeof(LoggerTests));
            Assert.IsInstanceOfType(logger, typeof(NullLogger));
            Assert.IsNotNull(logger.Verbose);

            IEnabledLogger tracedLogger;
            using (TracingFactory.CreateSpan("operation"))
            {
                // Taken while the span is active, the level logger traces without error.
                tracedLogger = logger.Info;
                tracedLogger.Trace("inside the span");
            }

            // Kept past its span, the logger fails as soon as it formats the trace.
            Assert.ThrowsExactly<InvalidOperationException>(() => tracedLogger.Trace("after the span"));
        }
    }
}
