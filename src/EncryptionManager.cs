/*
 * Keeps named doubles in memory and stores them as AES-CBC encrypted text in one file. Init
 * derives the key and IV, then reads the file into the table. The getters read only that table,
 * and SetDouble changes only memory until Save rewrites the whole file. Init must run before Save,
 * because Save encrypts with the key that Init sets.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Saved values, kept AES-encrypted in a file under Application.persistentDataPath.
/// </summary>
public static class EncryptionManager
{
    static byte[] aesKey;
    static byte[] aesIv;
    static Dictionary<string, double> values = new Dictionary<string, double>();
    static string FilePath => Path.Combine(Application.persistentDataPath, "save.dat");

    /// <summary>
    /// Derives the AES key and IV from the two strings and loads the saved values.
    /// </summary>
    public static void Init(string key, string iv)
    {
        // SHA-256 gives 32 bytes, so the key is AES-256, and MD5 gives the 16 bytes a CBC IV
        // needs.
        aesKey = SHA256.HashData(Encoding.UTF8.GetBytes(key));
        aesIv = MD5.HashData(Encoding.UTF8.GetBytes(iv));
        // Clearing the table first means a second Init keeps no entries from before. With no file,
        // the table stays empty and every getter returns its default.
        values = new Dictionary<string, double>();
        if (!File.Exists(FilePath))
        {
            return;
        }
        using (Aes aes = Aes.Create())
        {
            aes.Key = aesKey;
            string text = Encoding.UTF8.GetString(aes.DecryptCbc(File.ReadAllBytes(FilePath), aesIv));
            // Lines without '=' are skipped.
            foreach (var line in text.Split('\n').Where(l => l.Contains('=')))
            {
                // LastIndexOf lets a key contain '=': for "a=b=2" the key is "a=b" and the value
                // is 2.
                int i = line.LastIndexOf('=');
                values[line.Substring(0, i)] = double.Parse(line.Substring(i + 1), CultureInfo.InvariantCulture);
            }
        }
    }
    public static double GetDouble(string key, double defaultValue)
    {
        return values.TryGetValue(key, out double v) ? v : defaultValue;
    }
    public static int GetInt(string key, int defaultValue)
    {
        // The cast truncates toward zero, so a stored 2.9 reads as 2.
        return (int)GetDouble(key, defaultValue);
    }
    public static void SetDouble(string key, double value)
    {
        values[key] = value;
    }
    public static void Save()
    {
        // The round-trip format and invariant culture write each double so that Init's invariant
        // double.Parse reads it back on any locale; 0.5 is written as "0.5", never "0,5".
        string text = string.Join("\n", values.Select(v => v.Key + "=" + v.Value.ToString("R", CultureInfo.InvariantCulture)));
        Directory.CreateDirectory(Application.persistentDataPath);
        using (Aes aes = Aes.Create())
        {
            aes.Key = aesKey;
            File.WriteAllBytes(FilePath, aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aesIv));
        }
    }
}
