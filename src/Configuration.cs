using System;
using System.Data;
using System.IO;

namespace DrareRex
{
    /// <summary>
    /// The settings in config.xml beside the program: one Setting element with Key and value per
    /// setting, held in memory as a table until SaveConfig writes it back.
    /// </summary>
    public static class Configuration
    {
        #region [  ] - Variables


        /// <summary>
        /// Null until ReadConfig; SaveConfig writes nothing before that.
        /// </summary>
        static DataSet configSet;

        #endregion [ ]


        #region [  ] - File


        static String ConfigPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml");
        }

        public static Boolean CheckConfig()
        {
            return File.Exists(ConfigPath());
        }

        public static void ReadConfig()
        {
            DataSet set = new DataSet("Configuration");
            DataTable table = set.Tables.Add("Setting");

            DataColumn key = table.Columns.Add("Key", typeof(String));
            key.ColumnMapping = MappingType.Attribute;
            table.Columns.Add("value", typeof(String)).ColumnMapping = MappingType.Attribute;
            table.PrimaryKey = new DataColumn[] { key };

            set.ReadXml(ConfigPath(), XmlReadMode.IgnoreSchema);
            configSet = set;
        }

        public static void SaveConfig()
        {
            if (configSet != null)
            {
                configSet.WriteXml(ConfigPath());
            }
        }

        #endregion [ ]


        #region [  ] - Values


        public static DataTable GetConfigTable()
        {
            return configSet.Tables["Setting"];
        }

        /// <summary>
        /// Returns the stored value, or null for a key that isn't there.
        /// </summary>
        public static Object GetConfig(String key)
        {
            DataRow row = GetConfigTable().Rows.Find(key);

            if (row == null)
            {
                return null;
            }

            return row["value"];
        }

        /// <summary>
        /// Changes the value in memory only; the file follows with the next SaveConfig.
        /// </summary>
        public static void SetConfig(String key, Object value)
        {
            DataRow row = GetConfigTable().Rows.Find(key);

            if (row == null)
            {
                GetConfigTable().Rows.Add(key, value);
            }
            else
            {
                row["value"] = value;
            }
        }

        #endregion [ ]
    }
}
