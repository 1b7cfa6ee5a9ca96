// Stand-in for the rich-text editor of the Telerik.WebControls suite (RadEditor): only the members
// this project's pages, generated classes and theme use. The content is edited as HTML source in
// a multi-line System.Web TextBox; Html is that source and Text the same content as plain text.
// Like the original, the editor posts its content encoded (a hidden field filled on submit, the
// text area itself is not posted), so pages keep ASP.NET request validation on.
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    [ParseChildren(true)]
    [PersistChildren(false)]
    [ValidationProperty("Html")]
    public class RadEditor : WebControl, INamingContainer, IPostBackDataHandler
    {
        private TextBox m_TextBox = new TextBox();

        public RadEditor() : base(HtmlTextWriterTag.Div)
        {
            m_TextBox.ID = "content";
            m_TextBox.TextMode = TextBoxMode.MultiLine;
            m_TextBox.Rows = 12;
        }

        public string Html
        {
            get { return m_TextBox.Text; }
            set { m_TextBox.Text = value ?? string.Empty; }
        }

        // The content without tags, entities decoded.
        public string Text
        {
            get
            {
                string v_Text = Regex.Replace(Html, "<br\\s*/?>|</p>|</div>", "\n", RegexOptions.IgnoreCase);
                v_Text = Regex.Replace(v_Text, "<[^>]*>", string.Empty);
                return HttpUtility.HtmlDecode(v_Text).Trim();
            }
        }

        public bool Editable
        {
            get { return !m_TextBox.ReadOnly; }
            set { m_TextBox.ReadOnly = !value; }
        }

        public bool HasPermission
        {
            get
            {
                object v_Value = ViewState["HasPermission"];
                return v_Value == null || (bool)v_Value;
            }
            set { ViewState["HasPermission"] = value; }
        }

        public string Skin
        {
            get { return (string)ViewState["Skin"] ?? string.Empty; }
            set { ViewState["Skin"] = value; }
        }

        // Toolbar, dialog and docking settings of the original editor: accepted (the theme sets
        // them), with no effect on a text area.
        public string ToolsFile { get; set; }
        public string ConfigFile { get; set; }
        public bool EnableDocking { get; set; }
        public bool ShowSubmitCancelButtons { get; set; }
        public bool RenderAsTextArea { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            if (!Controls.Contains(m_TextBox))
            {
                Controls.Add(m_TextBox);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
            {
                string v_Text = m_TextBox.ClientID;
                Page.ClientScript.RegisterOnSubmitStatement(typeof(RadEditor), ClientID,
                    "(function () { var t = document.getElementById('" + v_Text + "'); if (t) { document.getElementById('"
                    + ClientID + "_value').value = encodeURIComponent(t.value); t.name = ''; } })();");
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            m_TextBox.Width = Unit.Percentage(100);
            m_TextBox.Height = Height.IsEmpty ? Unit.Pixel(200) : Height;
            m_TextBox.ReadOnly = m_TextBox.ReadOnly || !HasPermission;
            // Without indentation: an indented writer would put tabs before the content inside
            // the text area, and they would come back with every post.
            int v_Indent = writer.Indent;
            writer.Indent = 0;
            base.RenderContents(writer);
            writer.Indent = v_Indent;
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_value");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Uri.EscapeDataString(Html));
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        // The hidden field holds the content as encodeURIComponent wrote it.
        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            string v_Value = postCollection[postDataKey];
            if (v_Value != null && Editable && HasPermission)
            {
                Html = Uri.UnescapeDataString(v_Value);
            }
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // The height goes to the text area; the wrapper takes only the width.
            Unit v_Height = Height;
            Height = Unit.Empty;
            base.AddAttributesToRender(writer);
            Height = v_Height;
        }
    }
}
