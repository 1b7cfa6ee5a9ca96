// Stand-in for the table view of the Telerik.WebControls grid (RadGrid.MasterTableView and its
// DetailTables): only the members this project uses. It renders as a <table> of GridItem rows
// (System.Web TableRows). The rows are rebuilt on a postback from what view state kept: the
// number of rows, the data key values, the expanded rows and each row's own cell state.
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public enum GridChildLoadMode
    {
        ServerBind,
        ServerOnDemand
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class GridTableView : WebControl, INamingContainer
    {
        internal const string ExpandCommand = "ExpandCollapse";
        internal const string PageCommand = "Page";

        private GridColumnCollection m_Columns = new GridColumnCollection();
        private GridTableViewCollection m_DetailTables = new GridTableViewCollection();
        private GridTableViewRelation m_ParentTableRelation = new GridTableViewRelation();
        private GridExpandColumn m_ExpandColumn = new GridExpandColumn();
        private GridRowIndicatorColumn m_RowIndicatorColumn = new GridRowIndicatorColumn();
        private TableItemStyle m_HeaderStyle = new TableItemStyle();
        private GridPagerStyle m_PagerStyle = new GridPagerStyle();
        private GridDataItemCollection m_Items = new GridDataItemCollection();
        private RadGrid m_Grid;

        public GridTableView() : base(HtmlTextWriterTag.Table)
        {
            DataKeyNames = new string[0];
            AllowSorting = true;
            HierarchyLoadMode = GridChildLoadMode.ServerOnDemand;
        }

        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; }

        /// <summary>
        /// Stored but never read. This view has no sorting, so rows keep the order of their data
        /// source. In RadGrid, a table view with sorting on re-sorts its rows when a header is
        /// clicked.
        /// </summary>
        public bool AllowSorting { get; set; }

        /// <summary>
        /// Never read. Detail tables are bound only when a row is expanded (ToggleExpanded), which
        /// matches ServerOnDemand. ServerBind, which in RadGrid binds the detail tables together
        /// with their master rows, has no effect in this stub.
        /// </summary>
        public GridChildLoadMode HierarchyLoadMode { get; set; }

        // Set by code (a DetailTableDataBind handler) before the view binds; not kept.
        [Browsable(false)]
        public object DataSource { get; set; }

        // The expanded master row a detail view belongs to (null for the master table view).
        [Browsable(false)]
        public GridDataItem ParentItem { get; private set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(GridItem))]
        public ITemplate NoRecordsTemplate { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns
        {
            get { return m_Columns; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableViewCollection DetailTables
        {
            get { return m_DetailTables; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableViewRelation ParentTableRelation
        {
            get { return m_ParentTableRelation; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridExpandColumn ExpandCollapseColumn
        {
            get { return m_ExpandColumn; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridRowIndicatorColumn RowIndicatorColumn
        {
            get { return m_RowIndicatorColumn; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle HeaderStyle
        {
            get { return m_HeaderStyle; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridPagerStyle PagerStyle
        {
            get { return m_PagerStyle; }
        }

        public RadGrid OwnerGrid
        {
            get
            {
                if (m_Grid == null)
                {
                    Control v_Parent = Parent;
                    while (v_Parent != null && !(v_Parent is RadGrid))
                    {
                        v_Parent = v_Parent.Parent;
                    }
                    m_Grid = (RadGrid)v_Parent;
                }
                return m_Grid;
            }
        }

        // The data rows this view shows (the current page for a paged master view).
        public GridDataItemCollection Items
        {
            get
            {
                EnsureChildControls();
                return m_Items;
            }
        }

        // One Hashtable per row in Items (same index): DataKeyNames field name -> value.
        public GridDataKeyArray DataKeyValues
        {
            get { return new GridDataKeyArray((ArrayList)ViewState["Keys"]); }
        }

        internal void SetOwner(RadGrid p_Grid)
        {
            m_Grid = p_Grid;
        }

        internal int PageCount
        {
            get
            {
                object v_Value = ViewState["PageCount"];
                return v_Value == null ? 0 : (int)v_Value;
            }
        }

        private ArrayList ExpandedIndexes
        {
            get
            {
                ArrayList v_List = (ArrayList)ViewState["Expanded"];
                if (v_List == null)
                {
                    v_List = new ArrayList();
                    ViewState["Expanded"] = v_List;
                }
                return v_List;
            }
        }

        private bool IsMaster
        {
            get { return OwnerGrid != null && OwnerGrid.MasterTableView == this; }
        }

        internal static string ExpandText(bool p_Expanded)
        {
            return p_Expanded ? "&ndash;" : "+";
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "2");
            base.AddAttributesToRender(writer);
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            // Rows built before the state arrived (none, as no count was known) are rebuilt from
            // the restored count when next needed.
            if (ViewState["ItemCount"] != null)
            {
                ChildControlsCreated = false;
            }
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            m_Items.Clear();
            object v_Count = ViewState["ItemCount"];
            if (v_Count != null)
            {
                BuildRows(null, (int)v_Count);
            }
        }

        // Binds the rows to p_DataSource: the master view pages it with the grid's paging
        // settings; a detail view keeps only the rows matching its ParentTableRelation.
        internal void BindData(object p_DataSource)
        {
            IEnumerable v_Data = GridDataHelper.Resolve(p_DataSource);
            RadGrid v_Grid = OwnerGrid;
            int v_PageCount = 1;
            if (IsMaster && v_Grid.AllowPaging)
            {
                PagedDataSource v_Paged = new PagedDataSource();
                v_Paged.DataSource = v_Data is ICollection ? v_Data : new ArrayList(GridDataHelper.ToList(v_Data));
                v_Paged.AllowPaging = true;
                v_Paged.AllowCustomPaging = v_Grid.AllowCustomPaging;
                v_Paged.VirtualCount = v_Grid.VirtualItemCount;
                v_Paged.PageSize = v_Grid.PageSize > 0 ? v_Grid.PageSize : 10;
                v_PageCount = Math.Max(1, v_Paged.PageCount);
                int v_Index = Math.Min(Math.Max(0, v_Grid.CurrentPageIndex), v_PageCount - 1);
                v_Grid.SetPageIndex(v_Index);
                v_Paged.CurrentPageIndex = v_Index;
                v_Data = v_Paged;
            }

            ArrayList v_Rows = new ArrayList();
            ArrayList v_Keys = new ArrayList();
            object[] v_Filter = ParentFilter();
            foreach (object v_Row in v_Data)
            {
                if (v_Filter != null && TypeDescriptor.GetProperties(v_Row).Find((string)v_Filter[0], true) == null)
                {
                    // The detail rows do not hold the relation's field: keep them all.
                    v_Filter = null;
                }
                if (v_Filter != null && !GridDataHelper.SameValue(GridColumn.GetValue(v_Row, (string)v_Filter[0]), v_Filter[1]))
                {
                    continue;
                }
                Hashtable v_RowKeys = new Hashtable();
                foreach (string v_Name in DataKeyNames)
                {
                    v_RowKeys[v_Name] = GridColumn.GetValue(v_Row, v_Name);
                }
                v_Rows.Add(v_Row);
                v_Keys.Add(v_RowKeys);
            }

            Controls.Clear();
            // The old rows' saved state must not reach the new rows.
            ClearChildViewState();
            m_Items.Clear();
            ViewState["Keys"] = v_Keys;
            ViewState["ItemCount"] = v_Rows.Count;
            ViewState["PageCount"] = v_PageCount;
            ViewState["Expanded"] = null;
            BuildRows(v_Rows, v_Rows.Count);
            ChildControlsCreated = true;
        }

        // {detail field, master key value} for a detail view whose relation names a key field of
        // its parent row that both sides hold; null when there is nothing to filter on.
        private object[] ParentFilter()
        {
            if (ParentItem == null || m_ParentTableRelation.Count == 0)
            {
                return null;
            }
            GridRelationFields v_Relation = m_ParentTableRelation[0];
            Hashtable v_ParentKeys = ParentItem.OwnerTableView.DataKeyValues[ParentItem.ItemIndex];
            if (v_ParentKeys == null || !v_ParentKeys.ContainsKey(v_Relation.MasterKeyField))
            {
                return null;
            }
            return new object[] { v_Relation.DetailKeyField, v_ParentKeys[v_Relation.MasterKeyField] };
        }

        // Adds header, data rows (with the nested rows of expanded ones), no-records row and
        // pager. p_Rows is null when the rows are rebuilt from view state.
        private void BuildRows(ArrayList p_Rows, int p_Count)
        {
            GridHeaderItem v_Header = new GridHeaderItem(this);
            v_Header.ID = "h";
            InitializeCells(v_Header, null);
            AddItem(v_Header, null, p_Rows != null);

            if (p_Count == 0)
            {
                GridNoRecordsItem v_Empty = new GridNoRecordsItem(this);
                v_Empty.ID = "nr";
                TableCell v_Cell = new TableCell();
                v_Cell.ColumnSpan = Math.Max(1, v_Header.Cells.Count);
                if (NoRecordsTemplate != null)
                {
                    NoRecordsTemplate.InstantiateIn(v_Cell);
                }
                else
                {
                    v_Cell.Text = "No records to display.";
                }
                v_Empty.Cells.Add(v_Cell);
                Controls.Add(v_Empty);
            }

            ArrayList v_Expanded = p_Rows == null ? ExpandedIndexes : new ArrayList();
            for (int i = 0; i < p_Count; i++)
            {
                bool v_IsExpanded = v_Expanded.Contains(i);
                GridDataItem v_Item = new GridDataItem(this, i, v_IsExpanded);
                v_Item.ID = "i" + i;
                RadGrid v_Grid = OwnerGrid;
                if (v_Grid != null)
                {
                    v_Item.MergeStyle(i % 2 == 1 ? v_Grid.AlternatingItemStyle : v_Grid.ItemStyle);
                }
                InitializeCells(v_Item, v_Item);
                m_Items.Add(v_Item);
                AddItem(v_Item, p_Rows == null ? null : p_Rows[i], p_Rows != null);
                if (v_IsExpanded)
                {
                    Controls.Add(CreateNestedItem(v_Item));
                }
            }

            if (IsMaster && OwnerGrid.AllowPaging && PageCount > 1)
            {
                Controls.Add(CreatePager(v_Header.Cells.Count));
            }
        }

        private void InitializeCells(GridItem p_Item, GridDataItem p_DataItem)
        {
            bool v_Header = p_DataItem == null;
            foreach (GridColumn v_Column in AllColumns())
            {
                TableCell v_Cell = v_Header ? new TableHeaderCell() : new TableCell();
                if (v_Header)
                {
                    v_Cell.ApplyStyle(v_Column.HeaderStyle);
                    v_Column.InitializeHeaderCell(v_Cell);
                }
                else
                {
                    v_Cell.ApplyStyle(v_Column.ItemStyle);
                    v_Column.InitializeDataCell(v_Cell, p_DataItem);
                }
                bool v_Shown = v_Column.Visible;
                if (v_Column == m_ExpandColumn)
                {
                    v_Shown = v_Shown && m_DetailTables.Count > 0;
                }
                v_Cell.Visible = v_Shown;
                if (!v_Column.Display)
                {
                    v_Cell.Style["display"] = "none";
                }
                p_Item.AddCell(v_Cell, v_Column.UniqueName);
            }
            if (v_Header)
            {
                p_Item.MergeStyle(m_HeaderStyle);
                if (OwnerGrid != null)
                {
                    p_Item.MergeStyle(OwnerGrid.HeaderStyle);
                }
            }
        }

        // ItemCreated, then the row joins the tree (its saved state returns here on a postback),
        // then on a binding: cell values, template data binding and ItemDataBound.
        private void AddItem(GridItem p_Item, object p_DataItem, bool p_Binding)
        {
            RadGrid v_Grid = OwnerGrid;
            if (v_Grid != null)
            {
                v_Grid.RaiseItemCreated(p_Item);
            }
            Controls.Add(p_Item);
            if (!p_Binding)
            {
                return;
            }
            GridDataItem v_Data = p_Item as GridDataItem;
            if (v_Data != null)
            {
                v_Data.DataItem = p_DataItem;
                int v_Index = 0;
                foreach (GridColumn v_Column in AllColumns())
                {
                    v_Column.BindDataCell(v_Data.Cells[v_Index], v_Data);
                    v_Index++;
                }
                v_Data.DataBind();
            }
            if (v_Grid != null)
            {
                v_Grid.RaiseItemDataBound(p_Item);
            }
        }

        // Expand column, row indicator column, then the declared columns: the order of the cells
        // of every row.
        private IEnumerable AllColumns()
        {
            ArrayList v_Columns = new ArrayList();
            v_Columns.Add(m_ExpandColumn);
            v_Columns.Add(m_RowIndicatorColumn);
            foreach (GridColumn v_Column in m_Columns)
            {
                v_Columns.Add(v_Column);
            }
            return v_Columns;
        }

        private GridPagerItem CreatePager(int p_ColumnCount)
        {
            RadGrid v_Grid = OwnerGrid;
            int v_Current = v_Grid.CurrentPageIndex;
            int v_Count = PageCount;
            GridPagerItem v_Pager = new GridPagerItem(this);
            v_Pager.ID = "p";
            TableCell v_Cell = new TableCell();
            v_Cell.ColumnSpan = Math.Max(1, p_ColumnCount);
            v_Cell.ApplyStyle(m_PagerStyle);
            GridPagerMode v_Mode = m_PagerStyle.Mode;
            bool v_NextPrev = v_Mode != GridPagerMode.NumericPages;
            bool v_Numeric = v_Mode != GridPagerMode.NextPrev;
            if (v_NextPrev)
            {
                v_Cell.Controls.Add(PagerLink("prev", "&lt;", v_Current - 1, v_Current > 0));
            }
            if (v_Numeric)
            {
                for (int i = 0; i < v_Count; i++)
                {
                    v_Cell.Controls.Add(PagerLink("n" + i, (i + 1).ToString(), i, i != v_Current));
                }
            }
            if (v_NextPrev)
            {
                v_Cell.Controls.Add(PagerLink("next", "&gt;", v_Current + 1, v_Current < v_Count - 1));
            }
            v_Cell.Controls.Add(new LiteralControl("&nbsp;Page " + (v_Current + 1) + " of " + v_Count));
            v_Pager.Cells.Add(v_Cell);
            return v_Pager;
        }

        private static LinkButton PagerLink(string p_ID, string p_Text, int p_PageIndex, bool p_Enabled)
        {
            LinkButton v_Link = new LinkButton();
            v_Link.ID = p_ID;
            v_Link.Text = p_Text;
            v_Link.CommandName = PageCommand;
            v_Link.CommandArgument = p_PageIndex.ToString();
            v_Link.CausesValidation = false;
            v_Link.Enabled = p_Enabled;
            v_Link.Style["margin-right"] = "4px";
            return v_Link;
        }

        private GridNestedViewItem CreateNestedItem(GridDataItem p_Parent)
        {
            GridNestedViewItem v_Nested = new GridNestedViewItem(this, p_Parent);
            v_Nested.ID = "n" + p_Parent.ItemIndex;
            TableCell v_Spacer = new TableCell();
            v_Spacer.Text = "&nbsp;";
            v_Nested.Cells.Add(v_Spacer);
            TableCell v_Cell = new TableCell();
            v_Cell.ColumnSpan = Math.Max(1, p_Parent.Cells.Count - 1);
            for (int i = 0; i < m_DetailTables.Count; i++)
            {
                v_Cell.Controls.Add(m_DetailTables[i].CreateDetailView(this, p_Parent, i));
            }
            v_Nested.Cells.Add(v_Cell);
            return v_Nested;
        }

        // A copy of this declared detail table for one expanded row: it shares the columns,
        // relation and templates and keeps its own rows and state.
        private GridTableView CreateDetailView(GridTableView p_ParentView, GridDataItem p_ParentItem, int p_Index)
        {
            GridTableView v_View = new GridTableView();
            v_View.ID = "d" + p_Index;
            v_View.m_Grid = p_ParentView.OwnerGrid;
            v_View.ParentItem = p_ParentItem;
            v_View.m_Columns = m_Columns;
            v_View.m_DetailTables = m_DetailTables;
            v_View.m_ParentTableRelation = m_ParentTableRelation;
            v_View.m_ExpandColumn = m_ExpandColumn;
            v_View.m_RowIndicatorColumn = m_RowIndicatorColumn;
            v_View.m_HeaderStyle = m_HeaderStyle;
            v_View.m_PagerStyle = m_PagerStyle;
            v_View.NoRecordsTemplate = NoRecordsTemplate;
            v_View.DataKeyNames = DataKeyNames;
            v_View.AllowSorting = AllowSorting;
            v_View.HierarchyLoadMode = HierarchyLoadMode;
            v_View.ControlStyle.CopyFrom(ControlStyle);
            return v_View;
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            CommandEventArgs v_Command = args as CommandEventArgs;
            if (v_Command == null)
            {
                return false;
            }
            if (v_Command.CommandName == PageCommand)
            {
                OwnerGrid.RaisePageIndexChanged(int.Parse((string)v_Command.CommandArgument));
                return true;
            }
            if (v_Command.CommandName == ExpandCommand)
            {
                ToggleExpanded(int.Parse((string)v_Command.CommandArgument));
                return true;
            }
            return false;
        }

        private void ToggleExpanded(int p_ItemIndex)
        {
            EnsureChildControls();
            if (p_ItemIndex < 0 || p_ItemIndex >= m_Items.Count)
            {
                return;
            }
            GridDataItem v_Item = m_Items[p_ItemIndex];
            int v_Position = Controls.IndexOf(v_Item);
            // Every row has its saved state by now; none of it may reach the rows added below.
            ClearChildViewState();
            ArrayList v_Expanded = ExpandedIndexes;
            if (v_Item.Expanded)
            {
                v_Expanded.Remove(p_ItemIndex);
                v_Item.Expanded = false;
                Controls.RemoveAt(v_Position + 1);
            }
            else
            {
                v_Expanded.Add(p_ItemIndex);
                v_Item.Expanded = true;
                GridNestedViewItem v_Nested = CreateNestedItem(v_Item);
                Controls.AddAt(v_Position + 1, v_Nested);
                foreach (Control v_Control in v_Nested.Cells[1].Controls)
                {
                    GridTableView v_Detail = (GridTableView)v_Control;
                    OwnerGrid.RaiseDetailTableDataBind(v_Detail);
                    v_Detail.BindData(v_Detail.DataSource);
                }
            }
            ViewState["Expanded"] = v_Expanded;
            LinkButton v_Button = v_Item.Cells[0].FindControl("expand") as LinkButton;
            if (v_Button != null)
            {
                v_Button.Text = ExpandText(v_Item.Expanded);
                v_Button.ToolTip = v_Item.Expanded ? "Collapse" : "Expand";
            }
        }
    }

    public class GridTableViewCollection : CollectionBase
    {
        public GridTableView this[int p_Index]
        {
            get { return (GridTableView)List[p_Index]; }
        }

        public void Add(GridTableView p_View)
        {
            List.Add(p_View);
        }
    }

    public class GridRelationFields
    {
        public GridRelationFields()
        {
            MasterKeyField = string.Empty;
            DetailKeyField = string.Empty;
        }

        public string MasterKeyField { get; set; }
        public string DetailKeyField { get; set; }
    }

    public class GridTableViewRelation : CollectionBase
    {
        public GridRelationFields this[int p_Index]
        {
            get { return (GridRelationFields)List[p_Index]; }
        }

        public void Add(GridRelationFields p_Fields)
        {
            List.Add(p_Fields);
        }
    }

    public class GridDataKeyArray
    {
        private ArrayList m_Keys;

        internal GridDataKeyArray(ArrayList p_Keys)
        {
            m_Keys = p_Keys ?? new ArrayList();
        }

        public Hashtable this[int p_Index]
        {
            get { return (Hashtable)m_Keys[p_Index]; }
        }

        public int Count
        {
            get { return m_Keys.Count; }
        }
    }
}
