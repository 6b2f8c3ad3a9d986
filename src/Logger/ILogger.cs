namespace Torritix.SupportAssist.Client.Logger
{
    /// <summary>
    /// Provides methods to log a message with any of the following category informational, debug, warning, error,fatal.
    /// </summary>
    public interface ILogger
    {
        #region Methods

        /// <summary>
        /// This method logs the given message as information
        /// </summary>
        /// <param name="message">object to be logged.</param>
        void Info(object message);

        /// <summary>
        /// This method logs the given message as debug info
        /// </summary>
        /// <param name="message">object to be logged.</param>
        void Debug(object message);

        /// <summary>
        /// This method logs the given message as a warning
        /// </summary>
        /// <param name="message">object to be logged.</param>
        void Warn(object message);

        /// <summary>
        /// This method logs the given message as an error
        /// </summary>
        /// <param name="message">object to be logged.</param>
        void Error(object message);

        /// <summary>
        /// This method logs the given message as an error
        /// </summary>
        /// <param name="message">object to be logged.</param>
        void Fatal(object message);

        #endregion
    }
}
