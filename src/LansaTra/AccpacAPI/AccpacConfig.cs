using AccpacCOMAPI;

namespace LansaTra.AccpacAPI
{
    /// <summary>
    /// The Sage 300 installation on this machine.
    /// </summary>
    public class AccpacConfig
    {
        private static readonly AccpacConfig Instance = new AccpacConfig();

        public static AccpacConfig GetInstance() => Instance;

        public bool IsInstalled => AccpacInstallation.IsInstalled;

        public string ClientID => AccpacInstallation.ClientID;

        public string ClientName => AccpacInstallation.ClientName;

        /// <summary>
        /// The installation's version; Sage 300 names itself the same in every language.
        /// </summary>
        public string GetVersionString(string language) => "Sage 300 " + AccpacInstallation.Version;
    }
}
