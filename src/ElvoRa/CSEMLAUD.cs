using AccpacCOMAPI;
using Chilkat;

namespace ElvoRa
{
    /// <summary>
    /// Sage 300's email audit (view CSEMLAUD) of the signed-on company.
    /// </summary>
    public static class CSEMLAUD
    {
        /// <summary>
        /// Records the mail that was tried: its recipients, subject and result. A company that
        /// can't be reached keeps no audit, and the mail goes on without it.
        /// </summary>
        public static void Log(AccpacLink link, MailMan mailMan, Email email)
        {
            try
            {
                AccpacView view = link.Session.OpenDBLink().OpenView("CSEMLAUD");
                view.Fields[1].Value = email.ToAddresses;
                view.Fields[2].Value = email.Subject;
                view.Fields[3].Value = mailMan.SmtpFailReason;
                view.Insert();
                view.Close();
            }
            catch
            {
                // The audit is a record of the mail, never a reason for it to fail.
            }
        }
    }
}
