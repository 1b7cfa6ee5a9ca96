// Stand-in for the grid control of the Telerik.WebControls suite (RadGrid): only the members this
// project's pages, their generated classes and designers use. The grid holds one
// GridTableView (System.Web Table rows and cells); paging goes through System.Web's
// PagedDataSource and posts back through LinkButtons; detail tables open under a row on demand.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public enum GridPagerMode
    {
        NextPrevAndNumeric,
        NextPrev,
        NumericPages
    }

    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);
    public delegate void GridPageChangedEventHandler(object source, GridPageChangedEventArgs e);
    public delegate void GridDetailTableDataBindEventHandler(object sender, GridDetailTableDataBindEventArgs e);

    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem p_Item)
        {
            Item = p_Item;
        }

        public GridItem Item { get; private set; }
    }

    public class GridPageChangedEventArgs : EventArgs
    {
        public GridPageChangedEventArgs(int p_NewPageIndex)
        {
            NewPageIndex = p_NewPageIndex;
        }

        public int NewPageIndex { get; private set; }
    }

    public class GridDetailTableDataBindEventArgs : EventArgs
    {
        public GridDetailTableDataBindEventArgs(GridTableView p_View)
        {
            DetailTableView = p_View;
        }

        public GridTableView DetailTableView { get; private set; }
    }

    public class GridPagerStyle : TableItemStyle
    {
        public GridPagerMode Mode { get; set; }
    }

    public class GridSelecting
    {
        public bool AllowRowSelect { get; set; }
    }

    // Names of client functions the original control called; kept so the markup parses. This
    // stand-in has no client object model, so they are not called.
    public class GridClientEvents
    {
        public string OnGridCreated { get; set; }
        public string OnRowSelected { get; set; }
        public string OnRowMouseOver { get; set; }
        public string OnRowMouseOut { get; set; }
    }

    [ParseChildren(true)]
    public class GridClientSettings
    {
        private GridSelecting m_Selecting = new GridSelecting();
        private GridClientEvents m_ClientEvents = new GridClientEvents();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridSelecting Selecting
        {
            get { return m_Selecting; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridClientEvents ClientEvents
        {
            get { return m_ClientEvents; }
        }
    }

    public abstract class GridBaseDataList : WebControl, INamingContainer
    {
        protected GridBaseDataList() : base(HtmlTextWriterTag.Div)
        {
        }

        [Browsable(false)]
        public object DataSource { get; set; }

        public HorizontalAlign HorizontalAlign
        {
            get
            {
                object v_Value = ViewState["HorizontalAlign"];
                return v_Value == null ? HorizontalAlign.NotSet : (HorizontalAlign)v_Value;
            }
            set { ViewState["HorizontalAlign"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (HorizontalAlign != HorizontalAlign.NotSet)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Align, HorizontalAlign.ToString().ToLowerInvariant());
            }
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadGrid : GridBaseDataList, IPostBackEventHandler
    {
        internal const string SelectArgument = "Select$";

        private GridTableView m_MasterTableView;
        private GridClientSettings m_ClientSettings = new GridClientSettings();
        private GridPagerStyle m_PagerStyle = new GridPagerStyle();
        private TableItemStyle m_ItemStyle = new TableItemStyle();
        private TableItemStyle m_AlternatingItemStyle = new TableItemStyle();
        private TableItemStyle m_HeaderStyle = new TableItemStyle();
        // The source of the last DataBind of this request, kept to show another page when the
        // page index changes after the binding (a handler may bind first and set the index next).
        private object m_BoundSource;
        private bool m_Bound;
        private bool m_RebindPending;

        public event GridItemEventHandler ItemCreated;
        public event GridItemEventHandler ItemDataBound;
        public event GridPageChangedEventHandler PageIndexChanged;
        public event GridDetailTableDataBindEventHandler DetailTableDataBind;
        public event EventHandler SelectedIndexChanged;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView
        {
            get
            {
                if (m_MasterTableView == null)
                {
                    m_MasterTableView = new GridTableView();
                    m_MasterTableView.ID = "m";
                    m_MasterTableView.SetOwner(this);
                }
                return m_MasterTableView;
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridClientSettings ClientSettings
        {
            get { return m_ClientSettings; }
        }

        // Accepted for the markup; the pager follows MasterTableView.PagerStyle.
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridPagerStyle PagerStyle
        {
            get { return m_PagerStyle; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle ItemStyle
        {
            get { return m_ItemStyle; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle AlternatingItemStyle
        {
            get { return m_AlternatingItemStyle; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle HeaderStyle
        {
            get { return m_HeaderStyle; }
        }

        public bool AllowPaging
        {
            get { return GetBool("AllowPaging", false); }
            set { ViewState["AllowPaging"] = value; }
        }

        // With custom paging the data source holds only the current page and VirtualItemCount
        // the number of rows of all pages.
        public bool AllowCustomPaging
        {
            get { return GetBool("AllowCustomPaging", false); }
            set { ViewState["AllowCustomPaging"] = value; }
        }

        public int PageSize
        {
            get { return GetInt("PageSize", 10); }
            set { ViewState["PageSize"] = value; }
        }

        public int VirtualItemCount
        {
            get { return GetInt("VirtualItemCount", 0); }
            set { ViewState["VirtualItemCount"] = value; }
        }

        public int CurrentPageIndex
        {
            get { return GetInt("CurrentPageIndex", 0); }
            set
            {
                if (m_Bound && value != CurrentPageIndex)
                {
                    m_RebindPending = true;
                }
                ViewState["CurrentPageIndex"] = value;
            }
        }

        // Only declared columns are shown; generating columns from the data is not served.
        public bool AutoGenerateColumns { get; set; }

        public bool AllowMultiRowSelection
        {
            get { return GetBool("AllowMultiRowSelection", false); }
            set { ViewState["AllowMultiRowSelection"] = value; }
        }

        // Accepted for the markup; no effect here.
        public bool EnableAJAX { get; set; }

        /// <summary>
        /// Skin is only kept in view state here and nothing in this stub renders with it, while the
        /// library's grid draws itself in the named skin.
        /// </summary>
        public string Skin
        {
            get { return (string)ViewState["Skin"] ?? string.Empty; }
            set { ViewState["Skin"] = value; }
        }

        public string Title
        {
            get { return (string)ViewState["Title"] ?? string.Empty; }
            set { ViewState["Title"] = value; }
        }

        public GridDataItemCollection Items
        {
            get
            {
                EnsureChildControls();
                return MasterTableView.Items;
            }
        }

        public GridItemCollection SelectedItems
        {
            get
            {
                GridItemCollection v_Selected = new GridItemCollection();
                foreach (GridDataItem v_Item in Items)
                {
                    if (v_Item.Selected)
                    {
                        v_Selected.Add(v_Item);
                    }
                }
                return v_Selected;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            if (!Controls.Contains(MasterTableView))
            {
                Controls.Add(MasterTableView);
            }
        }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            EnsureChildControls();
            m_BoundSource = DataSource;
            m_Bound = true;
            m_RebindPending = false;
            MasterTableView.BindData(DataSource);
        }

        internal void SetPageIndex(int p_Index)
        {
            ViewState["CurrentPageIndex"] = p_Index;
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (m_RebindPending)
            {
                m_RebindPending = false;
                MasterTableView.BindData(m_BoundSource);
            }
            base.OnPreRender(e);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (Title.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Title, Title);
            }
        }

        // Width, class and skin of the grid reach the table it renders.
        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (MasterTableView.Width.IsEmpty)
            {
                MasterTableView.Width = Unit.Percentage(100);
            }
            base.RenderContents(writer);
        }

        // A row click of a grid with ClientSettings.Selecting.AllowRowSelect posts "Select$<row>".
        public void RaisePostBackEvent(string eventArgument)
        {
            // Only row selection is handled and any other argument is dropped, while the library's
            // grid also handles commands such as sorting and editing through its postbacks.
            if (eventArgument == null || !eventArgument.StartsWith(SelectArgument, StringComparison.Ordinal))
            {
                return;
            }
            int v_Index;
            if (!int.TryParse(eventArgument.Substring(SelectArgument.Length), out v_Index)
                || v_Index < 0 || v_Index >= Items.Count)
            {
                return;
            }
            if (!AllowMultiRowSelection)
            {
                foreach (GridDataItem v_Item in Items)
                {
                    v_Item.Selected = false;
                }
            }
            Items[v_Index].Selected = true;
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        internal void RaiseItemCreated(GridItem p_Item)
        {
            if (ItemCreated != null)
            {
                ItemCreated(this, new GridItemEventArgs(p_Item));
            }
        }

        internal void RaiseItemDataBound(GridItem p_Item)
        {
            if (ItemDataBound != null)
            {
                ItemDataBound(this, new GridItemEventArgs(p_Item));
            }
        }

        internal void RaisePageIndexChanged(int p_NewPageIndex)
        {
            if (PageIndexChanged != null)
            {
                PageIndexChanged(this, new GridPageChangedEventArgs(p_NewPageIndex));
            }
        }

        internal void RaiseDetailTableDataBind(GridTableView p_View)
        {
            if (DetailTableDataBind != null)
            {
                DetailTableDataBind(this, new GridDetailTableDataBindEventArgs(p_View));
            }
        }

        private bool GetBool(string p_Key, bool p_Default)
        {
            object v_Value = ViewState[p_Key];
            return v_Value == null ? p_Default : (bool)v_Value;
        }

        private int GetInt(string p_Key, int p_Default)
        {
            object v_Value = ViewState[p_Key];
            return v_Value == null ? p_Default : (int)v_Value;
        }
    }

    internal static class GridDataHelper
    {
        // A DataTable, DataView, DataSet (first table), IListSource or IEnumerable as rows;
        // null gives no rows.
        internal static IEnumerable Resolve(object p_Source)
        {
            if (p_Source == null)
            {
                return new object[0];
            }
            DataSet v_Set = p_Source as DataSet;
            if (v_Set != null)
            {
                return v_Set.Tables.Count > 0 ? (IEnumerable)v_Set.Tables[0].DefaultView : new object[0];
            }
            IListSource v_ListSource = p_Source as IListSource;
            if (v_ListSource != null)
            {
                return v_ListSource.GetList();
            }
            IEnumerable v_Enumerable = p_Source as IEnumerable;
            if (v_Enumerable != null)
            {
                return v_Enumerable;
            }
            throw new InvalidOperationException("Data source of type " + p_Source.GetType() + " is not a list.");
        }

        internal static ArrayList ToList(IEnumerable p_Data)
        {
            ArrayList v_List = new ArrayList();
            foreach (object v_Item in p_Data)
            {
                v_List.Add(v_Item);
            }
            return v_List;
        }

        internal static bool SameValue(object p_A, object p_B)
        {
            if (p_A == null || p_A == DBNull.Value || p_B == null || p_B == DBNull.Value)
            {
                return (p_A == null || p_A == DBNull.Value) && (p_B == null || p_B == DBNull.Value);
            }
            return Convert.ToString(p_A) == Convert.ToString(p_B);
        }
    }
}
