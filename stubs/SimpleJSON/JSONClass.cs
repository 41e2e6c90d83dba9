// Stand-in for SimpleJSON: JSONClass, a JSON object whose members keep the order they were set in.
// Reading a missing member gives a stand-in node that creates the member (a nested object) once
// something is stored under it, so obj["a"]["b"] = "c" builds {"a":{"b":"c"}}.
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
    public class JSONClass : JSONNode
    {
        readonly List<KeyValuePair<string, JSONNode>> m_listMembers = new List<KeyValuePair<string, JSONNode>>();

        public override JSONNode this[string aKey]
        {
            get
            {
                int i = IndexOf(aKey);
                return i >= 0 ? m_listMembers[i].Value : new JSONLazyCreator(this, aKey);
            }
            set
            {
                int i = IndexOf(aKey);
                if (i >= 0)
                    m_listMembers[i] = new KeyValuePair<string, JSONNode>(aKey, value);
                else
                    m_listMembers.Add(new KeyValuePair<string, JSONNode>(aKey, value));
            }
        }

        int IndexOf(string aKey)
        {
            return m_listMembers.FindIndex(kv => kv.Key == aKey);
        }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('{');
            for (int i = 0; i < m_listMembers.Count; i++)
            {
                if (i > 0)
                    sb.Append(',');
                WriteString(sb, m_listMembers[i].Key);
                sb.Append(':');
                if (m_listMembers[i].Value == null)
                    sb.Append("null");
                else
                    m_listMembers[i].Value.Write(sb);
            }
            sb.Append('}');
        }
    }

    // The node a missing member reads as: storing into it creates the member as an object.
    sealed class JSONLazyCreator : JSONNode
    {
        readonly JSONNode m_hParent;
        readonly string m_strKey;

        public JSONLazyCreator(JSONNode hParent, string strKey)
        {
            m_hParent = hParent;
            m_strKey = strKey;
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
            set
            {
                JSONClass hCreated = new JSONClass();
                hCreated[aKey] = value;
                m_hParent[m_strKey] = hCreated;
            }
        }
    }
}
