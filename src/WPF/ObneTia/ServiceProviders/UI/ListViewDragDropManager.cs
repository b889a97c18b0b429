using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPF.ObneTia.Controls.Utilities;

namespace WPF.ObneTia.ServiceProviders.UI
{
    /// <summary>
    /// Lets the rows of a ListView be reordered by dragging one onto another. The ListView's
    /// ItemsSource must be an ObservableCollection of ItemType; it is read on each drop, so it may
    /// be set after this manager is made.
    /// </summary>
    /// <typeparam name="ItemType">The type of the ListView's data items.</typeparam>
    public class ListViewDragDropManager<ItemType> where ItemType : class
    {
        private ListView listView;
        // The row item pressed on and where, while the left button is down; null otherwise.
        private ItemType pressedItem;
        private Point pressedAt;

        /// <summary>
        /// Raised on a drop, with indexes being places in the collection. Without a handler the
        /// manager moves the item in the collection itself.
        /// </summary>
        public event EventHandler<ProcessDropEventArgs<ItemType>> ProcessDrop;

        public ListViewDragDropManager(ListView listView)
        {
            this.listView = listView;
            listView.AllowDrop = true;
            listView.PreviewMouseLeftButtonDown += listView_PreviewMouseLeftButtonDown;
            listView.PreviewMouseMove += listView_PreviewMouseMove;
            listView.Drop += listView_Drop;
        }

        private void listView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            pressedItem = ItemUnderMouse();
            pressedAt = MouseUtilities.GetMousePosition(listView);
        }

        private void listView_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (pressedItem == null || e.LeftButton != MouseButtonState.Pressed)
            {
                pressedItem = null;
                return;
            }

            Vector moved = MouseUtilities.GetMousePosition(listView) - pressedAt;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            ItemType dragged = pressedItem;
            pressedItem = null;
            DragDrop.DoDragDrop(listView, dragged, DragDropEffects.Move);
        }

        private void listView_Drop(object sender, DragEventArgs e)
        {
            ObservableCollection<ItemType> itemsSource = listView.ItemsSource as ObservableCollection<ItemType>;
            ItemType dataItem = e.Data.GetData(typeof(ItemType)) as ItemType;
            ItemType target = ItemUnderMouse();
            if (itemsSource == null || dataItem == null || target == null)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            int oldIndex = itemsSource.IndexOf(dataItem);
            int newIndex = itemsSource.IndexOf(target);
            if (ProcessDrop != null)
            {
                ProcessDropEventArgs<ItemType> args = new ProcessDropEventArgs<ItemType>(itemsSource, dataItem, oldIndex, newIndex, e.AllowedEffects);
                ProcessDrop(this, args);
                e.Effects = args.Effects;
            }
            else
            {
                if (oldIndex >= 0 && oldIndex != newIndex)
                {
                    itemsSource.Move(oldIndex, newIndex);
                }
                e.Effects = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// The data item of the shown row under the mouse, or null.
        /// </summary>
        private ItemType ItemUnderMouse()
        {
            for (int i = 0; i < listView.Items.Count; i++)
            {
                ListViewItem row = listView.ItemContainerGenerator.ContainerFromIndex(i) as ListViewItem;
                if (row != null && new Rect(row.RenderSize).Contains(MouseUtilities.GetMousePosition(row)))
                {
                    return listView.Items[i] as ItemType;
                }
            }
            return null;
        }
    }
}
