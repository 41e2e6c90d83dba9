// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredFloat, a float whose bits
// are kept in memory only XOR-ed with a random key of its own; it converts to and from float implicitly.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredFloat
    {
        int m_iKey;
        int m_iEncoded;

        ObscuredFloat(float fValue)
        {
            m_iKey = ObscuredKey.NewKey();
            m_iEncoded = BitConverter.SingleToInt32Bits(fValue) ^ m_iKey;
        }

        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat value)
        {
            return BitConverter.Int32BitsToSingle(value.m_iEncoded ^ value.m_iKey);
        }
    }
}
