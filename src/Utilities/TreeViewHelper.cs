using System.Windows.Controls;

namespace AlveVan.Utilities
{
    public class TreeViewHelper
    {
        /// <summary>
        /// Expands every item above item up to the tree, then selects it and brings it into view.
        /// </summary>
        public static void ExpandAndSelectItem(TreeView tree, TreeViewItem item)
        {
            ItemsControl parent = ItemsControl.ItemsControlFromItemContainer(item);
            while (parent != null && parent != tree)
            {
                if (parent is TreeViewItem parentItem)
                {
                    parentItem.IsExpanded = true;
                }
                parent = ItemsControl.ItemsControlFromItemContainer(parent);
            }
            item.IsSelected = true;
            item.BringIntoView();
        }
    }
}
