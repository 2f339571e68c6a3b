using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public static class Hash
{
    /// <summary>
    /// The SHA-256 of a file's contents, as lower-case hex.
    /// </summary>
    public static string SHA256FromFile(string fileName)
    {
        using (FileStream stream = File.OpenRead(fileName))
        using (SHA256 sha = SHA256.Create())
        {
            return BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", string.Empty).ToLowerInvariant();
        }
    }

    public static string Base64Encode(string text)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
    }
} // Hash
