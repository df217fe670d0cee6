// Stand-in for Sage 300's COM API (namespace AccpacCOMAPI), which these machines lack.
// It holds only the members that ElvoRa calls. Its system (users, companies with their active
// applications and revaluation codes, the installation's client ID, name and version) comes from
// one XML data file: Sage300.xml beside this assembly, or the file that the environment variable
// SAGE300_DATA names. What the views write (revaluation logs, the email audit) goes to a folder
// per company beside that file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AccpacCOMAPI
{
    public enum tagErrorPriority
    {
        ERRPRI_MESSAGE,
        ERRPRI_WARNING,
        ERRPRI_ERROR,
        ERRPRI_SEVERROR,
        ERRPRI_SECURITY
    }

    /// <summary>
    /// The Sage 300 installation this stand-in pretends to be.
    /// </summary>
    public static class AccpacInstallation
    {
        public static string DataFile => Environment.GetEnvironmentVariable("SAGE300_DATA") ?? Path.Combine(Path.GetDirectoryName(typeof(AccpacInstallation).Assembly.Location), "Sage300.xml");

        public static bool IsInstalled => File.Exists(DataFile);

        public static string ClientID => (string)Root.Attribute("clientId");

        public static string ClientName => (string)Root.Attribute("clientName");

        public static string Version => (string)Root.Attribute("version");

        internal static XElement Root => XDocument.Load(DataFile).Root;

        internal static XElement Company(string companyId)
        {
            return Root.Elements("Company").FirstOrDefault(c => string.Equals((string)c.Attribute("id"), companyId, StringComparison.OrdinalIgnoreCase));
        }

        internal static string CompanyFolder(string companyId)
        {
            string folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(DataFile)), companyId);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    public class AccpacErrors
    {
        private readonly List<Tuple<string, tagErrorPriority, string>> _errors = new List<Tuple<string, tagErrorPriority, string>>();

        public int Count => _errors.Count;

        public void Get(int index, out string text, out tagErrorPriority priority, out string objectName, out string modeName, out string errorCode, out int helpIndex)
        {
            text = _errors[index].Item1;
            priority = _errors[index].Item2;
            errorCode = _errors[index].Item3;
            objectName = string.Empty;
            modeName = string.Empty;
            helpIndex = 0;
        }

        public void Clear() => _errors.Clear();

        /// <summary>
        /// Puts an error on the list and throws it, as a failed COM call does.
        /// </summary>
        internal Exception Fail(string text, string errorCode)
        {
            _errors.Add(Tuple.Create(text, tagErrorPriority.ERRPRI_ERROR, errorCode));
            return new InvalidOperationException(text);
        }
    }

    public class AccpacApplication
    {
        public string AppID { get; internal set; }
    }

    public class AccpacSession
    {
        public AccpacErrors Errors { get; } = new AccpacErrors();
        public AccpacApplication Application { get; } = new AccpacApplication();
        public string UserID { get; private set; }
        public string CompanyID { get; private set; }
        public string CompanyName { get; private set; }
        public bool IsOpened { get; private set; }

        public void Init(string appId, string programName)
        {
            Application.AppID = appId;
        }

        /// <summary>
        /// Signs the user on. With a blank company ID only the user and password are checked. The
        /// error codes are 31 for a wrong password, 51 for an unknown user and 60 for an unknown
        /// company.
        /// </summary>
        public void Open(string userId, string password, string companyId, DateTime sessionDate)
        {
            if (!AccpacInstallation.IsInstalled) throw Errors.Fail("Sage 300 is not installed.", "1");
            XElement user = AccpacInstallation.Root.Elements("User").FirstOrDefault(u => string.Equals((string)u.Attribute("id"), userId, StringComparison.OrdinalIgnoreCase));
            if (user == null) throw Errors.Fail($"User {userId} does not exist.", "51");
            if ((string)user.Attribute("password") != password) throw Errors.Fail($"Invalid password for user {userId}.", "31");
            if (!string.IsNullOrEmpty(companyId))
            {
                XElement company = AccpacInstallation.Company(companyId);
                if (company == null) throw Errors.Fail($"Company {companyId} does not exist.", "60");
                CompanyID = (string)company.Attribute("id");
                CompanyName = (string)company.Attribute("name");
            }
            UserID = userId;
            IsOpened = true;
        }

        public AccpacDBLink OpenDBLink()
        {
            if (!IsOpened || CompanyID == null) throw Errors.Fail("The session has no company open.", "70");
            return new AccpacDBLink(this);
        }

        public void Close()
        {
            IsOpened = false;
        }
    }

    public class AccpacDBLink
    {
        private readonly AccpacSession _session;

        internal AccpacDBLink(AccpacSession session)
        {
            _session = session;
        }

        internal XElement Company => AccpacInstallation.Company(_session.CompanyID);

        public string[] ActiveApplications => ((string)Company.Attribute("applications") ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Opens GLREVAL, ARREVAL or APREVAL (revaluation: field 1 the revaluation code; after
        /// Process field 3 the log file, 4 the errors and 5 the warnings) or CSEMLAUD (email audit:
        /// fields 1 to 3 the recipients, subject and result, recorded by Insert).
        /// </summary>
        public AccpacView OpenView(string viewId)
        {
            switch (viewId)
            {
                case "GLREVAL": return new AccpacView(_session, this, viewId, "General Ledger Revaluation");
                case "ARREVAL": return new AccpacView(_session, this, viewId, "Accounts Receivable Revaluation");
                case "APREVAL": return new AccpacView(_session, this, viewId, "Accounts Payable Revaluation");
                case "CSEMLAUD": return new AccpacView(_session, this, viewId, "Email Audit");
                default: throw _session.Errors.Fail($"View {viewId} does not exist.", "80");
            }
        }
    }

    public class AccpacViewField
    {
        public dynamic Value { get; set; }
    }

    public class AccpacViewFields
    {
        private readonly AccpacViewField[] _fields = Enumerable.Range(0, 6).Select(i => new AccpacViewField { Value = i > 3 ? (object)0 : string.Empty }).ToArray();

        public AccpacViewField this[int index] => _fields[index];
    }

    public class AccpacView
    {
        private readonly AccpacSession _session;
        private readonly AccpacDBLink _dbLink;

        internal AccpacView(AccpacSession session, AccpacDBLink dbLink, string viewId, string description)
        {
            _session = session;
            _dbLink = dbLink;
            ViewID = viewId;
            Description = description;
        }

        public string ViewID { get; }
        public string Description { get; }
        public AccpacViewFields Fields { get; } = new AccpacViewFields();

        /// <summary>
        /// Revalues the application named by the view with the code in field 1. A code that the
        /// company doesn't hold for that application fails the process.
        /// </summary>
        public void Process()
        {
            string application = ViewID.Substring(0, 2);
            string code = Convert.ToString(Fields[1].Value);
            if (!_dbLink.Company.Elements("Revaluation").Any(r => (string)r.Attribute("application") == application && string.Equals((string)r.Attribute("code"), code, StringComparison.OrdinalIgnoreCase)))
            {
                throw _session.Errors.Fail($"Revaluation code {code} does not exist in {application} for company {_session.CompanyID}.", "90");
            }

            string logFile = Path.Combine(AccpacInstallation.CompanyFolder(_session.CompanyID), $"{ViewID}-{DateTime.Now:yyyyMMdd-HHmmss-fff}.log");
            File.WriteAllLines(logFile, new[]
            {
                Description,
                $"Company: {_session.CompanyID} - {_session.CompanyName}",
                $"Application: {application}",
                $"Revaluation code: {code}",
                $"Revalued by {_session.UserID} on {DateTime.Now:yyyy-MM-dd HH:mm:ss}"
            });
            Fields[3].Value = logFile;
            Fields[4].Value = 0;
            Fields[5].Value = 0;
        }

        /// <summary>
        /// Records fields 1 to 3 as one line of the company's email audit, CSEMLAUD.txt.
        /// </summary>
        public void Insert()
        {
            File.AppendAllText(Path.Combine(AccpacInstallation.CompanyFolder(_session.CompanyID), ViewID + ".txt"), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}\t{_session.UserID}\t{Fields[1].Value}\t{Fields[2].Value}\t{Fields[3].Value}{Environment.NewLine}");
        }

        public void Close()
        {
        }
    }
}
