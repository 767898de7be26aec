/*
 * Shows item categories as a tree with every node expanded. At runtime the constructor builds the
 * tree from Resources.CategoryList, which is converted to a DataTable and read from the top level
 * down. Top-level categories have ParentId "0", and each category's children are the rows whose
 * ParentId matches its CategoryId.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using MiniERP.Models;
using MiniERP.App_Helper;

namespace MiniERP.Item
{
    public class ItemCategoryUC : MiniControls.TreeViewDragDrop
    {
        private System.ComponentModel.IContainer components;
        public ItemCategoryUC()
        {
            InitializeComponent();
            // UsageMode is Designtime inside the forms designer, so category data is loaded only
            // when the program is actually running.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                HideSelection = false;
                ShowNodeToolTips = true;
                BindTree();
            }
        }
        /// <summary>
        /// Because this is async void, callers cannot await it, so errors are caught here. When
        /// refresh is false, the already loaded CategoryList is reused.
        /// </summary>
        public async void BindTree(bool refresh = false)
        {
            try
            {
                if (refresh) await Resources.LoadCategoryList();
                var cl = Resources.CategoryList;
                var dt = cl.ToDataTable();
                BindTree(dt);
                ExpandAll();
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
        }
        private void BindTree(DataTable dt)
        {
            try
            {
                // Clearing first makes a rebind replace the tree rather than append to it. A null
                // or empty table leaves the tree empty.
                Nodes.Clear();
                if (dt != null && dt.Rows.Count > 0)
                {
                    InitTree(Nodes, "ParentId", "0", dt);
                }
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
        }    
        private void InitTree(TreeNodeCollection Nds, string fatherColumnName, string fatherId, DataTable dt)
        {
            // Selects the direct children of fatherId. For example, the node for CategoryId 5 gets
            // the rows where ParentId='5'.
            DataRow[] drs = dt.Select(fatherColumnName + "='" + fatherId + "'");
            TreeNode tn;
            try
            {
                foreach (DataRow dr in drs)
                {
                    tn = new TreeNode();
                    tn.Name = dr["CategoryId"].ToString();
                    tn.Text = dr["CategoryName"].ToString();
                    tn.ToolTipText = "商品前缀：" + dr["ItemPrefix"].ToString() + Environment.NewLine + "备注：" + dr["Memo"];
                    Nds.Add(tn);
                    // Recursion adds each node's children depth-first before the next sibling.
                    InitTree(tn.Nodes, fatherColumnName, tn.Name, dt);

                }
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
