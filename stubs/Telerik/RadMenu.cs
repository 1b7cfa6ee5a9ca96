// Stand-in for the menu of the Telerik.WebControls suite (RadMenu, RadMenuItem): only the members
// this project's pages and user controls use. Items render as System.Web HyperLinks in a row
// (horizontal flow) or one under the other (vertical flow) and are kept in view state.
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public enum ItemFlow
    {
        Horizontal,
        Vertical
    }

    public class ItemGroupSettings
    {
        public ItemFlow Flow { get; set; }
    }

    public class RadMenuItem
    {
        private ItemGroupSettings m_GroupSettings = new ItemGroupSettings();

        public RadMenuItem()
        {
            NavigateUrl = string.Empty;
            Text = string.Empty;
            ToolTip = string.Empty;
            AccessKey = string.Empty;
            Target = string.Empty;
            ImageUrl = string.Empty;
            CssClass = string.Empty;
            FocusedCssClass = string.Empty;
        }

        public string NavigateUrl { get; set; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
        public string AccessKey { get; set; }
        public string Target { get; set; }
        public string ImageUrl { get; set; }
        public string CssClass { get; set; }
        // Class while the pointer is over the item.
        public string FocusedCssClass { get; set; }
        public Unit Width { get; set; }

        // Flow of a child group; this stand-in has no child groups, so it is only kept.
        public ItemGroupSettings GroupSettings
        {
            get { return m_GroupSettings; }
        }

        public RadMenu Menu { get; internal set; }

        internal object SaveState()
        {
            return new object[] { NavigateUrl, Text, ToolTip, AccessKey, Target, ImageUrl, CssClass, FocusedCssClass,
                Width.ToString(System.Globalization.CultureInfo.InvariantCulture), (int)m_GroupSettings.Flow };
        }

        internal static RadMenuItem FromState(object p_State)
        {
            object[] v_State = (object[])p_State;
            RadMenuItem v_Item = new RadMenuItem();
            v_Item.NavigateUrl = (string)v_State[0];
            v_Item.Text = (string)v_State[1];
            v_Item.ToolTip = (string)v_State[2];
            v_Item.AccessKey = (string)v_State[3];
            v_Item.Target = (string)v_State[4];
            v_Item.ImageUrl = (string)v_State[5];
            v_Item.CssClass = (string)v_State[6];
            v_Item.FocusedCssClass = (string)v_State[7];
            v_Item.Width = Unit.Parse((string)v_State[8], System.Globalization.CultureInfo.InvariantCulture);
            v_Item.m_GroupSettings.Flow = (ItemFlow)(int)v_State[9];
            return v_Item;
        }
    }

    public class RadMenuItemCollection : ReadOnlyCollectionBase
    {
        private RadMenu m_Menu;
        // True while the items are the ones view state brought back: the first Add or Clear of
        // the request replaces them, so a page that builds its menu on every request does not
        // get every item twice, and one that builds it only on the first request keeps it.
        private bool m_FromState;

        internal RadMenuItemCollection(RadMenu p_Menu)
        {
            m_Menu = p_Menu;
        }

        public RadMenuItem this[int p_Index]
        {
            get { return (RadMenuItem)InnerList[p_Index]; }
        }

        public void Add(RadMenuItem p_Item)
        {
            DropRestored();
            p_Item.Menu = m_Menu;
            InnerList.Add(p_Item);
        }

        public void Clear()
        {
            DropRestored();
            InnerList.Clear();
        }

        private void DropRestored()
        {
            if (m_FromState)
            {
                m_FromState = false;
                InnerList.Clear();
            }
        }

        internal void Restore(object[] p_States)
        {
            InnerList.Clear();
            foreach (object v_State in p_States)
            {
                RadMenuItem v_Item = RadMenuItem.FromState(v_State);
                v_Item.Menu = m_Menu;
                InnerList.Add(v_Item);
            }
            m_FromState = true;
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadMenu : WebControl
    {
        private RadMenuItemCollection m_Items;
        private ItemGroupSettings m_DefaultGroupSettings = new ItemGroupSettings();

        public RadMenu() : base(HtmlTextWriterTag.Div)
        {
            m_Items = new RadMenuItemCollection(this);
        }

        public RadMenuItemCollection Items
        {
            get { return m_Items; }
        }

        public ItemGroupSettings DefaultGroupSettings
        {
            get { return m_DefaultGroupSettings; }
        }

        /// <summary>
        /// Skin is only kept in view state here and nothing in this stub renders with it, while the
        /// library's menu draws itself in the named skin.
        /// </summary>
        public string Skin
        {
            get { return (string)ViewState["Skin"] ?? string.Empty; }
            set { ViewState["Skin"] = value; }
        }

        // Accepted for the markup: items show at once.
        public int ExpandDelay { get; set; }

        public RadMenuItem[] GetAllItems()
        {
            RadMenuItem[] v_Items = new RadMenuItem[m_Items.Count];
            for (int i = 0; i < v_Items.Length; i++)
            {
                v_Items[i] = m_Items[i];
            }
            return v_Items;
        }

        // The first item whose link, made absolute against the current request, equals p_Url
        // (also made absolute), ignoring case; null when none does.
        public RadMenuItem FindItemByUrl(string p_Url)
        {
            string v_Url = AbsoluteUrl(p_Url);
            foreach (RadMenuItem v_Item in m_Items)
            {
                if (v_Item.NavigateUrl.Length > 0
                    && string.Equals(AbsoluteUrl(v_Item.NavigateUrl), v_Url, StringComparison.OrdinalIgnoreCase))
                {
                    return v_Item;
                }
            }
            return null;
        }

        private string AbsoluteUrl(string p_Url)
        {
            HttpContext v_Context = Context;
            if (p_Url == null || v_Context == null)
            {
                return p_Url;
            }
            try
            {
                return new Uri(v_Context.Request.Url, ResolveUrl(p_Url)).AbsoluteUri;
            }
            catch (UriFormatException)
            {
                return p_Url;
            }
        }

        protected override object SaveViewState()
        {
            object[] v_Items = new object[m_Items.Count];
            for (int i = 0; i < v_Items.Length; i++)
            {
                v_Items[i] = m_Items[i].SaveState();
            }
            return new object[] { base.SaveViewState(), v_Items, (int)m_DefaultGroupSettings.Flow };
        }

        protected override void LoadViewState(object savedState)
        {
            object[] v_State = savedState as object[];
            if (v_State == null || v_State.Length != 3)
            {
                base.LoadViewState(savedState);
                return;
            }
            base.LoadViewState(v_State[0]);
            m_Items.Restore((object[])v_State[1]);
            m_DefaultGroupSettings.Flow = (ItemFlow)(int)v_State[2];
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            bool v_Vertical = m_DefaultGroupSettings.Flow == ItemFlow.Vertical;
            foreach (RadMenuItem v_Item in m_Items)
            {
                HyperLink v_Link = new HyperLink();
                v_Link.Page = Page;
                v_Link.NavigateUrl = v_Item.NavigateUrl.Length > 0 ? ResolveClientUrl(v_Item.NavigateUrl) : string.Empty;
                v_Link.ToolTip = v_Item.ToolTip;
                v_Link.AccessKey = v_Item.AccessKey;
                v_Link.Target = v_Item.Target;
                v_Link.CssClass = v_Item.CssClass;
                if (!v_Item.Width.IsEmpty)
                {
                    v_Link.Width = v_Item.Width;
                }
                v_Link.Style["display"] = v_Vertical ? "block" : "inline-block";
                if (v_Item.FocusedCssClass.Length > 0)
                {
                    v_Link.Attributes["onmouseover"] = "this.className='" + v_Item.FocusedCssClass.Replace("'", "") + "'";
                    v_Link.Attributes["onmouseout"] = "this.className='" + v_Item.CssClass.Replace("'", "") + "'";
                }
                if (v_Item.ImageUrl.Length > 0)
                {
                    Image v_Image = new Image();
                    v_Image.ImageUrl = ResolveClientUrl(v_Item.ImageUrl);
                    v_Image.AlternateText = v_Item.Text;
                    v_Image.BorderWidth = Unit.Pixel(0);
                    v_Link.Controls.Add(v_Image);
                }
                v_Link.Controls.Add(new LiteralControl(v_Item.Text));
                v_Link.RenderControl(writer);
            }
        }
    }
}
