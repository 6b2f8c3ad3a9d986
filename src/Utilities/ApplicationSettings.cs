/*
 * Holds fixed strings naming root folders, a registry root folder, a product code and the splash
 * screen header.
 */
namespace Torritix.SupportAssist.Client.Utilities
{
    /// <summary>
    /// Stores the application settings
    /// </summary>
    public static class ApplicationSettings
    {
        #region Public Fields

        /// <summary>
        /// As consts, these values are compiled into each assembly that uses them, so those
        /// assemblies must be rebuilt after a change.
        /// </summary>
        public const string ProgramFileRootFolder = "SupportAssistAgent";
        public const string ProgramDataRootFolder = "SupportAssist";
        public const string RegistryRootFolder = "SupportAssistAgent";
        public const string ProductCodeX64 = "{93D44311-C3E0-4FCD-A924-BFAD0AD80525}";
        public const string SplashScreenHeader = "SupportAssist for Business PCs";

        #endregion
    }
}
