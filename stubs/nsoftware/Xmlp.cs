// Stand-in for the xml parser class nsoftware.IPWorks.Xmlp: System.Xml does the parsing.
// Only the members this project calls (COMMON Crypt): ParseFile, Input, XPath, XText, XElement,
// XChildren, AttrCount, AttrName[i], AttrValue[i].
using System;
using System.Xml;

namespace nsoftware.IPWorks
{
    public class Xmlp
    {
        private XmlDocument m_Doc;
        private XmlElement m_Current;
        private string m_XPath = String.Empty;

        public Xmlp()
        {
            AttrName = new AttrList(this, true);
            AttrValue = new AttrList(this, false);
        }

        public void ParseFile(string p_FileName)
        {
            XmlDocument v_Doc = new XmlDocument();
            v_Doc.Load(p_FileName);
            SetDocument(v_Doc);
        }

        public void Input(string p_Text)
        {
            XmlDocument v_Doc = new XmlDocument();
            v_Doc.LoadXml(p_Text);
            SetDocument(v_Doc);
        }

        /// <summary>
        /// Selects the current element. The path starts at the root element and names one child
        /// per step; a step "[n]" is the n-th child element (1-based): "/a/b/", "/a/b/[2]".
        /// </summary>
        public string XPath
        {
            get { return m_XPath; }
            // Paths are always read from the root element, and each step is a name, a name with
            // "[n]", or "[n]". The IPWorks parser also takes paths relative to the current
            // element, "..", and "[last]". This setter does not resolve those: ".." and relative
            // paths end in ArgumentException, and "[last]" ends in FormatException.
            set
            {
                if (m_Doc == null) throw new InvalidOperationException("No document parsed.");

                string[] v_Steps = value.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                XmlElement v_Element = m_Doc.DocumentElement;
                if (v_Steps.Length == 0 || v_Element == null || v_Element.Name != v_Steps[0])
                {
                    throw new ArgumentException("XPath not found: " + value);
                }
                for (int i = 1; i < v_Steps.Length; i++)
                {
                    v_Element = FindChild(v_Element, v_Steps[i]);
                    if (v_Element == null) throw new ArgumentException("XPath not found: " + value);
                }
                m_Current = v_Element;
                m_XPath = value;
            }
        }

        public string XText
        {
            get { return Current.InnerText; }
        }

        public string XElement
        {
            get { return Current.Name; }
        }

        public int XChildren
        {
            get { return Current.SelectNodes("*").Count; }
        }

        public int AttrCount
        {
            get { return Current.Attributes.Count; }
        }

        /// <summary>Attribute names of the current element, indexed 1 to AttrCount.</summary>
        public AttrList AttrName { get; private set; }

        /// <summary>Attribute values of the current element, indexed 1 to AttrCount.</summary>
        public AttrList AttrValue { get; private set; }

        public class AttrList
        {
            private readonly Xmlp m_Owner;
            private readonly bool m_Names;

            internal AttrList(Xmlp p_Owner, bool p_Names)
            {
                m_Owner = p_Owner;
                m_Names = p_Names;
            }

            public string this[int p_Index]
            {
                get
                {
                    XmlAttribute v_Attr = m_Owner.Current.Attributes[p_Index - 1];
                    return m_Names ? v_Attr.Name : v_Attr.Value;
                }
            }
        }

        private XmlElement Current
        {
            get
            {
                if (m_Current == null) throw new InvalidOperationException("No element selected.");
                return m_Current;
            }
        }

        private void SetDocument(XmlDocument p_Doc)
        {
            m_Doc = p_Doc;
            m_Current = p_Doc.DocumentElement;
            m_XPath = m_Current == null ? String.Empty : "/" + m_Current.Name + "/";
        }

        private static XmlElement FindChild(XmlElement p_Parent, string p_Step)
        {
            string v_Name = p_Step;
            int v_Index = 1;
            int v_Bracket = p_Step.IndexOf('[');
            if (v_Bracket >= 0)
            {
                v_Name = p_Step.Substring(0, v_Bracket);
                v_Index = Convert.ToInt32(p_Step.Substring(v_Bracket + 1, p_Step.Length - v_Bracket - 2));
            }

            int v_Seen = 0;
            foreach (XmlNode v_Node in p_Parent.ChildNodes)
            {
                XmlElement v_Child = v_Node as XmlElement;
                if (v_Child == null) continue;
                if (v_Name.Length > 0 && v_Child.Name != v_Name) continue;
                v_Seen++;
                if (v_Seen == v_Index) return v_Child;
            }
            return null;
        }
    }
}
