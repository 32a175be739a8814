using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// PlayerPrefs strings that can't be changed by hand. The value is kept in plain text under its
/// key, and a keyed hash of key and value under key + checkSuffix; a value whose check is missing
/// or wrong reads as the default.
/// </summary>
public static class SecurePrefs
{
    private const string checkSuffix = "_check";
    private const string hashKey = "k7Qm2vR9xT4pLw8N";

    public static string GetString(string key, string defaultValue = "")
    {
        if (!PlayerPrefs.HasKey(key))
            return defaultValue;

        string value = PlayerPrefs.GetString(key);

        if (PlayerPrefs.GetString(key + checkSuffix) != Check(key, value))
            return defaultValue;

        return value;
    }

    /// <summary>
    /// Like PlayerPrefs.SetString, it does not write to disk; PlayerPrefs.Save does.
    /// </summary>
    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.SetString(key + checkSuffix, Check(key, value));
    }

    /// <summary>
    /// HMAC-SHA256 of the key's length, the key and the value, as hex. The length keeps a value
    /// from passing as another key's.
    /// </summary>
    private static string Check(string key, string value)
    {
        using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(hashKey)))
        {
            byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(key.Length + ":" + key + value));
            return System.BitConverter.ToString(hash).Replace("-", "");
        }
    }
}
