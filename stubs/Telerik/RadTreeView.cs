// Stand-in for the tree view of the Telerik.WebControls suite (RadTreeView, RadTreeNode): only the
// members this project's pages, generated classes and theme use. The nodes are kept in view state
// and drawn by a System.Web TreeView; with AutoPostBack a click on a node without NavigateUrl posts
// back here, selects it and raises NodeClick.
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public class RadTreeNodeEventArgs : EventArgs
    {
        public RadTreeNodeEventArgs(RadTreeNode p_Node)
        {
            NodeClicked = p_Node;
        }

        public RadTreeNode NodeClicked { get; private set; }
    }

    public class RadTreeNode
    {
        private RadTreeNodeCollection m_Nodes;

        public RadTreeNode()
        {
            Text = string.Empty;
            Value = string.Empty;
            ImageUrl = string.Empty;
            ImageExpandedUrl = string.Empty;
            NavigateUrl = string.Empty;
            m_Nodes = new RadTreeNodeCollection(this);
        }

        public string Text { get; set; }
        public string Value { get; set; }
        // Image names without a path are taken from the tree's ImagesBaseDir.
        public string ImageUrl { get; set; }
        public string ImageExpandedUrl { get; set; }
        public string NavigateUrl { get; set; }
        public bool Expanded { get; set; }
        public bool Selected { get; set; }

        public RadTreeNodeCollection Nodes
        {
            get { return m_Nodes; }
        }

        public RadTreeNode Parent { get; internal set; }

        internal object SaveState()
        {
            object[] v_Children = new object[m_Nodes.Count];
            for (int i = 0; i < v_Children.Length; i++)
            {
                v_Children[i] = m_Nodes[i].SaveState();
            }
            return new object[] { Text, Value, ImageUrl, ImageExpandedUrl, NavigateUrl, Expanded, Selected, v_Children };
        }

        internal static RadTreeNode FromState(object p_State)
        {
            object[] v_State = (object[])p_State;
            RadTreeNode v_Node = new RadTreeNode();
            v_Node.Text = (string)v_State[0];
            v_Node.Value = (string)v_State[1];
            v_Node.ImageUrl = (string)v_State[2];
            v_Node.ImageExpandedUrl = (string)v_State[3];
            v_Node.NavigateUrl = (string)v_State[4];
            v_Node.Expanded = (bool)v_State[5];
            v_Node.Selected = (bool)v_State[6];
            foreach (object v_Child in (object[])v_State[7])
            {
                v_Node.Nodes.Add(FromState(v_Child));
            }
            return v_Node;
        }
    }

    public class RadTreeNodeCollection : ReadOnlyCollectionBase
    {
        private RadTreeNode m_Owner;

        internal RadTreeNodeCollection(RadTreeNode p_Owner)
        {
            m_Owner = p_Owner;
        }

        public RadTreeNode this[int p_Index]
        {
            get { return (RadTreeNode)InnerList[p_Index]; }
        }

        public void Add(RadTreeNode p_Node)
        {
            p_Node.Parent = m_Owner;
            InnerList.Add(p_Node);
        }

        public void Clear()
        {
            InnerList.Clear();
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadTreeView : WebControl, INamingContainer, IPostBackEventHandler
    {
        public delegate void RadTreeViewEventHandler(object o, RadTreeNodeEventArgs e);

        private RadTreeNodeCollection m_Nodes = new RadTreeNodeCollection(null);
        private TreeView m_TreeView = new TreeView();

        public event RadTreeViewEventHandler NodeClick;

        public RadTreeView() : base(HtmlTextWriterTag.Div)
        {
            m_TreeView.ID = "tree";
            m_TreeView.EnableViewState = false;
            m_TreeView.SelectedNodeStyle.Font.Bold = true;
        }

        public RadTreeNodeCollection Nodes
        {
            get { return m_Nodes; }
        }

        // The first selected node, depth first; null when none is.
        public RadTreeNode SelectedNode
        {
            get { return FindSelected(m_Nodes); }
        }

        public bool AutoPostBack
        {
            get
            {
                object v_Value = ViewState["AutoPostBack"];
                return v_Value != null && (bool)v_Value;
            }
            set { ViewState["AutoPostBack"] = value; }
        }

        public string ImagesBaseDir
        {
            get { return (string)ViewState["ImagesBaseDir"] ?? string.Empty; }
            set { ViewState["ImagesBaseDir"] = value; }
        }

        /// <summary>
        /// Skin is only kept in view state here and nothing in this stub renders with it, while the
        /// library's tree view draws itself in the named skin.
        /// </summary>
        public string Skin
        {
            get { return (string)ViewState["Skin"] ?? string.Empty; }
            set { ViewState["Skin"] = value; }
        }

        private static RadTreeNode FindSelected(RadTreeNodeCollection p_Nodes)
        {
            foreach (RadTreeNode v_Node in p_Nodes)
            {
                if (v_Node.Selected)
                {
                    return v_Node;
                }
                RadTreeNode v_Found = FindSelected(v_Node.Nodes);
                if (v_Found != null)
                {
                    return v_Found;
                }
            }
            return null;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            if (!Controls.Contains(m_TreeView))
            {
                Controls.Add(m_TreeView);
            }
        }

        protected override object SaveViewState()
        {
            object[] v_Nodes = new object[m_Nodes.Count];
            for (int i = 0; i < v_Nodes.Length; i++)
            {
                v_Nodes[i] = m_Nodes[i].SaveState();
            }
            return new Pair(base.SaveViewState(), v_Nodes);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair v_State = savedState as Pair;
            if (v_State == null)
            {
                base.LoadViewState(savedState);
                return;
            }
            base.LoadViewState(v_State.First);
            m_Nodes.Clear();
            foreach (object v_Node in (object[])v_State.Second)
            {
                m_Nodes.Add(RadTreeNode.FromState(v_Node));
            }
        }

        // The argument is the node's position path, e.g. "0_2_1".
        public void RaisePostBackEvent(string eventArgument)
        {
            RadTreeNode v_Node = null;
            RadTreeNodeCollection v_Level = m_Nodes;
            foreach (string v_Part in (eventArgument ?? string.Empty).Split('_'))
            {
                int v_Index;
                if (!int.TryParse(v_Part, out v_Index) || v_Index < 0 || v_Index >= v_Level.Count)
                {
                    return;
                }
                v_Node = v_Level[v_Index];
                v_Level = v_Node.Nodes;
            }
            if (v_Node == null)
            {
                return;
            }
            Unselect(m_Nodes);
            v_Node.Selected = true;
            if (NodeClick != null)
            {
                NodeClick(this, new RadTreeNodeEventArgs(v_Node));
            }
        }

        private static void Unselect(RadTreeNodeCollection p_Nodes)
        {
            foreach (RadTreeNode v_Node in p_Nodes)
            {
                v_Node.Selected = false;
                Unselect(v_Node.Nodes);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            // The System.Web tree is rebuilt from the nodes on every request (it keeps no state).
            m_TreeView.Nodes.Clear();
            for (int i = 0; i < m_Nodes.Count; i++)
            {
                m_TreeView.Nodes.Add(ToTreeNode(m_Nodes[i], i.ToString()));
            }
            base.OnPreRender(e);
        }

        private TreeNode ToTreeNode(RadTreeNode p_Node, string p_Path)
        {
            TreeNode v_TreeNode = new TreeNode(p_Node.Text, p_Node.Value);
            string v_Image = p_Node.Expanded && p_Node.ImageExpandedUrl.Length > 0 ? p_Node.ImageExpandedUrl : p_Node.ImageUrl;
            if (v_Image.Length > 0)
            {
                v_TreeNode.ImageUrl = ResolveClientUrl(v_Image.IndexOf('/') < 0 ? ImagesBaseDir + v_Image : v_Image);
            }
            if (p_Node.NavigateUrl.Length > 0)
            {
                v_TreeNode.NavigateUrl = p_Node.NavigateUrl;
            }
            else if (AutoPostBack && Page != null)
            {
                v_TreeNode.NavigateUrl = "javascript:" + Page.ClientScript.GetPostBackEventReference(this, p_Path);
            }
            else
            {
                v_TreeNode.SelectAction = TreeNodeSelectAction.None;
            }
            v_TreeNode.Expanded = p_Node.Expanded;
            for (int i = 0; i < p_Node.Nodes.Count; i++)
            {
                v_TreeNode.ChildNodes.Add(ToTreeNode(p_Node.Nodes[i], p_Path + "_" + i));
            }
            return v_TreeNode;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Selection is marked once the nodes are in the tree.
            MarkSelected(m_Nodes, m_TreeView.Nodes);
            base.Render(writer);
        }

        private static void MarkSelected(RadTreeNodeCollection p_Nodes, TreeNodeCollection p_TreeNodes)
        {
            for (int i = 0; i < p_Nodes.Count; i++)
            {
                if (p_Nodes[i].Selected)
                {
                    p_TreeNodes[i].Selected = true;
                }
                MarkSelected(p_Nodes[i].Nodes, p_TreeNodes[i].ChildNodes);
            }
        }
    }
}
