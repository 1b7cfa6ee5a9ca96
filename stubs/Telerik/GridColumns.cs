// Stand-in for the columns of the Telerik.WebControls grid (RadGrid): only the members this
// project's pages, their generated classes and designers use. Each column fills System.Web
// TableCells: text, a HyperLink, a template or a LinkButton.
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public enum GridExpandColumnType
    {
        ImageButton,
        LinkButton
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public abstract class GridColumn
    {
        private TableItemStyle m_HeaderStyle = new TableItemStyle();
        private TableItemStyle m_ItemStyle = new TableItemStyle();

        protected GridColumn()
        {
            UniqueName = string.Empty;
            HeaderText = string.Empty;
            HeaderImageUrl = string.Empty;
            Visible = true;
            Display = true;
            AllowSorting = true;
            Groupable = true;
        }

        public string UniqueName { get; set; }
        public string HeaderText { get; set; }
        public string HeaderImageUrl { get; set; }
        public bool Visible { get; set; }
        // False keeps the cells in the page but hidden by style (Visible false leaves them out).
        public bool Display { get; set; }
        /// <summary>
        /// Stored but never read, like Groupable. In this stub, header cells hold only text or an
        /// image with no sort control, and rows are never grouped. In RadGrid, when the grid turns
        /// those features on, a sortable column's header posts a sort command and a groupable
        /// column can be grouped by.
        /// </summary>
        public bool AllowSorting { get; set; }
        public bool Groupable { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle HeaderStyle
        {
            get { return m_HeaderStyle; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle ItemStyle
        {
            get { return m_ItemStyle; }
        }

        internal virtual void InitializeHeaderCell(TableCell p_Cell)
        {
            if (HeaderImageUrl.Length > 0)
            {
                Image v_Image = new Image();
                v_Image.ImageUrl = HeaderImageUrl;
                v_Image.AlternateText = HeaderText;
                p_Cell.Controls.Add(v_Image);
            }
            else
            {
                p_Cell.Text = HeaderText.Length > 0 ? HeaderText : "&nbsp;";
            }
        }

        // Builds the cell content of a data row; runs for a new binding and for a row rebuilt
        // from view state, before the row joins the control tree.
        internal virtual void InitializeDataCell(TableCell p_Cell, GridDataItem p_Item)
        {
        }

        // Fills the cell from the row's data item; runs after the row joined the tree, so the
        // values are kept in view state.
        internal virtual void BindDataCell(TableCell p_Cell, GridDataItem p_Item)
        {
        }

        internal static object GetValue(object p_DataItem, string p_Field)
        {
            if (p_DataItem == null || string.IsNullOrEmpty(p_Field))
            {
                return null;
            }
            return DataBinder.GetPropertyValue(p_DataItem, p_Field);
        }

        internal static string ToText(object p_Value)
        {
            if (p_Value == null || p_Value == DBNull.Value)
            {
                return string.Empty;
            }
            return Convert.ToString(p_Value);
        }
    }

    public class GridBoundColumn : GridColumn
    {
        public GridBoundColumn()
        {
            DataField = string.Empty;
        }

        public string DataField { get; set; }

        [TypeConverter(typeof(DataTypeConverter))]
        public Type DataType { get; set; }

        internal override void BindDataCell(TableCell p_Cell, GridDataItem p_Item)
        {
            // The value goes out as it is (no HTML encoding): data sources of this project put
            // markup in some fields.
            string v_Text = ToText(GetValue(p_Item.DataItem, DataField));
            p_Cell.Text = v_Text.Length > 0 ? v_Text : "&nbsp;";
        }
    }

    public class GridHyperLinkColumn : GridColumn
    {
        public GridHyperLinkColumn()
        {
            DataNavigateUrlFields = new string[0];
            DataNavigateUrlFormatString = string.Empty;
            DataTextField = string.Empty;
            DataTextFormatString = string.Empty;
        }

        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataNavigateUrlFields { get; set; }
        public string DataNavigateUrlFormatString { get; set; }
        public string DataTextField { get; set; }
        public string DataTextFormatString { get; set; }

        internal override void InitializeDataCell(TableCell p_Cell, GridDataItem p_Item)
        {
            p_Cell.Controls.Add(new HyperLink());
        }

        internal override void BindDataCell(TableCell p_Cell, GridDataItem p_Item)
        {
            HyperLink v_Link = (HyperLink)p_Cell.Controls[0];
            object[] v_UrlValues = new object[DataNavigateUrlFields.Length];
            for (int i = 0; i < v_UrlValues.Length; i++)
            {
                v_UrlValues[i] = GetValue(p_Item.DataItem, DataNavigateUrlFields[i]);
            }
            if (v_UrlValues.Length > 0)
            {
                v_Link.NavigateUrl = DataNavigateUrlFormatString.Length > 0
                    ? string.Format(DataNavigateUrlFormatString, v_UrlValues)
                    : ToText(v_UrlValues[0]);
            }
            if (DataTextField.Length > 0)
            {
                object v_Text = GetValue(p_Item.DataItem, DataTextField);
                v_Link.Text = DataTextFormatString.Length > 0
                    ? string.Format(DataTextFormatString, v_Text)
                    : ToText(v_Text);
            }
        }
    }

    public class GridTemplateColumn : GridColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(GridItem))]
        public ITemplate ItemTemplate { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(GridItem))]
        public ITemplate HeaderTemplate { get; set; }

        internal override void InitializeHeaderCell(TableCell p_Cell)
        {
            if (HeaderTemplate != null)
            {
                HeaderTemplate.InstantiateIn(p_Cell);
            }
            else
            {
                base.InitializeHeaderCell(p_Cell);
            }
        }

        internal override void InitializeDataCell(TableCell p_Cell, GridDataItem p_Item)
        {
            if (ItemTemplate != null)
            {
                ItemTemplate.InstantiateIn(p_Cell);
            }
        }
    }

    // The expand/collapse cell of a table view that has detail tables: a LinkButton posting the
    // "ExpandCollapse" command of its row.
    public class GridExpandColumn : GridColumn
    {
        public GridExpandColumn()
        {
            UniqueName = "ExpandColumn";
        }

        /// <summary>
        /// Stored but never read. InitializeDataCell always adds a LinkButton that shows a text
        /// sign, whereas RadGrid renders the expand control as the button type named here.
        /// </summary>
        public GridExpandColumnType ButtonType { get; set; }

        internal override void InitializeHeaderCell(TableCell p_Cell)
        {
            p_Cell.Text = "&nbsp;";
        }

        internal override void InitializeDataCell(TableCell p_Cell, GridDataItem p_Item)
        {
            LinkButton v_Button = new LinkButton();
            v_Button.ID = "expand";
            v_Button.CausesValidation = false;
            v_Button.CommandName = GridTableView.ExpandCommand;
            v_Button.CommandArgument = p_Item.ItemIndex.ToString();
            v_Button.Text = GridTableView.ExpandText(p_Item.Expanded);
            v_Button.ToolTip = p_Item.Expanded ? "Collapse" : "Expand";
            p_Cell.Controls.Add(v_Button);
        }
    }

    public class GridRowIndicatorColumn : GridColumn
    {
        public GridRowIndicatorColumn()
        {
            UniqueName = "RowIndicator";
            Visible = false;
        }

        internal override void InitializeHeaderCell(TableCell p_Cell)
        {
            p_Cell.Text = "&nbsp;";
        }
    }

    // Lets markup name a column's DataType, e.g. DataType="System.Int32".
    public class DataTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string v_Name = value as string;
            if (v_Name != null)
            {
                return Type.GetType(v_Name.Trim(), true, true);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    public class GridColumnCollection : CollectionBase
    {
        public GridColumn this[int p_Index]
        {
            get { return (GridColumn)List[p_Index]; }
        }

        public void Add(GridColumn p_Column)
        {
            List.Add(p_Column);
        }
    }
}
