// Stand-in for the splitter of the Telerik.WebControls suite (RadSplitter, RadPane): only the
// members this project's event log page uses. The panes are System.Web Panels laid side by side in
// a one-row table of the splitter's size; resizing by dragging is not served.
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public enum RadSplitterResizeMode
    {
        AdjacentPane,
        Proportional,
        EndPane
    }

    public class RadPane : Panel
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
        }
    }

    public class RadSplitterItemsCollection : ICollection
    {
        private RadSplitter m_Owner;

        internal RadSplitterItemsCollection(RadSplitter p_Owner)
        {
            m_Owner = p_Owner;
        }

        public RadPane this[int p_Index]
        {
            get { return (RadPane)Panes()[p_Index]; }
        }

        public int Count
        {
            get { return Panes().Count; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public void Add(RadPane p_Pane)
        {
            m_Owner.Controls.Add(p_Pane);
        }

        public void CopyTo(Array array, int index)
        {
            Panes().CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return Panes().GetEnumerator();
        }

        private ArrayList Panes()
        {
            ArrayList v_Panes = new ArrayList();
            foreach (Control v_Control in m_Owner.Controls)
            {
                if (v_Control is RadPane)
                {
                    v_Panes.Add(v_Control);
                }
            }
            return v_Panes;
        }
    }

    [ParseChildren(true, "Items")]
    [PersistChildren(false)]
    public class RadSplitter : WebControl
    {
        private RadSplitterItemsCollection m_Items;

        public RadSplitter() : base(HtmlTextWriterTag.Table)
        {
            m_Items = new RadSplitterItemsCollection(this);
        }

        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public RadSplitterItemsCollection Items
        {
            get { return m_Items; }
        }

        // Accepted for the markup (the panes are not resized here).
        public RadSplitterResizeMode ResizeMode { get; set; }
        /// <summary>
        /// Skin is only stored here and nothing in this stub renders with it, while the library's
        /// splitter draws itself in the named skin.
        /// </summary>
        public string Skin { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (RadPane v_Pane in m_Items)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                v_Pane.RenderControl(writer);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
