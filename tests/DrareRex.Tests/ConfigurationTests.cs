/*
 * Tests Configuration against a real config.xml in the test output folder. The tests that read
 * settings first replace that file with a copy of shipped.xml. One test removes the file and
 * expects CheckConfig to be false. One saves a string, a number and a bool and reads them back.
 * One checks every expected key and the empty image slots.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace DrareRex.Tests
{
    /// <summary>
    /// Configuration reads config.xml beside the program, here the test output folder, so these
    /// tests share that file and run one after another in this class.
    /// </summary>
    public class ConfigurationTests
    {
        static readonly String configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml");

        static void UseShippedConfig()
        {
            // Passing true overwrites any config.xml left by an earlier test, so each test starts
            // from the shipped values.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shipped.xml"), configPath, true);
            Configuration.ReadConfig();
        }

        [Fact]
        public void CheckConfigIsFalseWithoutConfigFile()
        {
            // Deleting an absent file does nothing, so this passes whichever test ran before.
            File.Delete(configPath);

            Assert.False(Configuration.CheckConfig());
        }

        [Fact]
        public void SavedValuesReadBackTheSame()
        {
            UseShippedConfig();
            Assert.True(Configuration.CheckConfig());

            Configuration.SetConfig("image7", @"C:\Tools\editor.exe");
            // The number is stored through the string column and comes back as text after the
            // reload, which is why the assert below converts it.
            Configuration.SetConfig("LocationX", 345);
            Configuration.SetConfig("UseBorders", true);
            Configuration.SaveConfig();
            // Reloading rebuilds the table from the file, so the asserts check what SaveConfig
            // wrote rather than the rows already in memory.
            Configuration.ReadConfig();

            Assert.Equal(@"C:\Tools\editor.exe", Configuration.GetConfig("image7").ToString());
            Assert.Equal(345, Convert.ToInt32(Configuration.GetConfig("LocationX")));
            Assert.True(Convert.ToBoolean(Configuration.GetConfig("UseBorders")));
            Assert.Null(Configuration.GetConfig("NoSuchKey"));
        }

        [Fact]
        public void ShippedConfigHoldsEveryKeyWithEmptySlots()
        {
            UseShippedConfig();

            String[] keys = { "TopMost", "Walkanimation", "Autostart", "UseCustomOverlayer", "Overlayer", "UseBorders", "Borders", "LocationX", "LocationY", "NewVersionShown" };

            foreach (String key in keys)
            {
                Assert.NotNull(Configuration.GetConfig(key));
            }

            // AddItems reads the slots through the table, by Key and value.
            DataRow[] slots = Configuration.GetConfigTable().Rows.Cast<DataRow>().Where(row => row.Field<String>("Key").StartsWith("image")).ToArray();

            // 64 slots, image1 through image64, which is the range the loop below walks with i <
            // 65.
            Assert.Equal(64, slots.Length);

            for (int i = 1; i < 65; i++)
            {
                // Empty slots are stored as empty strings rather than left out, so GetConfig gives
                // "" and not null.
                Assert.Equal("", Configuration.GetConfig("image" + i).ToString());
            }
        }
    }
}
