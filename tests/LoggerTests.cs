/*
 * Tests drive the logger through LogManager and check the log file afterwards. One test checks the
 * line format for each level, one checks that messages with sensitive words are dropped whatever
 * their case, and one checks which file each logger writes to. Each test puts a fresh Guid mark in
 * its messages and then finds its own lines in the log by that mark.
 */
using System;
using System.IO;
using Xunit;
using Torritix.SupportAssist.Client.Logger;

namespace Torritix.SupportAssist.Client.Tests
{
    /// <summary>
    /// LogManager keeps the first path given for the whole process, so these tests share one log file and
    /// run one at a time.
    /// </summary>
    public class LoggerTests
    {
        /// <summary>
        /// The Guid keeps each test run's log apart from earlier runs in the temp folder.
        /// </summary>
        private static readonly string LogPath = Path.Combine(Path.GetTempPath(), "supportassist-tests-" + Guid.NewGuid() + ".log");
        /// <summary>
        /// The fixed agent log folder, where ChoosesTheLogFile expects the OsRecovery and default
        /// application logs.
        /// </summary>
        private static readonly string LogsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Torritix", "SupportAssist", "Agent", "logs");

        private static string Read(string path)
        {
            // FileShare.ReadWrite lets the file open while the logger may still hold it open for
            // writing.
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void WritesEveryLevelWithPidAndVersion()
        {
            var logger = LogManager.GetLogger(typeof(LoggerTests), LogPath);
            var mark = Guid.NewGuid().ToString();

            logger.Info("info " + mark);
            logger.Debug("debug " + mark);
            logger.Warn("warn " + mark);
            logger.Error("error " + mark);
            logger.Fatal("fatal " + mark);

            // Lines from the other tests in the shared file are filtered out by this test's mark.
            var lines = Array.FindAll(Read(LogPath).Split('\n'), line => line.Contains(mark));
            Assert.Equal(5, lines.Length);
            foreach (var level in new[] { "INFO", "DEBUG", "WARN", "ERROR", "FATAL" })
            {
                // Each message starts with its lowercase level name, so this picks the line for
                // that level.
                var line = Array.Find(lines, l => l.Contains(level.ToLowerInvariant() + " " + mark));
                Assert.Contains("] " + level + " ", line);
                Assert.Contains("[" + Environment.ProcessId + "] [" + typeof(LogManager).Assembly.GetName().Version + "]", line);
                Assert.Contains(typeof(LoggerTests).FullName, line);
            }
        }

        [Fact]
        public void DropsSensitiveMessagesInAnyCase()
        {
            var logger = LogManager.GetLogger(typeof(LoggerTests), LogPath);
            var mark = Guid.NewGuid().ToString();

            logger.Info("before " + mark);
            logger.Info("UserName admin " + mark);
            logger.Debug("the PASSWORD is x " + mark);
            logger.Warn("Token abc " + mark);
            logger.Error("secretCode 1 " + mark);
            logger.Fatal("ProxyUser bob " + mark);
            logger.Info("after " + mark);

            var log = Read(LogPath);
            Assert.Contains("before " + mark, log);
            Assert.Contains("after " + mark, log);
            // Splitting on the mark yields one piece more than its count, so two kept messages
            // give three pieces.
            Assert.Equal(2, log.Split(mark).Length - 1);
        }

        [Fact]
        public void ChoosesTheLogFile()
        {
            LogManager.GetLogger(typeof(LoggerTests), LogPath);
            var otherPath = LogPath + ".other";
            var later = LogManager.GetLogger("Later", otherPath);
            var mark = Guid.NewGuid().ToString();
            later.Info("later " + mark);
            Assert.Contains("later " + mark, Read(LogPath));
            // The second path is ignored, so its file is never created.
            Assert.False(File.Exists(otherPath));

            var osRecovery = LogManager.GetLogger("Agent.OSRecovery.Check", LogPath);
            osRecovery.Info("recovery " + mark);
            Assert.Contains("recovery " + mark, Read(Path.Combine(LogsFolder, "OsRecovery", "OsRecovery.log")));

            var unnamed = new Logger.Logger("Agent.Default");
            unnamed.Info("default " + mark);
            // A Logger built directly, not through LogManager, is expected in the default
            // application log.
            Assert.Contains("default " + mark, Read(Path.Combine(LogsFolder, "Application", "SupportAssistAgent.log")));

            later.Info("still " + mark);
            Assert.Contains("still " + mark, Read(LogPath));
        }
    }
}
