using System;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// AES-256 (CBC, PKCS7 padding) of text with a shared key, the cipher text carried as Base64. The
/// key text is taken as UTF-8 bytes, zero-padded or cut to 32 bytes; the IV is the first 16 of those
/// bytes, so both sides need only the key. The game server encrypts names and image URLs this way.
/// </summary>
public class AES256Cipher
{
    public AES256Cipher()
    {
    }

    public string AES_encrypt(string Input, string key)
    {
        using (Aes hAes = CreateAes(key))
        {
            byte[] xBuff = Encoding.UTF8.GetBytes(Input);
            byte[] xOutput = hAes.CreateEncryptor().TransformFinalBlock(xBuff, 0, xBuff.Length);
            return Convert.ToBase64String(xOutput);
        }
    }

    /// <summary>
    /// Empty text has nothing to decrypt and comes back empty; any other text must be the Base64
    /// output of AES_encrypt with the same key.
    /// </summary>
    public string AES_decrypt(string Input, string key)
    {
        if (string.IsNullOrEmpty(Input))
            return string.Empty;

        using (Aes hAes = CreateAes(key))
        {
            byte[] xBuff = Convert.FromBase64String(Input);
            byte[] xOutput = hAes.CreateDecryptor().TransformFinalBlock(xBuff, 0, xBuff.Length);
            return Encoding.UTF8.GetString(xOutput);
        }
    }

    private Aes CreateAes(string key)
    {
        byte[] keyBytes = new byte[32];
        byte[] keyText = Encoding.UTF8.GetBytes(key);
        Array.Copy(keyText, keyBytes, Math.Min(keyText.Length, keyBytes.Length));

        byte[] ivBytes = new byte[16];
        Array.Copy(keyBytes, ivBytes, ivBytes.Length);

        Aes hAes = Aes.Create();
        hAes.KeySize = 256;
        hAes.BlockSize = 128;
        hAes.Mode = CipherMode.CBC;
        hAes.Padding = PaddingMode.PKCS7;
        hAes.Key = keyBytes;
        hAes.IV = ivBytes;
        return hAes;
    }
}
