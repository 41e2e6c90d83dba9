// Stand-in for the Unity engine (UnityEngine): WWWForm, the fields of a form that WWW posts.
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_listFields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            m_listFields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
        }

        internal List<KeyValuePair<string, string>> fields
        {
            get { return m_listFields; }
        }
    }
}
