/*
 * Polls the preparation status of the file named by the fID query value and switches between a
 * wait table and a download table. Page_Load creates the business object, reads the ID and timer
 * interval, then checks the status. Each AJAX request from the panel checks it again. Some states
 * move the record on, so repeated polls go from DownloadStarted to DownloadWait to
 * DownloadCompleted, which redirects to Default.aspx. Page_Unload disposes the business object.
 */
using System;

using System.Configuration;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Files_WaitingFile : BasePage
{
	
	/// <summary>
	/// When this is 0, GetStatus does nothing.
	/// </summary>
	protected int _FileInfoID ;
	
	protected FileWaitBus _fileWaitBus;
	
	protected bool _PageStatus;
	
	
	protected void Page_Load(object sender, EventArgs e)
	{
		

		base.PageInit();
		
		// All function in BUS layer
		//******************** Use only one business layer ******
		_fileWaitBus =new FileWaitBus();
		//*****************************************
		_FileInfoID =Qs.getInt32("fID");
		
		// Reset on every load, which undoes any interval GetStatus set on an earlier request.
		RadAjaxTimer1.Interval=ConvertNull.ToInt32(ConfigurationManager.AppSettings["refreshFileDelay"]);
		

		GetStatus(); 
	}
	
	protected void Page_Unload(object sender, EventArgs e)
	{
	
		//******************** Use Only One Business Layer ***************
		if (_fileWaitBus != null) 
		{	_fileWaitBus.Dispose();	_fileWaitBus =null;	}
		//*******************************

	}
	
	protected void RadAjaxPanel1_OnAjaxRequest(object sender, Telerik.WebControls.AjaxRequestEventArgs e)
	{
		GetStatus();

	}

	protected void GetStatus()
	{
		if (_FileInfoID !=0)
		{
			// set the RETURN button
			BtnReturn2.PostBackUrl =	"Default.aspx";
			
            BtnReturn2.PostBackUrl = "Default.aspx";

			// set the DOWNLOAD button
			// encode link
			BtnDownload.PostBackUrl	= "ViewFromDisk.aspx?" + tamperProof.HashQueryString("fID=" + _FileInfoID );

			BtnReturn.PostBackUrl = "Default.aspx";

			
			
			int _uzStat = _fileWaitBus.CheckUnzipStatus(_FileInfoID);
			switch (_uzStat)
			{
				// The file is not ready, so the wait table stays and polling goes on.
				case (int)DownloadsStatus.Started:	// File was not zipped
						tblDownload.Visible	= false;
						return;
				case (int)DownloadsStatus.Error:	// Zip Had errors
						Response.Write("An Error occurred. Please try again or contact an Administrator.");
						BtnReturn2.Visible	= true;
						// Moves the record to completed after the error text is written.
						_fileWaitBus.UpdateDownloadCompleteStatus(_FileInfoID);
						return;
				case (int)DownloadsStatus.UnzipCompleted:	// Unzip completed
						// The table's visibility from an earlier request decides the case. Once
						// shown, the next poll redirects to the download page; the first time, it
						// is only revealed and the interval becomes 1000.
						if (tblDownload.Visible)
						{
							BtnReturn2.Visible	= true;

							tblDownload.Visible	= true;									
							tblWait.Visible		= false;
							RadAjaxTimer1.Interval=ConvertNull.ToInt32(ConfigurationManager.AppSettings["refreshFileDelayDownload"]);
							Response.Redirect("ViewFromDisk.aspx?"+tamperProof.HashQueryString("fID=" + _FileInfoID));
						}
						else
						{
							BtnReturn2.Visible	= true;

							tblDownload.Visible	= true;									
							tblWait.Visible		= false;
							RadAjaxTimer1.Interval=1000;
						}
						return;
				case (int)DownloadsStatus.DownloadStarted:	// DOWNLOAD STATUS 
						tblDownload.Visible	= true;									
						tblWait.Visible		= false;
						RadAjaxTimer1.Interval=ConvertNull.ToInt32(ConfigurationManager.AppSettings["refreshFileDelayDownload"]);
						// The next poll sees DownloadWait and marks the record complete.
						_fileWaitBus.UpdateDownloadWaitStatus(_FileInfoID);
						return;	
				case (int)DownloadsStatus.DownloadWait:
						tblDownload.Visible	= true;									
						tblWait.Visible		= false;
						_fileWaitBus.UpdateDownloadCompleteStatus(_FileInfoID);
						return;			
				case (int)DownloadsStatus.DownloadCompleted:	// DELETE (expired) STATUS 
						tblDownload.Visible	= true;									
						tblWait.Visible		= false;
						// Passing true ends the response here, so the return is not reached.
						Response.Redirect("Default.aspx",true);
						return;	
				default:tblDownload.Visible	= false;
						break;
				
			}
		}
	}
	
	
	
	
}
