using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.WebControls;

public partial class Home_Projects_FilesAttached
{
    #region Layout Controls
    protected UserControl UcHeaderInclude1;
    protected UserControl UcHeader1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Panel PnlTitle;
    protected Literal lblPageTitle;
    protected Panel PnlDesc;
    protected Literal lblPageTitleDesc;
    protected Panel Panel1;
    protected Literal lblMsgTitle;
    protected Panel Panel4;
    protected Literal lblMsgDesc;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected Panel RadGridHdr1;
    protected RadGrid RadGridAttached;
    protected UserControl UcFooter1;
    protected HtmlForm form1;
    #endregion

    protected override void OnPreInit(EventArgs e)
    {
        Theme = "ThemeDefault";
        base.OnPreInit(e);
    }

    protected override void OnInit(EventArgs e)
    {
        BuildLayout();
        base.OnInit(e);
    }

    #region LAYOUT
    private void BuildLayout()
    {
        Controls.Add(new LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));

        // Head
        HtmlHead head = new HtmlHead("head");
        HtmlTitle title = new HtmlTitle();
        title.Text = "Untitled Page";
        head.Controls.Add(title);
        UcHeaderInclude1 = (UserControl)LoadControl("~/App_UserControls/ucHeaderInclude.ascx");
        UcHeaderInclude1.ID = "UcHeaderInclude1";
        head.Controls.Add(UcHeaderInclude1);
        Controls.Add(head);

        Controls.Add(new LiteralControl("\r\n<body>\r\n<div class=\"mainPage\">\r\n    <div id=\"overDiv\" style=\"position:absolute; visibility:hidden; z-index:1000;\"></div>\r\n    "));

        // Form
        form1 = new HtmlForm();
        form1.ID = "form1";

        UcHeader1 = (UserControl)LoadControl("~/App_UserControls/ucHeader.ascx");
        UcHeader1.ID = "UcHeader1";
        form1.Controls.Add(UcHeader1);

        UcBreadCrumb1 = (App_UserControls_ucBreadCrumb)LoadControl("~/App_UserControls/ucBreadCrumb.ascx");
        UcBreadCrumb1.ID = "UcBreadCrumb1";
        form1.Controls.Add(UcBreadCrumb1);

        lblPageTitle = new Literal();
        lblPageTitle.ID = "lblPageTitle";
        PnlTitle = CreatePanel("PnlTitle", "PnlPageTitle", lblPageTitle);
        form1.Controls.Add(PnlTitle);

        lblPageTitleDesc = new Literal();
        lblPageTitleDesc.ID = "lblPageTitleDesc";
        PnlDesc = CreatePanel("PnlDesc", "PnlPageTitleDesc", lblPageTitleDesc);
        form1.Controls.Add(PnlDesc);

        lblMsgTitle = new Literal();
        lblMsgTitle.ID = "lblMsgTitle";
        Panel1 = CreatePanel("Panel1", "PnlMsgTitle", lblMsgTitle);
        form1.Controls.Add(Panel1);

        lblMsgDesc = new Literal();
        lblMsgDesc.ID = "lblMsgDesc";
        Panel4 = CreatePanel("Panel4", "PnlMsgTitleDesc", lblMsgDesc);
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

        RadGridHdr1 = new Panel();
        RadGridHdr1.ID = "RadGridHdr1";
        RadGridHdr1.CssClass = "GridTitle";
        RadGridHdr1.Width = Unit.Percentage(100);
        form1.Controls.Add(RadGridHdr1);

        RadGridAttached = BuildAttachmentsGrid();
        form1.Controls.Add(RadGridAttached);

        UcFooter1 = (UserControl)LoadControl("~/App_UserControls/ucFooter.ascx");
        UcFooter1.ID = "UcFooter1";
        form1.Controls.Add(UcFooter1);

        Controls.Add(form1);

        Controls.Add(new LiteralControl("\r\n</div>\r\n</body>\r\n</html>\r\n"));
    }

    private static Panel CreatePanel(string id, string cssClass, Control content)
    {
        Panel panel = new Panel();
        panel.CssClass = cssClass;
        panel.ID = id;
        panel.Controls.Add(content);
        return panel;
    }

    private RadGrid BuildAttachmentsGrid()
    {
        RadGrid grid = new RadGrid();
        grid.ID = "RadGridAttached";
        grid.AllowPaging = true;
        grid.HorizontalAlign = HorizontalAlign.NotSet;
        grid.AutoGenerateColumns = false;
        grid.CssClass = "RadGrid";
        grid.Width = Unit.Pixel(760);
        grid.ClientSettings.Selecting.AllowRowSelect = false;

        // Master table: current version of each file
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

        GridBoundColumn version = CreateBoundColumn("FileVersion", "Ver", "FileVersion");
        version.AllowSorting = false;
        version.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        version.HeaderStyle.Width = Unit.Pixel(30);
        version.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        version.ItemStyle.Width = Unit.Pixel(30);
        master.Columns.Add(version);

        master.Columns.Add(CreateViewColumn());

        GridBoundColumn folder = CreateBoundColumn("FolderName", "Folder", "FolderName");
        folder.AllowSorting = false;
        folder.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
        folder.ItemStyle.Width = Unit.Pixel(110);
        folder.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        master.Columns.Add(folder);

        GridBoundColumn fileName = CreateBoundColumn("FileName", "File Name", "FileName");
        fileName.AllowSorting = false;
        fileName.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
        fileName.ItemStyle.Width = Unit.Pixel(110);
        fileName.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        master.Columns.Add(fileName);

        GridBoundColumn fileSize = CreateBoundColumn("FileSize", "Size (MB)", "FileSize");
        fileSize.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        fileSize.ItemStyle.HorizontalAlign = HorizontalAlign.Right;
        fileSize.AllowSorting = false;
        fileSize.ItemStyle.Width = Unit.Pixel(60);
        master.Columns.Add(fileSize);

        GridBoundColumn description = CreateBoundColumn("FileDesc", null, "FileDescription");
        description.AllowSorting = false;
        description.HeaderImageUrl = "~/App_Themes/ThemeDefault/Images/icon_info_i.gif";
        description.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        description.HeaderStyle.Width = Unit.Pixel(30);
        description.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        description.ItemStyle.Width = Unit.Pixel(30);
        master.Columns.Add(description);

        GridBoundColumn createdBy = CreateBoundColumn("FileCreateWho", "Added By", "FileCreateWho");
        createdBy.AllowSorting = false;
        createdBy.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        createdBy.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        createdBy.ItemStyle.Width = Unit.Pixel(60);
        master.Columns.Add(createdBy);

        GridBoundColumn createdWhen = CreateBoundColumn("FileCreateWhen", "Date", "FileCreateWhen");
        createdWhen.AllowSorting = false;
        createdWhen.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        createdWhen.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        createdWhen.ItemStyle.Width = Unit.Pixel(50);
        master.Columns.Add(createdWhen);

        AddHiddenColumns(master.Columns);

        // Detail table: previous versions of the file
        GridTableView detail = new GridTableView();
        detail.NoRecordsTemplate = new NoPreviousVersionsTemplate();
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

        GridBoundColumn detailVersion = CreateBoundColumn("FileVersion", "Ver", "FileVersion");
        detailVersion.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        detailVersion.ItemStyle.HorizontalAlign = HorizontalAlign.Right;
        detail.Columns.Add(detailVersion);

        detail.Columns.Add(CreateViewColumn());

        GridBoundColumn detailFileName = CreateBoundColumn("FileName", "File Name", "FileName");
        detailFileName.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
        detailFileName.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        detail.Columns.Add(detailFileName);

        GridBoundColumn detailFileSize = CreateBoundColumn("FileSize", "Size (MB)", "FileSize");
        detailFileSize.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        detailFileSize.ItemStyle.HorizontalAlign = HorizontalAlign.Right;
        detail.Columns.Add(detailFileSize);

        GridBoundColumn detailDescription = CreateBoundColumn("FileDesc", null, "FileDescription");
        detailDescription.AllowSorting = false;
        detailDescription.HeaderImageUrl = "~/App_Themes/ThemeDefault/Images/icon_info.gif";
        detailDescription.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        detailDescription.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        detail.Columns.Add(detailDescription);

        GridBoundColumn detailCreatedBy = CreateBoundColumn("FileCreateWho", "Added By", "FileCreateWho");
        detailCreatedBy.AllowSorting = false;
        detailCreatedBy.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        detailCreatedBy.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
        detail.Columns.Add(detailCreatedBy);

        GridBoundColumn detailCreatedWhen = CreateBoundColumn("FileCreateWhen", "Date", "FileCreateWhen");
        detailCreatedWhen.AllowSorting = false;
        detailCreatedWhen.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        detailCreatedWhen.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        detail.Columns.Add(detailCreatedWhen);

        AddHiddenColumns(detail.Columns);

        master.DetailTables.Add(detail);

        grid.DetailTableDataBind += new GridDetailTableDataBindEventHandler(RadGridAttached_OnDetailTableDataBind);
        grid.PageIndexChanged += new GridPageChangedEventHandler(RadGridAttached_OnPageIndexChanged);
        return grid;
    }

    private static GridBoundColumn CreateBoundColumn(string dataField, string headerText, string uniqueName)
    {
        GridBoundColumn column = new GridBoundColumn();
        column.DataField = dataField;
        if (headerText != null)
        {
            column.HeaderText = headerText;
        }
        column.UniqueName = uniqueName;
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
        column.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        column.HeaderStyle.Width = Unit.Pixel(30);
        column.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        column.ItemStyle.Width = Unit.Pixel(30);
        return column;
    }

    private static void AddHiddenColumns(GridColumnCollection columns)
    {
        GridBoundColumn fileInfoId = CreateBoundColumn("FileInfoID", null, "FileInfoID");
        fileInfoId.Visible = false;
        fileInfoId.DataType = typeof(int);
        columns.Add(fileInfoId);

        GridBoundColumn masterFileInfoId = CreateBoundColumn("MasterFileInfoID", null, "MasterFileInfoID");
        masterFileInfoId.Visible = false;
        masterFileInfoId.DataType = typeof(int);
        columns.Add(masterFileInfoId);

        GridBoundColumn mimeType = CreateBoundColumn("FileMimeType", "Mime Type", "FileMimeType");
        mimeType.Visible = false;
        columns.Add(mimeType);
    }

    private sealed class NoPreviousVersionsTemplate : ITemplate
    {
        public void InstantiateIn(Control container)
        {
            container.Controls.Add(new LiteralControl("\r\n                                        *** No previous versions of this file found. ***\r\n                                    "));
        }
    }
    #endregion
}
