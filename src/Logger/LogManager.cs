using System.Reflection;
using log4net;
using log4net.Config;
using System.Diagnostics;
using System;

namespace Torritix.SupportAssist.Client.Logger
{
    public static class LogManager
    {
        #region Private Fields

        /// <remarks> 
        /// Thread safety is achieved using <c>Lock</c> object and lazy initialization. 
        /// </remarks>
        private static readonly object Lock = new object();
        /// <summary>
        /// true if static Logger is initialized
        /// </summary>
        private static bool _isInitialized = false;
        /// <summary>
        /// Logger file path
        /// </summary>
        private static string _logFilePath = null;

        #endregion

        #region Public Methods

        /// <summary>
        /// Get a logger instance using specified class type
        /// </summary>
        /// <param name="type">Class type for which the logger has to be returned</param>
        /// <param name="logFilePath">Log file path</param>
        /// <returns>Logger instance</returns>
        public static ILogger GetLogger(string type, string logFilePath = null)
        {
            // Double-checked lock: the outer check skips locking after the first call, the inner
            // one stops two threads from both setting up.
            if (!_isInitialized)
            {
                lock (Lock)
                {
                    if (!_isInitialized)
                    {
                        XmlConfigurator.Configure();
                        // The pid and version properties are set once per process so layouts can
                        // print them for every logger.
                        log4net.GlobalContext.Properties["pid"] = Process.GetCurrentProcess().Id;
                        log4net.GlobalContext.Properties["version"] = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                        // Set last so other threads never skip setup before the properties are in
                        // place.
                        _isInitialized = true;
                    }
                }
            }
            // The first non-empty path given wins, and later callers' paths are ignored. Reading
            // and writing _logFilePath happen inside the lock.
            lock (Lock)
            {
                if (!string.IsNullOrEmpty(_logFilePath))
                {
                    // Assigning the logfilepath as default with when create new instance. Even though logfilepath passed from caller side.
                    return new Logger(type, _logFilePath);
                }
                else
                {
                    // A null or empty path is stored as well, so the next caller can still set the
                    // path.
                    _logFilePath = logFilePath;
                    return new Logger(type, logFilePath);
                }
            }
        }

        /// <summary>
        /// Get a logger instance using specified class type
        /// </summary>
        /// <param name="classType">Class type for which the logger has to be returned</param>
        /// <param name="logFileName">Log file path</param>
        /// <returns>Logger instance</returns>
        public static ILogger GetLogger(Type classType, string logFileName = null)
        {
            // Uses Type.ToString(), the full type name, as the log4net logger name.
            return GetLogger(classType.ToString(), logFileName);
        }
        
        #endregion
    }
}
