// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredInt, an int kept in
// memory only XOR-ed with a random key of its own; it converts to and from int implicitly.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt : System.IFormattable
    {
        int m_iKey;
        int m_iEncoded;

        ObscuredInt(int iValue)
        {
            m_iKey = ObscuredKey.NewKey();
            m_iEncoded = iValue ^ m_iKey;
        }

        int Decode()
        {
            return m_iEncoded ^ m_iKey;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.Decode();
        }

        public static ObscuredInt operator ++(ObscuredInt input)
        {
            return new ObscuredInt(input.Decode() + 1);
        }

        public static ObscuredInt operator --(ObscuredInt input)
        {
            return new ObscuredInt(input.Decode() - 1);
        }

        public override string ToString()
        {
            return Decode().ToString();
        }

        // string.Format("{0:n0}", value) formats the value as an int.
        public string ToString(string format, System.IFormatProvider formatProvider)
        {
            return Decode().ToString(format, formatProvider);
        }
    }
}
