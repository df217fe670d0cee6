/*
 * Collects progress and error messages for a scheduler run and sends them to an optional on-screen
 * TextBox, a timestamped log file and, outside interactive use, the Windows event log. Append is
 * the central path: it prefixes and flags errors and warnings, shows the line through Screen, then
 * opens, appends to and closes the log file on each call. The first file write creates a uniquely
 * named file under LogFilePath and stores its path in LogFileName, which later calls reuse and
 * which also changes how Screen indents. The Errors and Warnings flags set along the way decide
 * ExitCode, and BinaryExponentialBackoff uses the same log and cancel flag to pace retries.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using AccpacCOMAPI;

using ElvoRa.Properties;

using FS = System.IO.FileStream;

#endregion

namespace ElvoRa
{
    public class Logging
    {
        /// <summary>
        /// Process exit codes, ordered by severity so that a run with any error reports Fail even
        /// if it also had warnings.
        /// </summary>
        public enum ExitCodes
        {
            Success = 0,
            Notes = 1,
            Fail = 2
        }

        [Obfuscation(Exclude = true)]
        public enum LogLevel
        {
            Summary,
            Detail
        }

        public const string LogIndent = "    ";

        /// <summary>
        /// Backing field, so that assigning a new TextBox also clears it.
        /// </summary>
        private TextBox _textBox;

        /// <summary>
        /// Delay and MaximumDelay keep their default of zero here, so BinaryExponentialBackoff
        /// waits nothing until a caller sets them.
        /// </summary>
        public Logging()
        {
            LogFileName = null;
            TextBox = null;
            Level = LogLevel.Detail;
            Canceled = false;
            LastWaitTime = 0;
            Nesting = 0;
        }

        public LogLevel Level { get; set; }
        public int Nesting { get; set; }
        public string LogFileName { get; set; }
        public string LogFilePath { get; set; }
        public bool Canceled { get; set; }
        public int Delay { get; set; }
        public int MaximumDelay { get; set; }

        public TextBox TextBox
        {
            get { return _textBox; }
            set { _textBox = value;
                _textBox?.Clear();
            }
        }

        public bool Errors { get; set; }
        public bool Warnings { get; set; }

        /// <summary>
        /// Errors wins over Warnings, so a run that logged both still returns Fail (2).
        /// </summary>
        public ExitCodes ExitCode
        {
            get
            {
                if (Errors)
                    return ExitCodes.Fail;
                return Warnings ? ExitCodes.Notes : ExitCodes.Success;
            }
        }

        /// <summary>
        /// Builds Nesting copies of LogIndent, e.g. Nesting 2 gives eight spaces; zero or negative
        /// Nesting gives an empty string.
        /// </summary>
        private string Indent
        {
            get
            {
                string result = string.Empty;

                for (int i = 0; i < Nesting; i++)
                {
                    result += LogIndent;
                }

                return result;
            }
        }

        /// <summary>
        /// Only Error and Warning entries get a status prefix, are passed through MapMessage and
        /// set their flag; every other type is logged unchanged.
        /// </summary>
        public void Append(string line, EventLogEntryType entryType)
        {
            switch (entryType)
            {
                case EventLogEntryType.Error:
                    line = Resources.STATUS_FAIL + ": " + MapMessage(line);
                    Errors = true;
                    break;

                case EventLogEntryType.Warning:
                    line = Resources.STATUS_WARNING + ": " + MapMessage(line);
                    Warnings = true;
                    break;
            }

            // Screen indents the line itself until a log file is open.
            Screen(LogFileName == null ? line : Indent + line);
            // The file copy is always indented, whatever the screen did.
            line = Indent + line;

            if (string.IsNullOrEmpty(LogFilePath))
                return;

            // Each call opens and closes the file, so every line is on disk before Append returns;
            // the first call creates the file and sets LogFileName.
            using (FS logStream = CreateFileWithUniqueName())
            {
                if (logStream == null)
                    return;

                using (StreamWriter logWriter = new StreamWriter(logStream))
                {
                    logWriter.WriteLine("{0:yyyy-MM-dd HH:mm:ss} -  {1}", DateTime.Now, line);
                    logWriter.Flush();
                }
            }
        }

        public void Append(string line)
        {
            Append(line, EventLogEntryType.Information);
        }

        public void Append(string method, Exception ex)
        {
            Append(string.Format(Resources.ERROR_EXCEPTION, method, MapMessage(ex.Message)), EventLogEntryType.Error);
        }

        /// <summary>
        /// Each error held by the session is logged, with severe, error and security priorities
        /// treated as errors and any unknown priority also treated as an error.
        /// </summary>
        public void AppendSessionErrors(AccpacSession session)
        {
            for (int i = 0; i < session.Errors.Count; i++)
            {
                session.Errors.Get(i, out string text, out tagErrorPriority priority, out string objectName, out string modeName, out string errorCode, out int helpIndex);

                switch (priority)
                {
                    case tagErrorPriority.ERRPRI_SEVERROR:
                    case tagErrorPriority.ERRPRI_ERROR:
                    case tagErrorPriority.ERRPRI_SECURITY:
                        Append(text, EventLogEntryType.Error);
                        break;

                    case tagErrorPriority.ERRPRI_MESSAGE:
                        Append(text, EventLogEntryType.Information);
                        break;

                    case tagErrorPriority.ERRPRI_WARNING:
                        Append(text, EventLogEntryType.Warning);
                        break;

                    default:
                        Append(text, EventLogEntryType.Error);
                        break;
                }
            }

            // Clearing the collection keeps these messages from being logged again on the next
            // call.
            session.Errors.Clear();
        }

        /// <summary>
        /// Pumps the message loop after each update so the window repaints during long, blocking
        /// work on the UI thread.
        /// </summary>
        public void Screen(string line)
        {
            if (TextBox == null)
                return;

            // The first line goes in as is, with no leading newline and no indent.
            if (TextBox.TextLength == 0)
            {
                TextBox.Text = line;
                TextBox.Refresh();
                Application.DoEvents();
                return;
            }

            // Before a log file exists Append passes the line unindented, so the indent is added
            // here; afterwards it arrives already indented.
            if (LogFileName == null)
                line = Indent + line;

            string newLogLine = line;
            line = Environment.NewLine + line;

            // Drops the oldest lines until the new line fits within MaxLength, e.g. with MaxLength
            // 100, 95 characters shown and a 10-character line, the first line is removed and the
            // check repeats.
            for (long remainingText = line.Length + TextBox.Text.Length; remainingText > TextBox.MaxLength; remainingText = line.Length + TextBox.Text.Length)
            {
                int index = TextBox.Text.IndexOf(Environment.NewLine, StringComparison.Ordinal);

                if (index >= 0)
                    TextBox.Text = TextBox.Text.Substring(index + Environment.NewLine.Length);
                else
                {
                    // With no line break left, the box is emptied and the new line is written
                    // without its leading newline, so the text does not begin with a blank line.
                    TextBox.Text = string.Empty;
                    line = newLogLine;
                }
            }

            TextBox.AppendText(line);
            TextBox.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Reuses LogFileName when it is already set; otherwise tries names such as
        /// Scheduler-yyyyMMdd-HHmmss.log, then the same with " (1)", " (2)" and so on before the
        /// extension.
        /// </summary>
        private FS CreateFileWithUniqueName(int maxAttempts = 1024)
        {
            if (string.IsNullOrEmpty(LogFilePath))
                throw new Exception("LogFilePath cannot be null or blank.");

            if (LogFileName != null)
                return new FS(LogFileName, FileMode.Append, FileAccess.Write);

            if (!Directory.Exists(LogFilePath))
                Directory.CreateDirectory(LogFilePath);

            const string baseFileFormat = "Scheduler-{0}.log";
            string baseFilename = string.Format(baseFileFormat, DateTime.Now.ToString("yyyyMMdd-HHmmss"));
            string baseFileNoExtension = Path.GetFileNameWithoutExtension(baseFilename);
            string extension = Path.GetExtension(baseFilename);

            // A snapshot of the directory lets known names be skipped without opening them; a file
            // created after the snapshot is still caught by CreateNew below.
            var existingFiles = new HashSet<string>(Directory.GetFiles(LogFilePath));

            for (int attempt = 0; attempt < maxAttempts; attempt++)
            {
                string filename = attempt == 0 ? baseFilename : string.Format("{0} ({1}){2}", baseFileNoExtension, attempt, extension);
                string path = Path.Combine(LogFilePath, filename);

                if (existingFiles.Contains(path))
                    continue;

                try
                {
                    // CreateNew fails if the file already exists, so two writers never end up with
                    // the same name.
                    FS fileStream = new FS(path, FileMode.CreateNew, FileAccess.Write);
                    LogFileName = path;
                    return fileStream;
                }
                catch (DirectoryNotFoundException)
                {
                    throw;
                }
                catch (DriveNotFoundException)
                {
                    throw;
                }
                catch (IOException)
                {
                    //Eat IOExceptions,
                    //   they're probably catchable (directory exists, file exists, etc.).
                    continue;
                }
            }

            throw new Exception("Could not create unique filename in " + maxAttempts + " attempts");
        }

        /// <summary>
        /// GetCommandLineArgs includes the program path, so exactly one argument means a
        /// non-interactive run.
        /// </summary>
        public static bool Interactive
        {
            get { return Environment.GetCommandLineArgs().Length != 2; }
        }

        public static void DisplayMessage(string message)
        {
            if (Interactive)
                MessageBox.Show(MapMessage(message), Resources.MSG_TITLE_INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                WriteToEventLog(message, EventLogEntryType.Information);
        }

        public static void DisplayError(string error)
        {
            if (Interactive)
                MessageBox.Show(MapMessage(error), Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                WriteToEventLog(error, EventLogEntryType.Error);
        }

        public static void DisplayException(string method, Exception ex)
        {
            DisplayError(string.Format(Resources.ERROR_EXCEPTION, method, MapMessage(ex.Message)));
        }

        /// <summary>
        /// Any message containing "protected memory", in any case, is replaced by a formatted
        /// resource message that names the product.
        /// </summary>
        public static string MapMessage(string sMessage)
        {
            if (sMessage.ToLowerInvariant().Contains("protected memory"))
                return string.Format(Resources.MSG_PROTECT_THE_INNOCENT, Application.ProductName);

            return sMessage;
        }

        /// <summary>
        /// Interactive runs show a message box instead, with Information shown as a message and
        /// every other type as an error.
        /// </summary>
        public static void WriteToEventLog(string sEntry, EventLogEntryType entryType)
        {
            if (Interactive)
            {
                if (entryType == EventLogEntryType.Information)
                    DisplayMessage(sEntry);
                else
                    DisplayError(sEntry);
            }
            else
            {
                try
                {
                    // Failures to write to the event log are swallowed, so logging itself never
                    // ends a non-interactive run.
                    EventLog eLog = new EventLog { Source = "Application Error" };
                    eLog.WriteEntry(Application.ProductName + " : " + sEntry, entryType);
                }
                catch
                {
                    //Eat it!
                }
            }
        }

        /// <summary>
        /// Pumping the message loop first lets a pending Cancel click set Canceled before it is
        /// read.
        /// </summary>
        public bool CancelButtonPressed
        {
            get
            {
                Application.DoEvents();
                return Canceled;
            }
        }

        private int LastWaitTime { get; set; }

        /// <summary>
        /// Doubles Delay once per retry, caps the result at MaximumDelay and waits that many units
        /// of 60 one-second sleeps. With Delay 1 and MaximumDelay 10, retries 1 to 4 wait 2, 4, 8
        /// and then 10; retry 5 finds LastWaitTime already at 10, logs an error and returns false.
        /// </summary>
        public bool BinaryExponentialBackoff(int retries)
        {
            int secs = Delay;
            // The first retry resets LastWaitTime, so a new retry sequence is not stopped by an
            // earlier one.
            if (retries == 1)
                LastWaitTime = 0;

            for (int i = 1; i <= retries; i++)
            {
                secs += secs;
            }

            if (LastWaitTime >= MaximumDelay)
            {
                Append(string.Format(Resources.MSG_MAXIMUM_WAIT_TIME, MaximumDelay), EventLogEntryType.Error);
                return false;
            }

            if (secs > MaximumDelay)
                secs = MaximumDelay;

            LastWaitTime = secs;

            Append(string.Format(Resources.MSG_WAITING, secs));

            for (int i = 1; i <= secs; i++)
            {
                for (int j = 1; j <= 60; j++)
                {
                    Thread.Sleep(1000);
                    // Checking after each second lets Cancel end the wait within about a second,
                    // returning false.
                    if (CancelButtonPressed)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the whole current log file; AppendLine rewrites every line ending as
        /// Environment.NewLine.
        /// </summary>
        public string LogFileContents
        {
            get
            {
                if (string.IsNullOrEmpty(LogFileName))
                    return string.Empty;

                StringBuilder sb = new StringBuilder();

                using (StreamReader reader = new StreamReader(LogFileName))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        sb.AppendLine(line);
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Copies each line of another file into this log as Information; a missing or unreadable
        /// file is logged as an error instead, which also sets Errors.
        /// </summary>
        public void AppendFile(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return;

            try
            {
                if (!File.Exists(fileName))
                    throw new Exception("File does not exist.");

                using (StreamReader reader = new StreamReader(fileName))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        Append(line);
                    }
                }
            }

            catch (Exception e)
            {
                Append("Cannot access log file " + fileName, e);
            }
        }
    }
}
