// Stand-in for the upload controls of the Telerik.WebControls suite (RadUpload, UploadedFile,
// RadProgressManager, RadProgressArea): only the members this project's upload page uses. The
// files come through System.Web HtmlInputFile inputs (Request.Files); on a postback each one is
// checked against AllowedFileExtensions, AllowedMimeTypes and MaxFileSize and lands in
// UploadedFiles (saved into TargetPhysicalFolder or TargetFolder when one is set) or InvalidFiles.
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public enum ControlObjectsVisibility
    {
        None,
        All
    }

    public class UploadedFile
    {
        private HttpPostedFile m_File;

        internal UploadedFile(HttpPostedFile p_File)
        {
            m_File = p_File;
        }

        public int ContentLength
        {
            get { return m_File.ContentLength; }
        }

        public string ContentType
        {
            get { return m_File.ContentType; }
        }

        // The file name without the client's folder, e.g. "report.doc".
        public string GetName()
        {
            string v_Name = m_File.FileName ?? string.Empty;
            int v_Slash = Math.Max(v_Name.LastIndexOf('\\'), v_Name.LastIndexOf('/'));
            return v_Name.Substring(v_Slash + 1);
        }

        public string GetNameWithoutExtension()
        {
            return Path.GetFileNameWithoutExtension(GetName());
        }

        // The extension with its dot, e.g. ".doc"; empty when the name has none.
        public string GetExtension()
        {
            return Path.GetExtension(GetName());
        }

        internal void SaveInto(string p_Folder)
        {
            m_File.SaveAs(Path.Combine(p_Folder, GetName()));
        }
    }

    public class UploadedFileCollection : ReadOnlyCollectionBase
    {
        public UploadedFile this[int p_Index]
        {
            get { return (UploadedFile)InnerList[p_Index]; }
        }

        internal void Add(UploadedFile p_File)
        {
            InnerList.Add(p_File);
        }
    }

    public class RadUpload : WebControl, INamingContainer
    {
        private UploadedFileCollection m_UploadedFiles;
        private UploadedFileCollection m_InvalidFiles;

        public RadUpload() : base(HtmlTextWriterTag.Div)
        {
            AllowedFileExtensions = new string[0];
            AllowedMimeTypes = new string[0];
            TargetFolder = string.Empty;
            TargetPhysicalFolder = string.Empty;
        }

        // Extensions with or without the dot ("zip" or ".zip"), compared without case; empty
        // allows all.
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] AllowedFileExtensions { get; set; }

        [TypeConverter(typeof(StringArrayConverter))]
        public string[] AllowedMimeTypes { get; set; }

        // Largest file in bytes; 0 allows any size.
        public int MaxFileSize { get; set; }

        // Where valid files are saved on the postback: a physical folder, or an application
        // virtual folder ("~/..."); neither set leaves the saving to the page.
        public string TargetPhysicalFolder { get; set; }
        public string TargetFolder { get; set; }

        public int InitialFileInputsCount
        {
            get
            {
                object v_Value = ViewState["InitialFileInputsCount"];
                return v_Value == null ? 1 : (int)v_Value;
            }
            set { ViewState["InitialFileInputsCount"] = value; }
        }

        // The original's add/remove/clear buttons; this stand-in shows plain file inputs only.
        public ControlObjectsVisibility ControlObjectsVisibility { get; set; }

        public string Skin { get; set; }

        public UploadedFileCollection UploadedFiles
        {
            get
            {
                Collect();
                return m_UploadedFiles;
            }
        }

        public UploadedFileCollection InvalidFiles
        {
            get
            {
                Collect();
                return m_InvalidFiles;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            for (int i = 0; i < Math.Max(1, InitialFileInputsCount); i++)
            {
                HtmlInputFile v_Input = new HtmlInputFile();
                v_Input.ID = "file" + i;
                Controls.Add(v_Input);
                Controls.Add(new LiteralControl("<br />"));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The page's Load has set the limits by now; the files are checked and saved once.
            if (Page != null && Page.IsPostBack)
            {
                Collect();
            }
        }

        private void Collect()
        {
            if (m_UploadedFiles != null)
            {
                return;
            }
            m_UploadedFiles = new UploadedFileCollection();
            m_InvalidFiles = new UploadedFileCollection();
            EnsureChildControls();
            string v_Folder = TargetPhysicalFolder;
            if (v_Folder.Length == 0 && TargetFolder.Length > 0 && Context != null)
            {
                v_Folder = Context.Server.MapPath(TargetFolder);
            }
            foreach (Control v_Control in Controls)
            {
                HtmlInputFile v_Input = v_Control as HtmlInputFile;
                if (v_Input == null || v_Input.PostedFile == null || string.IsNullOrEmpty(v_Input.PostedFile.FileName))
                {
                    continue;
                }
                UploadedFile v_File = new UploadedFile(v_Input.PostedFile);
                if (IsValid(v_File))
                {
                    if (v_Folder.Length > 0)
                    {
                        v_File.SaveInto(v_Folder);
                    }
                    m_UploadedFiles.Add(v_File);
                }
                else
                {
                    m_InvalidFiles.Add(v_File);
                }
            }
        }

        private bool IsValid(UploadedFile p_File)
        {
            if (MaxFileSize > 0 && p_File.ContentLength > MaxFileSize)
            {
                return false;
            }
            if (AllowedFileExtensions.Length > 0)
            {
                string v_Extension = p_File.GetExtension().TrimStart('.');
                bool v_Found = false;
                foreach (string v_Allowed in AllowedFileExtensions)
                {
                    if (string.Equals(v_Allowed.Trim().TrimStart('.'), v_Extension, StringComparison.OrdinalIgnoreCase))
                    {
                        v_Found = true;
                    }
                }
                if (!v_Found)
                {
                    return false;
                }
            }
            if (AllowedMimeTypes.Length > 0)
            {
                bool v_Found = false;
                foreach (string v_Allowed in AllowedMimeTypes)
                {
                    if (string.Equals(v_Allowed.Trim(), p_File.ContentType, StringComparison.OrdinalIgnoreCase))
                    {
                        v_Found = true;
                    }
                }
                if (!v_Found)
                {
                    return false;
                }
            }
            return true;
        }
    }

    // Upload progress display of the original suite: a plain stand-in that shows nothing (the
    // upload itself needs no progress manager).
    public class RadProgressManager : WebControl
    {
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    public class RadProgressArea : WebControl
    {
        public string Skin { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
