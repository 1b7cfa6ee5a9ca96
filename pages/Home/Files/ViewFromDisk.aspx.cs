/*
 * Streams a previously unzipped file from disk as a download, chosen by the fID query value.
 * FileUnzipBus supplies its name, extension and disk path, and any failed step ends the response
 * empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using JALMETO.TEAMLINK.BUS;

public partial class Home_Files_ViewFromDisk : BasePage
{
    
    public int _FileInfoID;        
    public byte[] _bytData;

    protected void Page_Load(object sender, EventArgs e)
    {
        FileUnzipBus _bus = new FileUnzipBus();
        try
        {
        _FileInfoID = JALMETO.TEAMLINK.BUS.Qs.getInt32("fID");

        if (_FileInfoID != 0)
        {
            // The out parameters fill the page fields declared below; a false result sends no
            // content.
            if (_bus.GetUnzipInfo(_FileInfoID, out _FileName, out _FileExt, out _FileMimeType, out _UnzippedFileNm))
            {
                if (File.Exists(_UnzippedFileNm))                
                {
                    FileInfo _file = new FileInfo(_UnzippedFileNm);

                    Response.Clear();
                    // The download name is stored name plus extension, e.g. "report" and ".pdf"
                    // give "report.pdf".
                    Response.AppendHeader("content-disposition", "attachment;filename=" + _FileName + _FileExt);
                    // Length is read from the file on disk, matching the bytes TransmitFile sends.
                    Response.AppendHeader("content-length", _file.Length.ToString());
                    Response.TransmitFile(_UnzippedFileNm);
                    // Response.End raises a thread abort, so control jumps to the finally block.
                    Response.End();


                    _file = null;
                }
                else
                {
                    Response.End();
                }
            }
            else
            {
                Response.End();
            }
        }
        else
        {
            Response.End();
        }

        }
        finally
        {
            // Runs even after Response.End, so the bus is disposed on every path.
            if (_bus != null)
            {
                _bus.Dispose();
                _bus = null;
            }
        }
         
        
    }

    public string _FileName = string.Empty;
    public string _FileExt = string.Empty;
    public string _FileMimeType = string.Empty;
    public string _UnzippedFileNm = string.Empty;


}
