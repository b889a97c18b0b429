/*
 * Shows one button per registered window on a toolbar. Clicking a button restores the window if it
 * is minimized and activates it, and closing the window removes its button. Each instance adds
 * itself to Prop.WindowsTaskBarList when constructed. If the bar is collapsed when it loads, it
 * then shows only while it has buttons. After each item change it queues a check that shows or
 * hides the template part "OverflowGrid" according to HasOverflowItems.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Threading;

namespace AlveVan.Controls
{
    /// <summary>
    /// WindowsTaskBar.xaml 的交互逻辑
    /// </summary>
    public partial class WindowsTaskBar : ToolBar
    {
        /// <summary>
        /// Set once in the Loaded handler; while true, the bar's visibility follows whether it has
        /// items.
        /// </summary>
        private bool IsAutoCollapsed = false;
        /// <summary>
        /// Maps each added window to its button so that win_Closed can find the button to remove.
        /// </summary>
        private Dictionary<Window, Button> winButtonMap = new Dictionary<Window, Button>();

        public WindowsTaskBar()
        {
            InitializeComponent();
            //加入组件列表
            Prop.WindowsTaskBarList.Add(this);
        }

        private void winsBar_Loaded(object sender, RoutedEventArgs e)
        {
            // Reads the visibility in effect at load, so a bar declared collapsed enters auto
            // mode.
            IsAutoCollapsed = this.Visibility == Visibility.Collapsed;
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The base ToolBar invalidates its panels, so the layout and overflow follow the items.
            base.OnItemsChanged(e);
            if (IsAutoCollapsed)
            {
                if (this.HasItems)
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Visibility = Visibility.Collapsed;
                }
            }

            // Queued on the dispatcher instead of run inline, so it runs after this override
            // returns. If the template lacks the named part, or FindName finds nothing, the
            // overflow area is left as it is.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(() =>
            {
                if (this.Template.FindName("OverflowGrid", this) is FrameworkElement overflowGrid)
                {
                    if (HasOverflowItems)
                        overflowGrid.Visibility = Visibility.Visible;
                    else
                        overflowGrid.Visibility = Visibility.Collapsed;
                }
            }));
        }

        /// <summary>
        /// 添加窗体至本任务栏
        /// </summary>
        /// <param name="win">窗体</param>
        public void AddTaskWindow(Window win)
        {
            // If the button style resource is missing, the window is not added: it gets no button
            // and no Closed handler.
            Style style = Func.GetResource("I4F_WindowsTaskBarButton", defaultValue: null) as Style;
            if (style == null)
                return;
            // Tag carries the window so button_Click can reach it from the sender alone.
            var button = new Button()
            {
                Style = style,
                Tag = win,
                VerticalAlignment = VerticalAlignment.Stretch
            };
            button.Click += button_Click;
            win.Closed += win_Closed;
            // DownOnly lets a long title shrink to fit the button but never enlarges a short one.
            // The title is read once, so later title changes are not shown.
            var vb = new Viewbox();
            vb.Child = new TextBlock() { Text = win.Title };
            vb.StretchDirection = StretchDirection.DownOnly;
            button.Content = vb;
            // Adding the item triggers OnItemsChanged, which shows an auto-collapsed bar.
            winsBar.Items.Add(button);
            winButtonMap[win] = button;
        }

        private void win_Closed(object sender, EventArgs e)
        {
            if (!(sender is Window win))
                return;
            // Closed windows never added through AddTaskWindow are not in the map and are ignored.
            if (winButtonMap.ContainsKey(win))
            {
                // Removing the last button triggers OnItemsChanged, which collapses an
                // auto-collapsed bar.
                winsBar.Items.Remove(winButtonMap[win]);
                winButtonMap.Remove(win);
            }
        }

        //当任务栏上的按钮被点击时
        private void button_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is Button button))
                return;
            if (!(button.Tag is Window win))
                return;
            // A minimized window is first returned to the Normal state; Activate then runs for
            // every click.
            if (win.WindowState == WindowState.Minimized)
                win.WindowState = WindowState.Normal;
            win.Activate();
        }
    }
}
