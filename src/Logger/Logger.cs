using log4net.Config;
using log4net;
using log4net.Appender;
using System;

namespace Torritix.SupportAssist.Client.Logger
{
    /// <summary>
    /// This class is used to log the message.
    /// </summary>
    public class Logger : ILogger
    {
        /// <summary>
        /// Each Logger has its own log4net logger by name, which holds the file appenders for the
        /// file path it sets below.
        /// </summary>
        private readonly ILog _log;

        /// <summary>
        /// Initializes a new instance of the Logger 
        /// </summary>
        /// <param name="type">Class information from where the log is recorded.</param>
        /// <param name="logFilePath">The file to be used to write the logs.</param>
        public Logger(string type, string logFilePath = null)
        {
            _log = log4net.LogManager.GetLogger(type);
            SetLogPath(type, logFilePath);
        }

        /// <summary>
        /// This method will replace the log file path with given log file path
        /// </summary>
        /// <param name="loggerName">Logger name; the OsRecovery log file is used when it contains "osrecovery".</param>
        /// <param name="logFilePath">Log file path attribute specified will be used to log</param>
        private void SetLogPath(string loggerName,string logFilePath)
        {
            // Any failure here (a null logger name, a bad config, a root that is not a Hierarchy)
            // is swallowed, so construction never throws.
            try
            {
                // Default log file.
                string filePath = !string.IsNullOrWhiteSpace(logFilePath) ? logFilePath
                                        : System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Torritix", "SupportAssist", "Agent", "logs", "Application", "SupportAssistAgent.log");
                // Any logger name containing "osrecovery", in any case, goes to the OsRecovery log
                // even when the caller passed a file path.
                if (loggerName.ToLower().Contains("osrecovery"))
                {
                    // OsRecovery log file.
                    filePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Torritix", "SupportAssist", "Agent", "logs", "OsRecovery", "OsRecovery.log");
                }

                // Reloads the config each time, so the root gets new appenders for this logger.
                XmlConfigurator.Configure();
                var root = ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Root;
                var logger = (log4net.Repository.Hierarchy.Logger)_log.Logger;
                // Closes the appenders an earlier Logger of the same name got.
                logger.RemoveAllAppenders();
                foreach (IAppender appender in root.Appenders.ToArray())
                {
                    if (appender is FileAppender fileAppender)
                    {
                        // Each new Logger points the root's new FileAppenders at its own path and
                        // moves them to its own log4net logger, so a Logger made later does not change it.
                        fileAppender.File = filePath;
                        fileAppender.AppendToFile = true;
                        // The new File and AppendToFile values take effect only once the appender
                        // is reactivated.
                        fileAppender.ActivateOptions();
                        root.RemoveAppender(fileAppender);
                        logger.AddAppender(fileAppender);
                    }
                }
            }
            catch (Exception)
            {
                // Nothing to do.
            }
        }

        /// <summary>
        /// This method logs the given message as information
        /// </summary>
        /// <param name="message">object to be logged.</param>
        public void Info(object message)
        {
            if (!IsSensitiveMessage(message))
            {
                _log.Info(message);
            }
        }

        /// <summary>
        /// This method logs the given message as debug info
        /// </summary>
        /// <param name="message">object to be logged.</param>
        public void Debug(object message)
        {
            if (!IsSensitiveMessage(message))
            {
                _log.Debug(message);
            }
        }

        /// <summary>
        /// This method logs the given message as a warning
        /// </summary>
        /// <param name="message">object to be logged.</param>
        public void Warn(object message)
        {
            if (!IsSensitiveMessage(message))
            {
                _log.Warn(message);
            }
        }

        /// <summary>
        /// This method logs the given message as an error
        /// </summary>
        /// <param name="message">object to be logged.</param>
        public void Error(object message)
        {
            if (!IsSensitiveMessage(message))
            {
                _log.Error(message);
            }
        }

        /// <summary>
        /// This method logs the given message as an error
        /// </summary>
        /// <param name="message">object to be logged.</param>
        public void Fatal(object message)
        {
            if (!IsSensitiveMessage(message))
            {
                _log.Fatal(message);
            }
        }

        /// <summary>
        /// This method is used to check whether object param is sensitive message or not
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>returns true in case obj is sensitive message.</returns>
        private static bool IsSensitiveMessage(object obj)
        {
            // A null message is not treated as sensitive and is passed on to log4net.
            if (obj == null)
            {
                return false;
            }
            // Matching is case-insensitive and on substrings, so "Tokenizer done" or "usernames
            // loaded" are dropped too.
            var message = obj.ToString().ToLowerInvariant();
            // The proxy terms already contain "password" or "secretcode", so these checks only add
            // "proxyuser".
            if (message.Contains("username") || message.Contains("secretcode") || message.Contains("password") || message.Contains("token") || message.Contains("proxyuser") || message.Contains("proxypassword") || message.Contains("proxysecretcode"))
            {
                return true;
            }
            return false;
        }
    }
}
