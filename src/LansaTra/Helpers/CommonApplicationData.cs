using System;
using System.IO;

namespace LansaTra.Helpers
{
    /// <summary>
    /// The all-users application data folder of a company's product, created when missing.
    /// </summary>
    public class CommonApplicationData
    {
        public CommonApplicationData(string companyFolder, string applicationFolder)
        {
            ApplicationFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), companyFolder, applicationFolder);
            Directory.CreateDirectory(ApplicationFolderPath);
        }

        public string ApplicationFolderPath { get; }
    }
}
