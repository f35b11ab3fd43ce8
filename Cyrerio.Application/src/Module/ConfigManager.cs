/*
 * Keeps settings as a flat string-to-string map backed by a JSON file under the application's
 * Config directory. The ConfigManager constructor makes sure the file exists, then loads it
 * through ConfigReader into ConfigData. Each SetValue call changes that in-memory map and has
 * ConfigWriter rewrite the whole file from it. Reader and writer both log failures through
 * App.MainLogger instead of throwing, so a bad or unwritable file leaves callers with whatever the
 * map holds.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace Cyrerio.Application.Module
{
    /// <summary>
    /// 各種設定を管理してファイルに保存、ファイルから読み込む
    /// </summary>
    internal class ConfigManager
    {
        /// <summary>
        /// コンフィグファイルの保存先
        /// </summary>
        public static readonly string ConfigDirectory = Path.Combine(CyrerioSettings.CyrerioDirectory, "Config");

        /// <summary>
        /// コンフィグファイルのパス
        /// </summary>
        public readonly string ConfigFilePath = Path.Combine(ConfigDirectory, "config.json");

        /// <summary>
        /// コンフィグデータ
        /// </summary>
        public IDictionary<string, string> ConfigData { get; private set; }

        /// <summary>
        /// Static, so every ConfigManager shares one reader and writer, and constructing another
        /// instance re-points them to its path.
        /// </summary>
        private static ConfigWriter configWriter;
        private static ConfigReader configReader;

        /// <summary>
        /// ConfigManagerのコンストラクタ
        /// </summary>
        public ConfigManager()
        {
            // An empty file is created so ConfigReader can open it; Dispose releases the handle
            // File.Create keeps open, which would otherwise block the later read.
            if (!File.Exists(ConfigFilePath))
            {
                File.Create(ConfigFilePath).Dispose();
            }

            configReader = new ConfigReader(ConfigFilePath);
            configWriter = new ConfigWriter(ConfigFilePath);
            ConfigData = configReader.ReadData();
        }

        /// <summary>
        /// データをセットする
        /// </summary>
        /// <param name="szKey">キー</param>
        /// <param name="szValue">値</param>
        public void SetValue(string szKey, string szValue)
        {
            // Updates an existing key or adds a new one, then rewrites the entire file, so n calls
            // mean n full writes.
            if (ConfigData.ContainsKey(szKey))
            {
                ConfigData[szKey] = szValue;
            }
            else
            {
                ConfigData.Add(szKey, szValue);
            }

            // A write failure is only logged; ConfigData still holds the new value for the rest of
            // the session.
            configWriter.WriteData(ConfigData);
        }
    }

    /// <summary>
    /// コンフィグファイルを読み込む
    /// </summary>
    class ConfigReader
    {
        /// <summary>
        /// コンフィグファイルリーダー
        /// </summary>
        private JsonTextReader reader;

        /// <summary>
        /// FilePath
        /// </summary>
        private readonly string szFilePath;

        public ConfigReader(string szFilePath)
        {
            this.szFilePath = szFilePath;
        }

        /// <summary>
        /// コンフィグファイルの中身を読み込んで返す
        /// </summary>
        public IDictionary<string, string> ReadData()
        {
            var configData = new Dictionary<string, string>();
            // An empty file gives an empty dictionary without parsing; the whole text is read here
            // once just for this check.
            if (!string.IsNullOrEmpty(File.ReadAllText(szFilePath)))
            {
                using (JsonTextReader reader = this.reader = new JsonTextReader(new StreamReader(szFilePath)))
                {
                    try
                    {
                        // The top-level value must be a JSON object; anything else fails the cast,
                        // is logged, and yields the empty dictionary.
                        var configObject = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.Linq.JObject.ReadFrom(reader);
                        foreach (Newtonsoft.Json.Linq.JProperty prop in configObject.Properties())
                        {
                            // Every value is stored as a string: numbers and booleans become their
                            // text form, and a nested object or array becomes its JSON text.
                            configData.Add(prop.Name, prop.Value.ToString());
                        }
                    }
                    catch (System.Exception e)
                    {
                        App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to read config file", e);
                    }
                }
            }

            return configData;
        }
    }

    /// <summary>
    /// コンフィグファイルにデータを書き出す
    /// </summary>
    class ConfigWriter
    {
        /// <summary>
        /// コンフィグファイルライター
        /// </summary>
        private JsonTextWriter writer;

        /// <summary>
        /// FilePath
        /// </summary>
        private readonly string szFilePath;

        public ConfigWriter(string szFilePath)
        {
            this.szFilePath = szFilePath;
        }

        /// <summary>
        /// コンフィグファイルにデータを書き出す
        /// </summary>
        public void WriteData(IDictionary<string, string> data)
        {
            try
            {
                using (JsonTextWriter writer = this.writer = new JsonTextWriter(new StreamWriter(szFilePath)))
                {
                    // Writes one indented object whose properties are the dictionary's keys in
                    // enumeration order, each with a string value; StreamWriter truncates the
                    // existing file first.
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartObject();
                    foreach (var item in data)
                    {
                        writer.WritePropertyName(item.Key);
                        writer.WriteValue(item.Value);
                    }
                    writer.WriteEnd();

                    writer.Close();
                }
            }
            catch (System.Exception e)
            {
                App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to write config file",e);
            }
        }
    }
}
