/*
 * On first access to Instance, loads the text resource named after Application.systemLanguage and
 * parses its lines into a key-to-text table. If no such resource exists, the table stays empty and
 * every key shows as itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GallaTec
{
    /// <summary>
    /// Texts of the system language from "Localization/&lt;language&gt;" ("key=value" lines); a missing key
    /// shows as itself.
    /// </summary>
    public class LocalizationManager
    {
        static LocalizationManager instance;
        public static LocalizationManager Instance => instance ??= new LocalizationManager();
        Dictionary<string, string> table = new Dictionary<string, string>();

        LocalizationManager()
        {
            TextAsset asset = Resources.Load<TextAsset>("Localization/" + Application.systemLanguage);
            if (asset == null)
            {
                return;
            }
            foreach (var line in asset.text.Split('\n'))
            {
                int i = line.IndexOf('=');
                // i > 0 skips lines with no '=' or an empty key. A later duplicate key overwrites
                // the earlier one.
                if (i > 0)
                {
                    // Only the first '=' splits the line, so values may contain '='. TrimEnd drops
                    // the '\r' that Windows line endings leave.
                    table[line.Substring(0, i)] = line.Substring(i + 1).TrimEnd('\r');
                }
            }
        }
        public string GetLocalizedValue(string key)
        {
            return table.TryGetValue(key, out string value) ? value : key;
        }
    }
}
