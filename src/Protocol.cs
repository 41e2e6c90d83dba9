/*
 * Base class for the request classes: it holds member id, auth key, login time and hash. GetMD5
 * turns a string into a lowercase hex MD5 digest, which each subclass's MakeHash stores in
 * m_strHash.
 */
using System;
using System.Security.Cryptography;

public class Protocol
{
    /// <summary>
    /// These four fields have no initializer, so they are null until set, and string concatenation
    /// treats null as empty.
    /// </summary>
    public string m_nMemberSID;
    public string m_strAuth_key;
    public string m_nLoginTime;
    public string m_strHash;

    public Protocol()
    {
    }

    public String GetMD5(string input)
    {
        MD5 md5Hash = MD5.Create();

        byte[] data = md5Hash.ComputeHash(System.Text.Encoding.Default.GetBytes(input));

        System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

        for (int i = 0; i < data.Length; i++)
        {
            // Each byte becomes two lowercase hex digits (10 gives "0a"), so the 16-byte digest
            // always yields 32 characters.
            sBuilder.Append(data[i].ToString("x2"));
        }

        return sBuilder.ToString();
    }
}
