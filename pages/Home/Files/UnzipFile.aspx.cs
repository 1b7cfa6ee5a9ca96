/*
 * On first load with a nonzero fID, unzips that file through FileUnzipBus, then redirects to
 * WaitingFile.aspx.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;

public partial class Home_Files_UnzipFile : BasePage {
    public int _FileInfoID = 0;
    protected void Page_Load(object sender, EventArgs e) {
        FileUnzipBus fzb = new FileUnzipBus();
        _FileInfoID = Qs.getInt32("fID");

        if (!IsPostBack) {
            if (_FileInfoID != 0) {
                fzb.UnzipLargeFile(_FileInfoID);
                // The fID query string is hashed before redirecting, and passing true ends this
                // response immediately.
                Response.Redirect("WaitingFile.aspx?" + tamperProof.HashQueryString("fID=" + _FileInfoID), true);
            }
        }
    }
}
