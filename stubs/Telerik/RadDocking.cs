// Stand-in for the docking controls of the Telerik.WebControls suite (RadDockingManager,
// RadDockingZone, RadDockableObject): only the members this project's home page uses. The manager
// keeps a layout (which object shows in which zone, in which order, and which are closed) that
// SaveState/LoadState turn into a string and back. The control tree is never rearranged: each zone
// renders the objects the layout gives it. While DockEnabled is true every object shows a zone
// list and a "Closed" box in its title bar; the manager reads them on the next postback (no
// dragging, no floating).
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public class RadDockingManager : WebControl, IPostBackDataHandler
    {
        public string Skin
        {
            get { return (string)ViewState["Skin"] ?? string.Empty; }
            set { ViewState["Skin"] = value; }
        }

        public bool DockEnabled
        {
            get
            {
                object v_Value = ViewState["DockEnabled"];
                return v_Value != null && (bool)v_Value;
            }
            set { ViewState["DockEnabled"] = value; }
        }

        // The objects of the page in page order, found by position or ID.
        public RadDockableObjectCollection DockableObjects
        {
            get { return new RadDockableObjectCollection(FindAll(typeof(RadDockableObject))); }
        }

        public RadDockingZoneCollection DockingZones
        {
            get { return new RadDockingZoneCollection(FindAll(typeof(RadDockingZone))); }
        }

        // "object:zone:closed" entries separated by ';', in display order, e.g.
        // "RadDockableObjNews:RadDockingZone1:0;RadDockableObjTeams:RadDockingZone2:1".
        public string SaveState()
        {
            StringBuilder v_State = new StringBuilder();
            foreach (string[] v_Entry in Layout())
            {
                RadDockableObject v_Object = DockableObjects[v_Entry[0]];
                if (v_State.Length > 0)
                {
                    v_State.Append(';');
                }
                v_State.Append(v_Entry[0]).Append(':').Append(v_Entry[1]).Append(':').Append(v_Object.Closed ? '1' : '0');
            }
            return v_State.ToString();
        }

        // Applies a string made by SaveState. Throws FormatException for a string of another
        // shape; entries naming objects or zones the page no longer has are skipped.
        public void LoadState(string p_State)
        {
            ArrayList v_Layout = new ArrayList();
            RadDockableObjectCollection v_Objects = DockableObjects;
            RadDockingZoneCollection v_Zones = DockingZones;
            foreach (string v_Part in (p_State ?? string.Empty).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] v_Fields = v_Part.Split(':');
                if (v_Fields.Length != 3 || (v_Fields[2] != "0" && v_Fields[2] != "1"))
                {
                    throw new FormatException("Not a docking layout: " + p_State);
                }
                RadDockableObject v_Object = v_Objects[v_Fields[0]];
                if (v_Object == null || v_Zones[v_Fields[1]] == null)
                {
                    continue;
                }
                v_Object.Closed = v_Fields[2] == "1";
                v_Layout.Add(new string[] { v_Fields[0], v_Fields[1] });
            }
            StoreLayout(v_Layout);
        }

        internal ArrayList ObjectsIn(RadDockingZone p_Zone)
        {
            ArrayList v_Objects = new ArrayList();
            RadDockableObjectCollection v_All = DockableObjects;
            foreach (string[] v_Entry in Layout())
            {
                if (v_Entry[1] == p_Zone.ID)
                {
                    v_Objects.Add(v_All[v_Entry[0]]);
                }
            }
            return v_Objects;
        }

        internal RadDockingZone ZoneOf(RadDockableObject p_Object)
        {
            foreach (string[] v_Entry in Layout())
            {
                if (v_Entry[0] == p_Object.ID)
                {
                    return DockingZones[v_Entry[1]];
                }
            }
            return null;
        }

        // The stored layout, or the markup's placement; objects the stored one lacks are added in
        // the zone that holds them in the markup.
        private ArrayList Layout()
        {
            ArrayList v_Layout = new ArrayList();
            Hashtable v_Listed = new Hashtable();
            string v_Stored = (string)ViewState["Layout"];
            RadDockableObjectCollection v_Objects = DockableObjects;
            RadDockingZoneCollection v_Zones = DockingZones;
            if (!string.IsNullOrEmpty(v_Stored))
            {
                foreach (string v_Part in v_Stored.Split(';'))
                {
                    string[] v_Entry = v_Part.Split(':');
                    if (v_Objects[v_Entry[0]] != null && v_Zones[v_Entry[1]] != null)
                    {
                        v_Layout.Add(v_Entry);
                        v_Listed[v_Entry[0]] = true;
                    }
                }
            }
            foreach (RadDockableObject v_Object in v_Objects)
            {
                RadDockingZone v_Zone = v_Object.MarkupZone;
                if (!v_Listed.ContainsKey(v_Object.ID) && v_Zone != null)
                {
                    v_Layout.Add(new string[] { v_Object.ID, v_Zone.ID });
                }
            }
            return v_Layout;
        }

        private void StoreLayout(ArrayList p_Layout)
        {
            StringBuilder v_Stored = new StringBuilder();
            foreach (string[] v_Entry in p_Layout)
            {
                if (v_Stored.Length > 0)
                {
                    v_Stored.Append(';');
                }
                v_Stored.Append(v_Entry[0]).Append(':').Append(v_Entry[1]);
            }
            ViewState["Layout"] = v_Stored.ToString();
        }

        private ArrayList FindAll(Type p_Type)
        {
            ArrayList v_Found = new ArrayList();
            Collect(Page != null ? (Control)Page : NamingContainer, p_Type, v_Found);
            return v_Found;
        }

        private static void Collect(Control p_Control, Type p_Type, ArrayList p_Found)
        {
            if (p_Control == null || !p_Control.HasControls())
            {
                return;
            }
            foreach (Control v_Child in p_Control.Controls)
            {
                if (p_Type.IsInstanceOfType(v_Child))
                {
                    p_Found.Add(v_Child);
                }
                Collect(v_Child, p_Type, p_Found);
            }
        }

        internal string ZoneFieldName(RadDockableObject p_Object)
        {
            return UniqueID + "$z$" + p_Object.ID;
        }

        internal string ClosedFieldName(RadDockableObject p_Object)
        {
            return UniqueID + "$c$" + p_Object.ID;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (DockEnabled && Page != null)
            {
                Page.RegisterRequiresPostBack(this);
            }
        }

        // The zone lists and "Closed" boxes the objects showed in edit mode: an object given
        // another zone moves to the end of it.
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            ArrayList v_Layout = Layout();
            ArrayList v_Moved = new ArrayList();
            bool v_Seen = false;
            foreach (RadDockableObject v_Object in DockableObjects)
            {
                string v_Zone = postCollection[ZoneFieldName(v_Object)];
                if (v_Zone == null)
                {
                    continue;
                }
                v_Seen = true;
                v_Object.Closed = postCollection[ClosedFieldName(v_Object)] != null;
                foreach (string[] v_Entry in v_Layout)
                {
                    if (v_Entry[0] == v_Object.ID && v_Entry[1] != v_Zone && DockingZones[v_Zone] != null)
                    {
                        v_Moved.Add(new string[] { v_Object.ID, v_Zone });
                        v_Layout.Remove(v_Entry);
                        break;
                    }
                }
            }
            if (v_Seen)
            {
                v_Layout.AddRange(v_Moved);
                StoreLayout(v_Layout);
            }
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    [ParseChildren(false)]
    [PersistChildren(true)]
    public class RadDockingZone : WebControl
    {
        public RadDockingZone() : base(HtmlTextWriterTag.Div)
        {
        }

        internal RadDockingManager Manager
        {
            get
            {
                return Page == null ? null : RadDockableObject.FindManager(Page);
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RadDockingManager v_Manager = Manager;
            if (v_Manager == null)
            {
                base.RenderContents(writer);
                return;
            }
            foreach (RadDockableObject v_Object in v_Manager.ObjectsIn(this))
            {
                v_Object.RenderDocked(writer, v_Manager);
            }
        }
    }

    [ParseChildren(false)]
    [PersistChildren(true)]
    public class RadDockableObject : WebControl
    {
        private bool m_RenderingDocked;

        public RadDockableObject() : base(HtmlTextWriterTag.Div)
        {
        }

        // The title bar text.
        public string Text
        {
            get { return (string)ViewState["Text"] ?? string.Empty; }
            set { ViewState["Text"] = value; }
        }

        public bool Closed
        {
            get
            {
                object v_Value = ViewState["Closed"];
                return v_Value != null && (bool)v_Value;
            }
            set { ViewState["Closed"] = value; }
        }

        // Objects always stay in a zone here.
        public bool IsFloating
        {
            // The stub always returns false; Telerik's dockable objects can be dragged out of
            // their zones to float, and this property is then true.
            get { return false; }
        }

        // The zone the layout puts this object in.
        public RadDockingZone ParentDockingZone
        {
            get
            {
                RadDockingManager v_Manager = Page == null ? null : FindManager(Page);
                return v_Manager != null ? v_Manager.ZoneOf(this) : MarkupZone;
            }
        }

        internal RadDockingZone MarkupZone
        {
            get
            {
                Control v_Parent = Parent;
                while (v_Parent != null && !(v_Parent is RadDockingZone))
                {
                    v_Parent = v_Parent.Parent;
                }
                return (RadDockingZone)v_Parent;
            }
        }

        internal static RadDockingManager FindManager(Control p_Root)
        {
            foreach (Control v_Child in p_Root.Controls)
            {
                RadDockingManager v_Manager = v_Child as RadDockingManager;
                if (v_Manager == null && v_Child.HasControls())
                {
                    v_Manager = FindManager(v_Child);
                }
                if (v_Manager != null)
                {
                    return v_Manager;
                }
            }
            return null;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Drawn by the zone the layout names (see RenderDocked), not where the markup puts it.
            if (m_RenderingDocked || Page == null || FindManager(Page) == null)
            {
                base.Render(writer);
            }
        }

        internal void RenderDocked(HtmlTextWriter writer, RadDockingManager p_Manager)
        {
            if (!Visible || (Closed && !p_Manager.DockEnabled))
            {
                return;
            }
            m_RenderingDocked = true;
            try
            {
                RenderBeginTag(writer);
                if (Text.Length > 0 || p_Manager.DockEnabled)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "DockTitle");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.Write(Text);
                    if (p_Manager.DockEnabled)
                    {
                        RenderEditFields(writer, p_Manager);
                    }
                    writer.RenderEndTag();
                }
                if (!Closed)
                {
                    RenderContents(writer);
                }
                RenderEndTag(writer);
            }
            finally
            {
                m_RenderingDocked = false;
            }
        }

        private void RenderEditFields(HtmlTextWriter writer, RadDockingManager p_Manager)
        {
            RadDockingZone v_Current = p_Manager.ZoneOf(this);
            writer.Write(" ");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, p_Manager.ZoneFieldName(this));
            writer.AddAttribute(HtmlTextWriterAttribute.Title, "Zone");
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            int v_Number = 1;
            foreach (RadDockingZone v_Zone in p_Manager.DockingZones)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, v_Zone.ID);
                if (v_Zone == v_Current)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.Write("Zone " + v_Number);
                writer.RenderEndTag();
                v_Number++;
            }
            writer.RenderEndTag();
            writer.Write(" ");
            writer.RenderBeginTag(HtmlTextWriterTag.Label);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, p_Manager.ClosedFieldName(this));
            if (Closed)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.Write("Closed");
            writer.RenderEndTag();
        }
    }

    public class RadDockableObjectCollection : ReadOnlyCollectionBase
    {
        internal RadDockableObjectCollection(ArrayList p_Objects)
        {
            InnerList.AddRange(p_Objects);
        }

        public RadDockableObject this[int p_Index]
        {
            get { return (RadDockableObject)InnerList[p_Index]; }
        }

        // The object with this ID; null when there is none.
        public RadDockableObject this[string p_ID]
        {
            get
            {
                foreach (RadDockableObject v_Object in InnerList)
                {
                    if (v_Object.ID == p_ID)
                    {
                        return v_Object;
                    }
                }
                return null;
            }
        }
    }

    public class RadDockingZoneCollection : ReadOnlyCollectionBase
    {
        internal RadDockingZoneCollection(ArrayList p_Zones)
        {
            InnerList.AddRange(p_Zones);
        }

        public RadDockingZone this[int p_Index]
        {
            get { return (RadDockingZone)InnerList[p_Index]; }
        }

        public RadDockingZone this[string p_ID]
        {
            get
            {
                foreach (RadDockingZone v_Zone in InnerList)
                {
                    if (v_Zone.ID == p_ID)
                    {
                        return v_Zone;
                    }
                }
                return null;
            }
        }
    }
}
