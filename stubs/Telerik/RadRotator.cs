// Stand-in for the content rotator of the Telerik.WebControls suite (RadRotator): only the members
// this project's home page uses. A System.Web Repeater shows one ItemTemplate per data row, one
// under the other, in a box of the control's Height that scrolls.
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadRotator : WebControl, INamingContainer
    {
        private Repeater m_Repeater = new Repeater();

        public RadRotator() : base(HtmlTextWriterTag.Div)
        {
            m_Repeater.ID = "items";
        }

        [Browsable(false)]
        public object DataSource { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(RepeaterItem))]
        public ITemplate ItemTemplate { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            m_Repeater.ItemTemplate = ItemTemplate;
            if (!Controls.Contains(m_Repeater))
            {
                Controls.Add(m_Repeater);
            }
        }

        public override void DataBind()
        {
            EnsureChildControls();
            m_Repeater.ItemTemplate = ItemTemplate;
            m_Repeater.DataSource = DataSource;
            m_Repeater.DataBind();
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (!Height.IsEmpty)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
            }
        }
    }
}
