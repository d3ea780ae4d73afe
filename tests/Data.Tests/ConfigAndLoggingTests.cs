/*
 * Checks the configuration file and the three loggers against the real files they write on disk.
 * The config test writes the defaults, stores a value, rereads the file, and then reads back the
 * stored value, a default value and the raw file text. The logging tests write a unique marker
 * through the error, message and SQL loggers, push each logger's buffer out, and search its log
 * file for the marker. They then grow the error log past its size limit to see it moved aside.
 */
using System;
using System.IO;
using MiraTro.Components.Branding;
using MiraTro.Components.Config;
using MiraTro.Components.Database;
using MiraTro.Components.Logging;
using Xunit;

namespace Data.Tests
{
    public class ConfigAndLoggingTests
    {
        [Fact]
        public void ConfigValuesAndDefaultsSurviveAReload()
        {
            ConfigFileManager.WriteDefaultValues();
            string value = "value " + Guid.NewGuid();
            // A new Guid in the value means a match after the reload can only come from this run,
            // not from an earlier one.
            ConfigFileManager.setValue("DataTestsValue", value);

            // The reload comes between writing and reading, so the checks below pass only if the
            // value went through the file.
            ConfigFileManager.ReloadFile();

            Assert.Equal(value, ConfigFileManager.getValue("DataTestsValue"));
            Assert.False(string.IsNullOrEmpty(ConfigFileManager.getValue(ConfigFileManager.sKEYVALUE_MaxPDFImages)));
            // A key that is absent returns the second argument of getValue.
            Assert.Equal("fallback", ConfigFileManager.getValue("DataTestsMissing", "fallback"));
            // The config file is read as UTF-16 (Encoding.Unicode); read in another encoding, the
            // key text would not be found.
            Assert.Contains("DataTestsValue", File.ReadAllText(ccNameFactory.CONFIG_FILE, System.Text.Encoding.Unicode));
        }

        [Fact]
        public void LoggersWriteTheirFilesAndRollOverBySize()
        {
            string errorLog = Path.Combine(ccLogger.getLogFolder(), "NEAT_Error.log");
            string messageLog = ccLogger.getLogFolder() + ccMessageLogger.sMessageLogName;
            string marker = Guid.NewGuid().ToString();

            ccErrorLogger.bMasterSuppressVisibleErrorForm = true;
            ccErrorLogger.logError("DataTests", "Log", new InvalidOperationException("error " + marker));
            Assert.Contains("error " + marker, File.ReadAllText(errorLog));

            ccMessageLogger.startLogging(ccMessageLogger.ALL);
            ccMessageLogger.logMessage(ccMessageLogger.INFO, "DataTests", "Log", "message " + marker);
            // logToLogNow runs before the file is read, so the message is in the file by the time
            // of the check.
            ccMessageLogger.logToLogNow();
            Assert.Contains("message " + marker, File.ReadAllText(messageLog));

            TestDatabase.Fresh();
            // SQL logging is turned on just around the one query and turned off again after the
            // flush.
            ccDBCLogger.Enabled = true;
            // The marker travels as a parameter value, so the assertion below shows that parameter
            // values reach the SQL log, not just the statement text.
            TestDatabase.Scalar("SELECT COUNT(*) FROM CityLookup WHERE City = @City", new Parameter("@City", "sql " + marker));
            ccDBCLogger.logToLogNow();
            ccDBCLogger.Enabled = false;
            Assert.Contains("sql " + marker, File.ReadAllText(ccLogger.getLogFolder() + ccDBCLogger.sSQLLogName));

            // Past 1,000,000 bytes the log is moved aside at the next start and begun again.
            File.AppendAllText(errorLog, new string('x', 1000001));
            // The .old file keeps more than 1,000,000 bytes, and the new log stays under 100,000
            // after one more error, so the old contents were not carried into it.
            ccErrorLogger.startLogging(false, false, false, 300, false);
            Assert.True(new FileInfo(errorLog + ".old").Length > 1000000);
            ccErrorLogger.logError("DataTests", "Log", new InvalidOperationException("after " + marker));
            Assert.True(new FileInfo(errorLog).Length < 100000);
        }

        [Fact]
        public void MessageLogWritesEachMessageOnce()
        {
            string messageLog = ccLogger.getLogFolder() + ccMessageLogger.sMessageLogName;
            string marker = Guid.NewGuid().ToString();

            ccMessageLogger.startLogging(ccMessageLogger.ALL);
            ccMessageLogger.logMessage(ccMessageLogger.INFO, "DataTests", "Once", "first " + marker);
            ccMessageLogger.logToLogNow();
            ccMessageLogger.logMessage(ccMessageLogger.INFO, "DataTests", "Once", "second " + marker);
            ccMessageLogger.logToLogNow();

            string text = File.ReadAllText(messageLog);
            // IndexOf equals LastIndexOf only when the text occurs at most once, so a second flush
            // that wrote the first message again would fail here.
            Assert.Equal(text.IndexOf("first " + marker), text.LastIndexOf("first " + marker));
            Assert.Contains("second " + marker, text);
        }
    }
}
