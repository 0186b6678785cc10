using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace DordeZa.CommonControls.HelperClasses
{
    public class JsonDeserializer<T>
    {
        public static T DeserializeJsonFromUrl(string url)
        {
            // Download errors reach the caller; only a parse failure returns default, which is
            // null for reference types.
            using var client = new System.Net.WebClient();
            var response = client.DownloadData(url);
            // Bytes are read as UTF-8 whatever charset the server declares.
            var data = System.Text.Encoding.UTF8.GetString(response);
            try
            {
                return JsonConvert.DeserializeObject<T>(data);
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// No catch here or below: a missing file or bad JSON throws.
        /// </summary>
        public static List<T> DeserializeJsonFromPathList(string path)
        {
            return JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path));
        }

        public static T DeserializeJsonFromPath(string path)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
        }

        public static T DeserializeJson(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch
            {
                return default;
            }
        }

        public static string Serialize(object json)
        {
            try
            {
                return JsonConvert.SerializeObject(json);
            }
            catch
            {
                return null;
            }
        }
    }
}
