using System.IO;
using Xunit;

namespace ElvoRa.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void BinaryExponentialBackoff_RefusesOnceTheMaximumDelayIsReached()
        {
            // A maximum delay below the starting delay makes the very first backoff request
            // refuse. The refusal itself records an error and sets the Fail exit code.
            Logging log = new Logging { Delay = 5, MaximumDelay = 0 };
            Assert.False(log.BinaryExponentialBackoff(1));
            Assert.True(log.Errors);
            Assert.Equal(Logging.ExitCodes.Fail, log.ExitCode);
        }

        [Fact]
        public void LogFiles_OfTheSameSecondGetUniqueNames_AndWarningsGiveTheNotesExitCode()
        {
            // Both loggers write to one folder within the same second, so a name built only from
            // the time would collide.
            string folder = Path.Combine(Ui.Folder, "Unique");
            Logging first = new Logging { LogFilePath = folder };
            Logging second = new Logging { LogFilePath = folder };
            first.Append("one");
            second.Append("two", System.Diagnostics.EventLogEntryType.Warning);
            Assert.NotEqual(first.LogFileName, second.LogFileName);
            Assert.Contains("Warning: two", second.LogFileContents);
            Assert.Equal(Logging.ExitCodes.Notes, second.ExitCode);
        }
    }
}
