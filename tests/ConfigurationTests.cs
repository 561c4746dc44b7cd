/*
 * Checks SmisConfiguration against the test host's own config file, which must hold StationCode
 * "S1,ALL" and Printer "P1". The constructor captures the file's bytes and Dispose writes them
 * back. xUnit builds a new instance per test, so every test, including the one that saves, starts
 * from and leaves the same file. Database settings go through an in-memory accessor that records
 * the station it was asked for and each saved value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Smis.Core.Tests
{
    /// <summary>
    /// 全局配置参数的测试，本地配置文件为测试程序的App.config，测试后恢复原样
    /// </summary>
    public class ConfigurationTests : IDisposable
    {
        private readonly string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        private readonly byte[] original;

        public ConfigurationTests()
        {
            original = File.ReadAllBytes(configFile);
        }

        public void Dispose()
        {
            File.WriteAllBytes(configFile, original);
        }

        /// <summary>
        /// 测试用的数据库配置参数访问器，以内存中的列表代替数据库
        /// </summary>
        private class MemoryDbAccessor : IDbConfigurationAccessor
        {
            /// <summary>
            /// Holds the station code passed to LoadConfiguration, so a test can check that
            /// CurStation was used.
            /// </summary>
            public string LoadedStation;
            /// <summary>
            /// Keyed as station:key, and saving the same pair again overwrites the earlier value.
            /// </summary>
            public SortedList<string, string> Saved = new SortedList<string, string>();

            public SortedList<string, string> LoadConfiguration(string zmlm)
            {
                LoadedStation = zmlm;
                SortedList<string, string> data = new SortedList<string, string>();
                // Printer also exists locally, and the load test expects the local "P1" to win
                // over this value.
                data.Add("Printer", "DbPrinter");
                data.Add("Title", "学生管理");
                return data;
            }

            public bool SaveDBConfiguration(string zmlm, string key, string value)
            {
                Saved[zmlm + ":" + key] = value;
                return true;
            }
        }

        [Fact]
        public void LocalSettingsComeFromTheConfigFile()
        {
            SmisConfiguration c = new SmisConfiguration();

            Assert.Equal("S1,ALL", c.CurStation);
            Assert.Equal("P1", c["Printer"]);
            Assert.Contains("StationCode", c.LocalConfigurationKeys);
            // A missing key yields an empty string, not null.
            Assert.Equal(string.Empty, c["Unknown"]);

            c["Printer"] = "P3";
            Assert.Equal("P3", c["Printer"]);
        }

        [Fact]
        public void ReloadReadsWhatWasSaved()
        {
            SmisConfiguration c = new SmisConfiguration();
            c.ModifyLocalConfiguration("Printer", "P2");
            Assert.Equal("P2", c["Printer"]);
            c.AddLocalConfiguration("Added", "A1");
            Assert.Equal("A1", c["Added"]);

            // Saving before the reload is what lets the modified and added values survive it, and
            // Dispose restores the file afterwards.
            c.SaveConfiguration();
            c.ReloadLocalConfiguration();

            Assert.Equal("P2", c["Printer"]);
            Assert.Equal("A1", c["Added"]);
        }

        [Fact]
        public void DbSettingsComeThroughTheHandedInAccessor()
        {
            SmisConfiguration c = new SmisConfiguration();
            MemoryDbAccessor db = new MemoryDbAccessor();
            c.DbAccessor = db;

            c.LoadDbConfiguration();
            Assert.Equal("S1,ALL", db.LoadedStation);
            Assert.Equal("P1", c["Printer"]);
            Assert.Equal("学生管理", c["Title"]);

            c["Title"] = "新标题";
            // Theme is a new key, and after the database load it is expected among
            // DbConfigurationKeys.
            c["Theme"] = "Blue";
            Assert.Equal("新标题", c["Title"]);
            Assert.Equal("Blue", c["Theme"]);
            Assert.Contains("Theme", c.DbConfigurationKeys);

            c.SaveDbConfiguration("S1", "Theme", "Blue");
            Assert.Equal("Blue", db.Saved["S1:Theme"]);
        }

        [Fact]
        public void DbConfigurationWithoutAccessorThrows()
        {
            SmisConfiguration c = new SmisConfiguration();

            // Assert.Throws requires the exact type, so a plain Exception, not a subclass, must be
            // thrown when no accessor is set.
            Assert.Throws<Exception>(() => c.LoadDbConfiguration());
            Assert.Throws<Exception>(() => c.SaveDbConfiguration("S1", "Theme", "Blue"));
        }
    }
}
