// Stand-in for SimpleJSON: JSONData, a string value (a null string is written as JSON null).
using System.Text;

namespace SimpleJSON
{
    public class JSONData : JSONNode
    {
        readonly string m_strData;

        public JSONData(string aData)
        {
            m_strData = aData;
        }

        internal override void Write(StringBuilder sb)
        {
            if (m_strData == null)
                sb.Append("null");
            else
                WriteString(sb, m_strData);
        }
    }
}
