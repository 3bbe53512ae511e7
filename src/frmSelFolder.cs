/*
 * A folder picker dialog: on load it roots the tree at GlobalClass.EstPath with all subdirectories
 * beneath it, and Ok stores the selected node's path in the public sPath field.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

using System.IO;


namespace Esta14
{
    public partial class frmSelFolder : Form
    {
        public string sPath = "";  
        /// <summary>
        /// Default root only; frmSelFolder_Load replaces it before the tree is built.
        /// </summary>
        private string myDir = "C:\\Esta\\UserData\\Civil 2016";
        private TreeNode m_OldSelectNode;

        public frmSelFolder()

        {

            InitializeComponent();
        }

        private void PopulateTreeView()
        {
            TreeNode rootNode;
            DirectoryInfo info =
                new DirectoryInfo(myDir);
            // A missing root leaves the tree empty, so Ok then does nothing because no node can be
            // selected.
            if (info.Exists)
            {
                rootNode = new TreeNode(info.Name);
                rootNode.Tag = info;
                GetDirectories(info.GetDirectories(), rootNode);
                treeView1.Nodes.Add(rootNode);
            }
            treeView1.ExpandAll();
        }

        private void GetDirectories(DirectoryInfo[] subDirs,
            TreeNode nodeToAddTo)
        {
            TreeNode aNode;
            DirectoryInfo[] subSubDirs;
            foreach (DirectoryInfo subDir in subDirs)
            {
                aNode = new TreeNode(subDir.Name,0,0);
                aNode.Tag = subDir;
                aNode.ImageKey = "folder";
                // Depth-first: a child's whole subtree is built before the child is attached to
                // its parent.
                subSubDirs = subDir.GetDirectories();
                if (subSubDirs.Length != 0)
                {
                    GetDirectories(subSubDirs, aNode);
                }
                nodeToAddTo.Nodes.Add(aNode);
            }
        }

        private void frmSelFolder_Load(object sender, EventArgs e)
        {
            myDir= GlobalClass.EstPath;

            PopulateTreeView();

        }

        private void bOk_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                return;
            // FullPath joins node texts with the tree's separator and starts at the root folder's
            // name, not a drive, so root Data with child A selected gives Data\A.
            sPath = treeView1.SelectedNode.FullPath.ToString(); 
            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Cancel clears sPath without setting DialogResult; under ShowDialog, closing this way
            // reports Cancel.
            sPath = "";
            this.Close();

        }

    }
}
