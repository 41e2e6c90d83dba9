// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredString, a string whose
// characters are kept in memory only XOR-ed with a random key of its own; it converts to and from string
// implicitly (null stays null) and compares by its text.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// Each character is XOR-ed with the low 16 bits of the instance key shifted right by its
    /// position mod 16. Every read decodes a fresh string, so equality and hashing match across
    /// different keys.
    /// </summary>
    public sealed class ObscuredString
    {
        readonly int m_iKey;
        readonly char[] m_arrEncoded;

        ObscuredString(string strValue)
        {
            m_iKey = ObscuredKey.NewKey();
            m_arrEncoded = new char[strValue.Length];
            for (int i = 0; i < strValue.Length; i++)
            {
                m_arrEncoded[i] = (char)(strValue[i] ^ KeyChar(i));
            }
        }

        char KeyChar(int i)
        {
            return (char)((m_iKey >> (i % 16)) & 0xFFFF);
        }

        string Decode()
        {
            char[] arrPlain = new char[m_arrEncoded.Length];
            for (int i = 0; i < arrPlain.Length; i++)
            {
                arrPlain[i] = (char)(m_arrEncoded[i] ^ KeyChar(i));
            }
            return new string(arrPlain);
        }

        public static implicit operator ObscuredString(string value)
        {
            return value == null ? null : new ObscuredString(value);
        }

        public static implicit operator string(ObscuredString value)
        {
            return (object)value == null ? null : value.Decode();
        }

        public static bool operator ==(ObscuredString a, ObscuredString b)
        {
            return (string)a == (string)b;
        }

        public static bool operator !=(ObscuredString a, ObscuredString b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            ObscuredString hOther = obj as ObscuredString;
            return (object)hOther != null && this == hOther;
        }

        public override int GetHashCode()
        {
            return Decode().GetHashCode();
        }

        public override string ToString()
        {
            return Decode();
        }
    }
}
