// Stand-in for the rows of the Telerik.WebControls grid (RadGrid): only the members this project
// uses. Every row is a System.Web TableRow and a naming container (templates bind to its
// DataItem); cells are found by the UniqueName of their column.
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public class GridItem : TableRow, INamingContainer, IDataItemContainer
    {
        private Hashtable m_CellsByName = new Hashtable(StringComparer.OrdinalIgnoreCase);

        internal GridItem(GridTableView p_Owner, int p_ItemIndex)
        {
            OwnerTableView = p_Owner;
            ItemIndex = p_ItemIndex;
        }

        public GridTableView OwnerTableView { get; private set; }

        // Position of a data row within the rows its table view shows (-1 for other rows); also
        // the index of its entry in OwnerTableView.DataKeyValues.
        public int ItemIndex { get; private set; }

        public object DataItem { get; set; }

        public bool Selected
        {
            get
            {
                object v_Value = ViewState["Selected"];
                return v_Value != null && (bool)v_Value;
            }
            set { ViewState["Selected"] = value; }
        }

        int IDataItemContainer.DataItemIndex
        {
            get { return ItemIndex; }
        }

        int IDataItemContainer.DisplayIndex
        {
            get { return ItemIndex; }
        }

        internal void AddCell(TableCell p_Cell, string p_UniqueName)
        {
            Cells.Add(p_Cell);
            if (!string.IsNullOrEmpty(p_UniqueName) && !m_CellsByName.ContainsKey(p_UniqueName))
            {
                m_CellsByName[p_UniqueName] = p_Cell;
            }
        }

        protected TableCell GetCell(string p_UniqueName)
        {
            TableCell v_Cell = (TableCell)m_CellsByName[p_UniqueName];
            if (v_Cell == null)
            {
                throw new ArgumentException("No column with UniqueName '" + p_UniqueName + "' in this table view.", "p_UniqueName");
            }
            return v_Cell;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Selection and the row-click postback are added at render time only, so they never
            // go into view state.
            string v_Css = CssClass;
            if (Selected)
            {
                CssClass = (v_Css + " SelectedRow").Trim();
            }
            GridDataItem v_Data = this as GridDataItem;
            RadGrid v_Grid = OwnerTableView.OwnerGrid;
            if (v_Data != null && v_Grid != null && Page != null
                && v_Grid.ClientSettings.Selecting.AllowRowSelect
                && OwnerTableView == v_Grid.MasterTableView)
            {
                Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(v_Grid, RadGrid.SelectArgument + ItemIndex);
                Style["cursor"] = "pointer";
            }
            base.Render(writer);
            CssClass = v_Css;
        }
    }

    public class GridHeaderItem : GridItem
    {
        internal GridHeaderItem(GridTableView p_Owner) : base(p_Owner, -1)
        {
        }

        public TableCell this[string p_UniqueName]
        {
            get { return GetCell(p_UniqueName); }
        }
    }

    public class GridEditableItem : GridItem
    {
        internal GridEditableItem(GridTableView p_Owner, int p_ItemIndex) : base(p_Owner, p_ItemIndex)
        {
        }

        public TableCell this[string p_UniqueName]
        {
            get { return GetCell(p_UniqueName); }
        }
    }

    public class GridDataItem : GridEditableItem
    {
        internal GridDataItem(GridTableView p_Owner, int p_ItemIndex, bool p_Expanded) : base(p_Owner, p_ItemIndex)
        {
            Expanded = p_Expanded;
        }

        // True while the row shows its detail tables.
        public bool Expanded { get; internal set; }
    }

    public class GridPagerItem : GridItem
    {
        internal GridPagerItem(GridTableView p_Owner) : base(p_Owner, -1)
        {
        }
    }

    public class GridNoRecordsItem : GridItem
    {
        internal GridNoRecordsItem(GridTableView p_Owner) : base(p_Owner, -1)
        {
        }
    }

    // The row under an expanded data row that holds its detail table views.
    public class GridNestedViewItem : GridItem
    {
        internal GridNestedViewItem(GridTableView p_Owner, GridDataItem p_Parent) : base(p_Owner, -1)
        {
            ParentItem = p_Parent;
        }

        public GridDataItem ParentItem { get; private set; }
    }

    public class GridDataItemCollection : ReadOnlyCollectionBase
    {
        public GridDataItem this[int p_Index]
        {
            get { return (GridDataItem)InnerList[p_Index]; }
        }

        internal void Add(GridDataItem p_Item)
        {
            InnerList.Add(p_Item);
        }

        internal void Clear()
        {
            InnerList.Clear();
        }
    }

    public class GridItemCollection : ReadOnlyCollectionBase
    {
        public GridItem this[int p_Index]
        {
            get { return (GridItem)InnerList[p_Index]; }
        }

        internal void Add(GridItem p_Item)
        {
            InnerList.Add(p_Item);
        }
    }
}
