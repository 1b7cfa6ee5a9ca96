using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.WebControls;

public partial class Home_Projects_FilesAttachModify
{
    protected UserControl UcHeaderInclude1;
    protected UserControl UcHeader1;
    protected UserControl UcBreadCrumb1;
    protected UserControl UcFooter1;
    protected HtmlForm form1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected Literal lblMsgTitle;
    protected Panel Panel2;
    protected Literal lblMsgDesc;
    protected Panel Panel4;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected DropDownList cboTimeZone;
    protected Panel RadGridHdr1;
    protected RadGrid RadGridAttached;
    protected Button BtnRemove;
    protected Button BtnAdd;
    protected Panel Panel1;
    protected RadGrid RadGridAvailable;

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        Theme = "ThemeDefault";
        BuildControlTree();
    }

    private void BuildControlTree()
    {
        Controls.Add(new LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
        Controls.Add(BuildHead());
        Controls.Add(new LiteralControl("\r\n<body>\r\n<div class=\"mainPage\">\r\n    <div id=\"overDiv\" style=\"position:absolute; visibility:hidden; z-index:1000;\"></div>\r\n    "));
        Controls.Add(BuildForm());
        Controls.Add(new LiteralControl("\r\n</div>\r\n</body>\r\n</html>\r\n"));
    }

    private HtmlHead BuildHead()
    {
        HtmlHead head = new HtmlHead("head");

        HtmlTitle title = new HtmlTitle();
        title.Text = "Untitled Page";
        head.Controls.Add(title);

        UcHeaderInclude1 = LoadUserControl("~/App_UserControls/ucHeaderInclude.ascx", "UcHeaderInclude1");
        head.Controls.Add(UcHeaderInclude1);

        return head;
    }

    private HtmlForm BuildForm()
    {
        form1 = new HtmlForm();
        form1.ID = "form1";

        UcHeader1 = LoadUserControl("~/App_UserControls/ucHeader.ascx", "UcHeader1");
        form1.Controls.Add(UcHeader1);

        UcBreadCrumb1 = LoadUserControl("~/App_UserControls/ucBreadCrumb.ascx", "UcBreadCrumb1");
        form1.Controls.Add(UcBreadCrumb1);

        lblPageTitle = CreateLiteral("lblPageTitle");
        PnlTitle = CreatePanel("PnlTitle", "PnlPageTitle");
        PnlTitle.Controls.Add(lblPageTitle);
        form1.Controls.Add(PnlTitle);

        lblPageTitleDesc = CreateLiteral("lblPageTitleDesc");
        PnlDesc = CreatePanel("PnlDesc", "PnlPageTitleDesc");
        PnlDesc.Controls.Add(lblPageTitleDesc);
        form1.Controls.Add(PnlDesc);

        lblMsgTitle = CreateLiteral("lblMsgTitle");
        Panel2 = CreatePanel("Panel2", "PnlMsgTitle");
        Panel2.Controls.Add(lblMsgTitle);
        form1.Controls.Add(Panel2);

        lblMsgDesc = CreateLiteral("lblMsgDesc");
        Panel4 = CreatePanel("Panel4", "PnlMsgTitleDesc");
        Panel4.Controls.Add(lblMsgDesc);
        form1.Controls.Add(Panel4);

        lblMsg = new Label();
        lblMsg.ID = "lblMsg";
        lblMsg.Visible = false;
        lblMsg.CssClass = "Status";
        form1.Controls.Add(lblMsg);

        ValidationSummary1 = new ValidationSummary();
        ValidationSummary1.ID = "ValidationSummary1";
        form1.Controls.Add(ValidationSummary1);

        form1.Controls.Add(new LiteralControl("Time Zone: "));

        cboTimeZone = new DropDownList();
        cboTimeZone.ID = "cboTimeZone";
        cboTimeZone.CssClass = "Lst";
        cboTimeZone.AutoPostBack = true;
        cboTimeZone.SelectedIndexChanged += new EventHandler(cboTimeZone_OnSelectedIndexChanged);
        form1.Controls.Add(cboTimeZone);

        RadGridHdr1 = CreatePanel("RadGridHdr1", "GridTitle");
        RadGridHdr1.Width = Unit.Percentage(100);
        form1.Controls.Add(RadGridHdr1);

        RadGridAttached = BuildFileGrid("RadGridAttached");
        RadGridAttached.DetailTableDataBind += new GridDetailTableDataBindEventHandler(RadGridAttached_OnDetailTableDataBind);
        RadGridAttached.PageIndexChanged += new GridPageChangedEventHandler(RadGridAttached_OnPageIndexChanged);
        form1.Controls.Add(RadGridAttached);

        BtnRemove = CreateButton("BtnRemove", "Remove checked 'Attached Files' from 'Attached Files' list");
        BtnRemove.Click += new EventHandler(BtnRemove_OnClick);
        form1.Controls.Add(BtnRemove);

        BtnAdd = CreateButton("BtnAdd", "Add checked 'Available Files' to 'Attached Files' list");
        BtnAdd.Click += new EventHandler(BtnAdd_OnClick);
        form1.Controls.Add(BtnAdd);

        Panel1 = CreatePanel("Panel1", "GridTitle");
        Panel1.Width = Unit.Percentage(100);
        form1.Controls.Add(Panel1);

        RadGridAvailable = BuildFileGrid("RadGridAvailable");
        RadGridAvailable.DetailTableDataBind += new GridDetailTableDataBindEventHandler(RadGridAvailable_OnDetailTableDataBind);
        RadGridAvailable.PageIndexChanged += new GridPageChangedEventHandler(RadGridAvailable_OnPageIndexChanged);
        form1.Controls.Add(RadGridAvailable);

        UcFooter1 = LoadUserControl("~/App_UserControls/ucFooter.ascx", "UcFooter1");
        form1.Controls.Add(UcFooter1);

        return form1;
    }

    private UserControl LoadUserControl(string virtualPath, string id)
    {
        UserControl control = (UserControl)LoadControl(virtualPath);
        control.ID = id;
        return control;
    }

    private static Literal CreateLiteral(string id)
    {
        Literal literal = new Literal();
        literal.ID = id;
        return literal;
    }

    private static Panel CreatePanel(string id, string cssClass)
    {
        Panel panel = new Panel();
        panel.ID = id;
        panel.CssClass = cssClass;
        return panel;
    }

    private static Button CreateButton(string id, string text)
    {
        Button button = new Button();
        button.ID = id;
        button.Text = text;
        button.Attributes["style"] = "width:450px;";
        button.CssClass = "defaultbutton";
        return button;
    }

    private RadGrid BuildFileGrid(string id)
    {
        RadGrid grid = new RadGrid();
        grid.ID = id;
        grid.AllowPaging = true;
        grid.HorizontalAlign = HorizontalAlign.NotSet;
        grid.AutoGenerateColumns = false;
        grid.CssClass = "RadGrid";
        grid.Width = Unit.Pixel(760);
        grid.ClientSettings.Selecting.AllowRowSelect = false;

        GridTableView master = grid.MasterTableView;
        master.AllowSorting = false;
        master.Width = Unit.Pixel(760);
        master.DataKeyNames = new string[] { "MasterFileInfoID", "FileInfoID" };
        master.HeaderStyle.Height = Unit.Pixel(21);
        master.PagerStyle.Mode = GridPagerMode.NextPrevAndNumeric;

        master.ExpandCollapseColumn.ButtonType = GridExpandColumnType.ImageButton;
        master.ExpandCollapseColumn.UniqueName = "ExpandColumn";
        master.ExpandCollapseColumn.HeaderStyle.Width = Unit.Pixel(19);

        master.RowIndicatorColumn.UniqueName = "RowIndicator";
        master.RowIndicatorColumn.Visible = false;
        master.RowIndicatorColumn.HeaderStyle.Width = Unit.Pixel(20);

        AddFileColumns(master.Columns);
        master.DetailTables.Add(BuildVersionTable());

        return grid;
    }

    private GridTableView BuildVersionTable()
    {
        GridTableView detail = new GridTableView();
        detail.NoRecordsTemplate = new TextTemplate("*** No previous versions of this file found. ***");
        detail.DataKeyNames = new string[] { "MasterFileInfoID" };
        detail.Width = Unit.Percentage(100);
        detail.HeaderStyle.Height = Unit.Pixel(21);

        GridRelationFields relation = new GridRelationFields();
        relation.DetailKeyField = "MasterFileInfoID";
        relation.MasterKeyField = "MasterFileInfoID";
        detail.ParentTableRelation.Add(relation);

        detail.ExpandCollapseColumn.ButtonType = GridExpandColumnType.ImageButton;
        detail.ExpandCollapseColumn.UniqueName = "ExpandColumn";
        detail.ExpandCollapseColumn.Visible = true;
        detail.ExpandCollapseColumn.HeaderStyle.Width = Unit.Pixel(19);

        detail.RowIndicatorColumn.UniqueName = "RowIndicator";
        detail.RowIndicatorColumn.Visible = false;
        detail.RowIndicatorColumn.HeaderStyle.Width = Unit.Pixel(20);

        AddVersionColumns(detail.Columns);

        return detail;
    }

    private void AddFileColumns(GridColumnCollection columns)
    {
        GridTemplateColumn fileSet = new GridTemplateColumn();
        fileSet.ItemTemplate = new FileSetTemplate();
        fileSet.Groupable = false;
        fileSet.UniqueName = "FileSet";
        fileSet.HeaderStyle.Width = Unit.Pixel(20);
        fileSet.ItemStyle.CssClass = "ResizeItem";
        columns.Add(fileSet);

        GridBoundColumn version = CreateBoundColumn("FileVersion", "Ver", "FileVersion", false);
        SetStyle(version.HeaderStyle, HorizontalAlign.Center, 30);
        SetStyle(version.ItemStyle, HorizontalAlign.Center, 30);
        columns.Add(version);

        columns.Add(CreateViewColumn());

        GridBoundColumn folder = CreateBoundColumn("FolderName", "Folder", "FolderName", false);
        SetStyle(folder.ItemStyle, HorizontalAlign.Left, 110);
        SetStyle(folder.HeaderStyle, HorizontalAlign.Center, 0);
        columns.Add(folder);

        GridBoundColumn fileName = CreateBoundColumn("FileName", "File Name", "FileName", false);
        SetStyle(fileName.ItemStyle, HorizontalAlign.Left, 110);
        SetStyle(fileName.HeaderStyle, HorizontalAlign.Center, 0);
        columns.Add(fileName);

        GridBoundColumn fileSize = CreateBoundColumn("FileSize", "Size (MB)", "FileSize", false);
        SetStyle(fileSize.HeaderStyle, HorizontalAlign.Center, 0);
        SetStyle(fileSize.ItemStyle, HorizontalAlign.Right, 60);
        columns.Add(fileSize);

        GridBoundColumn description = CreateBoundColumn("FileDesc", null, "FileDescription", false);
        description.HeaderImageUrl = "~/App_Themes/ThemeDefault/Images/icon_info_i.gif";
        SetStyle(description.HeaderStyle, HorizontalAlign.Center, 30);
        SetStyle(description.ItemStyle, HorizontalAlign.Center, 30);
        columns.Add(description);

        GridBoundColumn createdBy = CreateBoundColumn("FileCreateWho", "Added By", "FileCreateWho", false);
        SetStyle(createdBy.HeaderStyle, HorizontalAlign.Center, 0);
        SetStyle(createdBy.ItemStyle, HorizontalAlign.Center, 60);
        columns.Add(createdBy);

        GridBoundColumn createdWhen = CreateBoundColumn("FileCreateWhen", "Date", "FileCreateWhen", false);
        SetStyle(createdWhen.ItemStyle, HorizontalAlign.Center, 50);
        SetStyle(createdWhen.HeaderStyle, HorizontalAlign.Center, 0);
        columns.Add(createdWhen);

        AddHiddenColumns(columns);
    }

    private void AddVersionColumns(GridColumnCollection columns)
    {
        GridBoundColumn version = CreateBoundColumn("FileVersion", "Ver", "FileVersion", true);
        SetStyle(version.HeaderStyle, HorizontalAlign.Center, 0);
        SetStyle(version.ItemStyle, HorizontalAlign.Right, 0);
        columns.Add(version);

        columns.Add(CreateViewColumn());

        GridBoundColumn fileName = CreateBoundColumn("FileName", "File Name", "FileName", true);
        SetStyle(fileName.ItemStyle, HorizontalAlign.Left, 0);
        SetStyle(fileName.HeaderStyle, HorizontalAlign.Center, 0);
        columns.Add(fileName);

        GridBoundColumn fileSize = CreateBoundColumn("FileSize", "Size (MB)", "FileSize", true);
        SetStyle(fileSize.HeaderStyle, HorizontalAlign.Center, 0);
        SetStyle(fileSize.ItemStyle, HorizontalAlign.Right, 0);
        columns.Add(fileSize);

        GridBoundColumn description = CreateBoundColumn("FileDesc", null, "FileDescription", false);
        description.HeaderImageUrl = "~/App_Themes/ThemeDefault/Images/icon_info.gif";
        SetStyle(description.ItemStyle, HorizontalAlign.Center, 0);
        SetStyle(description.HeaderStyle, HorizontalAlign.Center, 0);
        columns.Add(description);

        GridBoundColumn createdBy = CreateBoundColumn("FileCreateWho", "Added By", "FileCreateWho", false);
        SetStyle(createdBy.HeaderStyle, HorizontalAlign.Center, 0);
        SetStyle(createdBy.ItemStyle, HorizontalAlign.Left, 0);
        columns.Add(createdBy);

        GridBoundColumn createdWhen = CreateBoundColumn("FileCreateWhen", "Date", "FileCreateWhen", false);
        SetStyle(createdWhen.HeaderStyle, HorizontalAlign.Center, 0);
        SetStyle(createdWhen.ItemStyle, HorizontalAlign.Center, 0);
        columns.Add(createdWhen);

        AddHiddenColumns(columns);
    }

    private static void AddHiddenColumns(GridColumnCollection columns)
    {
        GridBoundColumn fileInfoID = CreateBoundColumn("FileInfoID", null, "FileInfoID", true);
        fileInfoID.Visible = false;
        fileInfoID.DataType = typeof(int);
        columns.Add(fileInfoID);

        GridBoundColumn masterFileInfoID = CreateBoundColumn("MasterFileInfoID", null, "MasterFileInfoID", true);
        masterFileInfoID.Visible = false;
        masterFileInfoID.DataType = typeof(int);
        columns.Add(masterFileInfoID);

        GridBoundColumn mimeType = CreateBoundColumn("FileMimeType", "Mime Type", "FileMimeType", true);
        mimeType.Visible = false;
        columns.Add(mimeType);
    }

    private static GridBoundColumn CreateBoundColumn(string dataField, string headerText, string uniqueName, bool allowSorting)
    {
        GridBoundColumn column = new GridBoundColumn();
        column.DataField = dataField;
        if (headerText != null)
        {
            column.HeaderText = headerText;
        }
        column.UniqueName = uniqueName;
        column.AllowSorting = allowSorting;
        return column;
    }

    private static GridHyperLinkColumn CreateViewColumn()
    {
        GridHyperLinkColumn column = new GridHyperLinkColumn();
        column.HeaderText = "View";
        column.UniqueName = "View";
        column.DataNavigateUrlFields = new string[] { "FileViewURL" };
        column.DataNavigateUrlFormatString = "{0}";
        column.DataTextField = "FileViewText";
        column.DataTextFormatString = "{0}";
        SetStyle(column.HeaderStyle, HorizontalAlign.Center, 30);
        SetStyle(column.ItemStyle, HorizontalAlign.Center, 30);
        return column;
    }

    private static void SetStyle(TableItemStyle style, HorizontalAlign align, int width)
    {
        style.HorizontalAlign = align;
        if (width > 0)
        {
            style.Width = Unit.Pixel(width);
        }
    }

    private class FileSetTemplate : ITemplate
    {
        public void InstantiateIn(Control container)
        {
            CheckBox chkFileSet = new CheckBox();
            chkFileSet.ID = "chkFileSet";
            container.Controls.Add(chkFileSet);
        }
    }

    private class TextTemplate : ITemplate
    {
        private readonly string text;

        public TextTemplate(string text)
        {
            this.text = text;
        }

        public void InstantiateIn(Control container)
        {
            container.Controls.Add(new LiteralControl(text));
        }
    }
}
