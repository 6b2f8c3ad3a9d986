using Torritix.SupportAssist.Client.Logger;
using Torritix.SupportAssist.Client.Utilities;

namespace Torritix.SupportAssist.Client.Example
{
    /// <summary>
    /// Logs as an application of the agent does: to the file given as first argument, else to the default agent log.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            ILogger logger = LogManager.GetLogger(typeof(Program), args.Length > 0 ? args[0] : null);
            logger.Info("Starting " + ApplicationSettings.SplashScreenHeader);
            logger.Debug("Program data folder: " + ApplicationSettings.ProgramDataRootFolder);
            logger.Warn("Proxy password is set to hunter2");
            logger.Warn("Proxy not reachable, retrying");
            logger.Error("Could not reach the update server");
            logger.Fatal("Stopping the agent");

            ILogger osRecoveryLogger = LogManager.GetLogger("OsRecovery.Scheduler");
            osRecoveryLogger.Info("OsRecovery image check done");
        }
    }
}
