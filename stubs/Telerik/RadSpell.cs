// Stand-in for the spell checker of the Telerik.WebControls suite (RadSpell): a plain stand-in
// with the members this project's pages set. It has no dictionary and renders nothing, so the
// pages work without spell checking.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public enum ButtonType
    {
        PushButton,
        TextButton,
        SkinnedButton,
        ImageButton,
        ToolbarButton
    }

    public class RadSpell : WebControl
    {
        public string ControlToCheck { get; set; }
        public ButtonType ButtonType { get; set; }
        public string Skin { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
