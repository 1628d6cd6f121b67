// Stand-in for NGUI's Localization: texts by key, read from the text resource "Localization"
// (lines "KEY = value"; blank lines and lines starting with // are skipped; \n in a value is a newline).
using System.Collections.Generic;
using UnityEngine;

public class Localization
{
    private static Localization _instance;
    private readonly Dictionary<string, string> _entries = new Dictionary<string, string>();

    static Localization()
    {
        Engine.Resetting += Reset;
    }

    // Loaded from the resource on first use after start or Reset.
    public static Localization instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Localization();
                TextAsset asset = Resources.Load("Localization") as TextAsset;
                if (asset != null)
                {
                    _instance.Merge(asset.text);
                    Resources.UnloadAsset(asset);
                }
            }
            return _instance;
        }
    }

    // Drops the loaded texts; the next use of instance reads the resource again.
    public static void Reset()
    {
        _instance = null;
    }

    // The text for the key, or the key itself when there is none.
    public string Get(string key)
    {
        string value;
        return key != null && _entries.TryGetValue(key, out value) ? value : key;
    }

    // Adds entries from text of the resource's format; a key already there takes the new value.
    public void Merge(string text)
    {
        foreach (string rawLine in text.Split('\n'))
        {
            string line = rawLine.Trim();
            int eq = line.IndexOf('=');
            if (line.Length == 0 || line.StartsWith("//") || eq <= 0)
            {
                continue;
            }
            string key = line.Substring(0, eq).Trim();
            _entries[key] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
        }
    }
}
