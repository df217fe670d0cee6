using System;
using AccpacCOMAPI;

namespace LansaTra.AccpacAPI
{
    public static class AccpacUsers
    {
        /// <summary>
        /// Signs on to Sage 300 with no company. 0 means the user and password are accepted; a
        /// failure returns Sage 300's error code: 31 for a wrong password, 51 for an unknown user.
        /// Any other failure returns its own code, or -1 when Sage 300 gave none.
        /// </summary>
        public static int ValidateUser(string userId, string password)
        {
            AccpacSession session = new AccpacSession();
            try
            {
                session.Init("CS", "AccpacUsers");
                session.Open(userId, password, string.Empty, DateTime.Today);
                return 0;
            }
            catch (Exception)
            {
                if (session.Errors.Count == 0) return -1;
                session.Errors.Get(0, out _, out _, out _, out _, out string errorCode, out _);
                return int.TryParse(errorCode, out int iCode) ? iCode : -1;
            }
            finally
            {
                session.Close();
            }
        }
    }
}
