/*
 * Keeps one settings object, loaded on first access from LocalSettings.json beside the assembly,
 * or a fresh default when the file is absent. Save writes that same instance back as indented
 * JSON.
 */
using Newtonsoft.Json;
using System.IO;

namespace MiniERP.App_Helper
{
    /// <summary>
    /// 本地设置：服务器地址和上次登录的用户，保存在程序目录的LocalSettings.json
    /// </summary>
    public class LocalSettings
    {
        private static readonly string FilePath = Path.Combine(Path.GetDirectoryName(typeof(LocalSettings).Assembly.Location), "LocalSettings.json");

        private static LocalSettings instance;

        public static LocalSettings Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = File.Exists(FilePath) ? JsonConvert.DeserializeObject<LocalSettings>(File.ReadAllText(FilePath)) : new LocalSettings();
                }
                return instance;
            }
        }

        /// <summary>
        /// This default survives a file that omits the value, since Json.NET only assigns
        /// properties present in the JSON. ApiHelper reads it once, when it creates its client.
        /// </summary>
        public string ServerUrl { get; set; } = "http://localhost:5000/";

        public string UserId { get; set; }

        public void Save()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }
}
