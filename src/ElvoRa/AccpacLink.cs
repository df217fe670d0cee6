using System;
using System.Diagnostics;
using System.Linq;
using AccpacCOMAPI;

namespace ElvoRa
{
    /// <summary>
    /// A Sage 300 sign-on to one company.
    /// </summary>
    public class AccpacLink
    {
        /// <summary>
        /// ElvoRa's own Sage 300 application ID, which must be active in every company it revalues.
        /// </summary>
        public const string APP_ID = "EV";

        public string CompanyId { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public AccpacSession Session { get; private set; }

        /// <summary>
        /// Signs on to the company. When Sage 300 refuses, its session errors are logged.
        /// </summary>
        public bool Login(Logging log)
        {
            Session = new AccpacSession();
            try
            {
                Session.Init(APP_ID, System.Windows.Forms.Application.ProductName);
                Session.Open(UserId, Password, CompanyId, DateTime.Today);
                return true;
            }
            catch (Exception ex)
            {
                if (Session.Errors.Count > 0)
                {
                    log.AppendSessionErrors(Session);
                }
                else
                {
                    log.Append(ex.Message, EventLogEntryType.Error);
                }
                return false;
            }
        }

        public bool IsAppActive(string appId)
        {
            return Session.OpenDBLink().ActiveApplications.Contains(appId);
        }

        public void Logoff()
        {
            Session?.Close();
            Session = null;
        }
    }
}
