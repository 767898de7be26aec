/*
 * A tree view in which a node can be dragged onto another node to become its last child.
 * OnItemDrag starts a move with the node as data. OnDragOver shows the move effect only where
 * CanDrop allows it. OnDragDrop checks CanDrop again before reparenting the node, then expands the
 * target and selects the moved node.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiniControls
{
    /// <summary>
    /// 可以把节点拖到另一个节点下的树
    /// </summary>
    public class TreeViewDragDrop : TreeView
    {
        public TreeViewDragDrop()
        {
            AllowDrop = true;
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = CanDrop(e) ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            if (!CanDrop(e)) return;
            var node = (TreeNode)e.Data.GetData(typeof(TreeNode));
            // Drag coordinates are in screen space, hence PointToClient.
            var target = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            node.Remove();
            target.Nodes.Add(node);
            target.Expand();
            SelectedNode = node;
        }

        /// <summary>
        /// 目标须是另一个节点，且不在被拖节点之下
        /// </summary>
        private bool CanDrop(DragEventArgs e)
        {
            var node = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            var target = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            // This walks up from the target. Meeting the dragged node means a drop onto itself or
            // its own subtree; with A > B > C, dragging A onto C is refused.
            for (var parent = target; parent != null; parent = parent.Parent)
            {
                if (parent == node) return false;
            }
            return node != null && target != null;
        }
    }
}
