// Stand-in for Unity's PlayerPrefs: typed values by key, kept in PlayerPrefs.txt in the working
// directory, read at first use and written by Save.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FileName))
                    {
                        foreach (string[] line in File.ReadAllLines(FileName).Select(l => l.Split('\t', 3)))
                        {
                            values[line[1]] = line[0] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture)
                                : line[0] == "float" ? float.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// A key that holds another type reads as the default.
        /// </summary>
        static T Get<T>(string key, T defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is T found ? found : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Nothing else writes the file: Unity also saves preferences when the application quits,
        /// while this stub does so only here.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(pair => string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}",
                pair.Value is int ? "int" : pair.Value is float ? "float" : "string", pair.Key, pair.Value)));
        }
    }
}
