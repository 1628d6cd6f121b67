// Stand-in for the Unity engine: TextAsset, Resources (text and data files in a folder),
// PlayerPrefs (kept in a JSON file under persistentDataPath) and Application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private byte[] _bytes;

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            _bytes = bytes;
        }

        public byte[] bytes
        {
            get { return _bytes; }
        }

        // The bytes as UTF-8 (a byte order mark is dropped).
        public string text
        {
            get { return _bytes == null ? null : WWW.Decode(_bytes); }
        }

        internal override void Release()
        {
            base.Release();
            _bytes = null;
        }
    }

    public static class Resources
    {
        private static readonly string[] Extensions = { ".bytes", ".txt", ".json" };

        // The folder that stands in for the game's Resources; the host may set it.
        public static string Folder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        // The file path + ".bytes", ".txt" or ".json" under Folder as a TextAsset; null when there is none.
        public static Object Load(string path)
        {
            foreach (string ext in Extensions)
            {
                string file = Path.Combine(Folder, path + ext);
                if (File.Exists(file))
                {
                    return new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file));
                }
            }
            return null;
        }

        // Frees the asset's data; the asset then compares equal to null.
        public static void UnloadAsset(Object assetToUnload)
        {
            if ((object)assetToUnload != null)
            {
                assetToUnload.Release();
            }
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> _values;
        private static string _loadedFrom;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                string file = FilePath;
                if (_values == null || _loadedFrom != file)
                {
                    _values = new Dictionary<string, string>();
                    _loadedFrom = file;
                    if (File.Exists(file))
                    {
                        try
                        {
                            _values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
                                ?? new Dictionary<string, string>();
                        }
                        catch (JsonException)
                        {
                            Debug.LogWarning("PlayerPrefs: unreadable file " + file + ", starting empty");
                        }
                    }
                }
                return _values;
            }
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        // Kept in memory and written to the file at once.
        public static void SetString(string key, string value)
        {
            Values[key] = value ?? string.Empty;
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values), Encoding.UTF8);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
        }

        // Drops the values held in memory; the next use reads the file again.
        internal static void Forget()
        {
            _values = null;
        }
    }

    public static class Application
    {
        // Where the game keeps its files; the host may set it. Default: a folder under the temp folder.
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "GameClientData");

        // There is no process to end here: the host decides when to stop running frames.
        public static void Quit()
        {
            Debug.Log("Application.Quit");
        }
    }
}
