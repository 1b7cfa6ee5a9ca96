/*
 * Sends a stored file to the browser as a download, chosen by the integer "fID" query value.
 * Page_Load loads the bytes, name, extension and MIME type through FilesBus, then writes them with
 * attachment headers and ends the response. A zero fID, a failed lookup, or null or empty data
 * ends the response with nothing written.
 */
using System;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Home_Files_View : BasePage
{
    public int _FileInfoID;
    public string _FileName = string.Empty;
    public string _FileExt = string.Empty;
    public string _FileMimeType = string.Empty;

    public string _TempFullFile = string.Empty;
    public byte[] _bytData = null;

    protected void Page_Load(object sender, EventArgs e)
    {
        JALMETO.TEAMLINK.BUS.FilesBus busFiles = new JALMETO.TEAMLINK.BUS.FilesBus();
        try
        {
        // An fID of 0 counts as no file requested.
        if (JALMETO.TEAMLINK.BUS.Qs.getInt32("fID") != 0)
        {
            _FileInfoID = JALMETO.TEAMLINK.BUS.Qs.getInt32("fID");
            // GetFile fills the byte array and all three name and type fields through out
            // parameters.
            bool retFile = busFiles.GetFile(_FileInfoID, out _bytData, out _FileName, out _FileExt, out _FileMimeType);
              if (retFile == true)
              {
                  if (_bytData != null)
                  {
                      if (_bytData.Length > 0)
                      {
                          HttpResponse Response = HttpContext.Current.Response;
                          Response.Clear();
                          Response.ClearContent();
                          Response.ClearHeaders();
                          Response.Buffer = true;
                          // The download name joins name and extension, so "report" and ".pdf"
                          // give "report.pdf".
                          Response.AppendHeader("content-disposition", "attachment;filename=" + _FileName + _FileExt);
                          // The length header is the array's byte count.
                          Response.AppendHeader("content-length", _bytData.GetLength(0).ToString());
                          Response.ContentType = _FileMimeType;
                          Response.BinaryWrite(_bytData);
                          Response.End();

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
        else
        {
            Response.End();
        }

        }
        finally
        {
            // This finally block runs even when Response.End ends the request early, so busFiles
            // is still disposed.
            if (busFiles != null) { busFiles.Dispose(); busFiles = null; }
        }
    }



    
}
