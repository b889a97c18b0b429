/*
 * Preferences window that shows one settings page per section, selected from a tree. AddProperties
 * builds the pages and tree nodes and registers each node by section name in
 * Data.preferenceDictionary, which ExpandAndSelectItem and Window_Loaded later use to jump to a
 * section. The buttons forward Apply, Default, Backup and Restore to whichever page is currently
 * shown by calling a method of that name on it through reflection. Closing is turned into a
 * fade-out and hide, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

using Microsoft.Win32;

using System.Windows.Threading;


using System.Reflection; // For MethodInfo


using AlveVan.Utilities;

namespace AlveVan.Preference
{
    /// <summary>
    /// Window.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Window : System.Windows.Window
    {
        public Window()
        {            
            InitializeComponent();
        }

        #region Events

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Check Visible
            if (!IsVisible)
            {
                return;
            }

            // The storyboard is cloned before Begin, so each showing runs on its own copy rather
            // than on the shared resource.
            Storyboard storyFadeIn = Func.GetResource("I4F_PrefWindow_FadeIn", null) as Storyboard;

            // Animation
            if (storyFadeIn != null)
            {
                Storyboard sb = storyFadeIn.Clone();
                sb.Begin(this);
            }
        }

        /// <summary>
        /// Closing is always cancelled, so the window is only collapsed and never closed. Both the
        /// OK button's Close() and the system close box end up here.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancel Closing
            e.Cancel = true;
            
            // Animation
            Storyboard storyFadeOut = Func.GetResource("I4F_PrefWindow_FadeOut", null) as Storyboard;
            
            if (storyFadeOut != null)
            {
                Storyboard sb = storyFadeOut.Clone();
                // The Completed handler is attached to the clone, so handlers do not pile up on
                // the shared resource across repeated closes.
                sb.Completed += (object a, EventArgs b) => { this.Visibility = Visibility.Collapsed; };
                sb.Begin(this);
            }
            else
            {
                this.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        #region Buttons

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            #region OK

            // The button is chosen by comparing sender by reference. Only OK closes the window;
            // the other three leave it open.
            if (sender == this.OK)
            {
                // 컨테이너의 현재 Child 가져오기
                UIElement receivedElement = PreferencePanel.Child;

                // doPreferenceApply()를 실행할 Method
                MethodInfo method = null;

                // 자식이 있는 경우
                if (receivedElement != null)
                {
                    // GetMethod looks up a public method by name, and the call is made with no
                    // arguments. A page that does not have the method is skipped, but one whose
                    // method takes parameters makes Invoke throw.
                    method = receivedElement.GetType().GetMethod("doPreferenceApply");

                    // 메서드가 있는 경우
                    if (method != null)
                    {
                        method.Invoke(receivedElement, new object[] { });
                    }
                }

                // Terminate
                Close();
            }

            #endregion
            #region Default

            else if (sender == this.Default)
            {
                // 컨테이너의 현재 Child 가져오기
                UIElement receivedElement = PreferencePanel.Child;

                // doPreferenceDefault()를 실행할 Method
                MethodInfo method = null;

                // 자식이 있는 경우
                if (receivedElement != null)
                {
                    method = receivedElement.GetType().GetMethod("doPreferenceDefault");

                    // 메서드가 있는 경우
                    if (method != null)
                    {
                        method.Invoke(receivedElement, null);
                    }
                }
            }

            #endregion
            #region CustomSave

            else if (sender == this.CustomBackup)
            {
                // 컨테이너의 현재 Child 가져오기
                UIElement receivedElement = this.PreferencePanel.Child;

                // doPreferenceCustomBackup()를 실행할 Method
                MethodInfo method = null;

                // 자식이 있는 경우
                if (receivedElement != null)
                {
                    method = receivedElement.GetType().GetMethod("doPreferenceCustomBackup");

                    // 메서드가 있는 경우
                    if (method != null)
                    {
                        method.Invoke(receivedElement, null);
                    }
                }
            }

            #endregion
            #region CustomLoad

            else if (sender == this.CustomRestore)
            {
                // 컨테이너의 현재 Child 가져오기
                UIElement receivedElement = this.PreferencePanel.Child;

                // doPreferenceCustomRestore()를 실행할 Method
                MethodInfo method = null;

                // 자식이 있는 경우
                if (receivedElement != null)
                {
                    method = receivedElement.GetType().GetMethod("doPreferenceCustomRestore");

                    // 메서드가 있는 경우
                    if (method != null)
                    {
                        method.Invoke(receivedElement, null);
                    }
                }
            }

            #endregion
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Null, empty or unregistered names are ignored, so a stale Tag or a mistyped section name
        /// does nothing.
        /// </summary>
        public void ExpandAndSelectItem(string name)
        {
            // Check Name
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            // Check exist
            if (Data.preferenceDictionary.ContainsKey(name))
            {
                TreeViewItem selected = Data.preferenceDictionary[name];
                TreeViewHelper.ExpandAndSelectItem(PreferenceTree, selected);
            }
        }        

        public void SetDescription(string desc)
        {
            this.DescMessage.Content = desc;
        }

        public void SetItemDescription(string desc)
        {
            this.ItemDescMessage.Content = desc;
        }

        /// <summary>
        /// Adds one page per SectionName, in the order the sections first appear; its tree item is
        /// also kept in Data.preferenceDictionary under that name.
        /// </summary>
        public void AddProperties(DispatcherObject uc, List<PropertyItem> properties)
        {
            // Sections keep the order in which they first appear. Input sections A, B, A yield
            // pages A then B, and page A holds the first and third items.
            foreach (string section in properties.Select(p => p.SectionName).Distinct())
            {
                // Every section comes from properties, so items always has at least one element.
                // That is what lets the Selected handler read items[0].
                List<PropertyItem> items = properties.Where(p => p.SectionName == section).ToList();
                Page page = new Page(uc, items);
                // Every row that implements ItemInterface shows its own comment when focus enters
                // it or any element inside it, such as its text box.
                foreach (UIElement row in page.Children)
                {
                    if (row is ItemInterface item)
                    {
                        // The pattern variable is fresh on each iteration, so every lambda keeps
                        // its own row's item.
                        row.GotKeyboardFocus += (object a, System.Windows.Input.KeyboardFocusChangedEventArgs b) => { SetItemDescription(item.GetComment()); };
                    }
                }

                TreeViewItem node = new TreeViewItem() { Header = section };
                node.Selected += (object a, RoutedEventArgs b) =>
                {
                    // Selecting a node swaps the whole panel content. The page object is built
                    // once here and reused on every selection, so edits made on it persist while
                    // switching sections.
                    PreferencePanel.Child = page;
                    SetDescription(items[0].SectonDesc);
                };
                PreferenceTree.Items.Add(node);
                // The indexer overwrites earlier entries, so adding the same section name twice
                // leaves two tree nodes, with only the newer one reachable by name.
                Data.preferenceDictionary[section] = node;
            }
        }

        #endregion

        #region Private Methods

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Tag names the section to open first. The lookup only succeeds if AddProperties ran
            // before the window loaded.
            if (!IsVisible || Tag == null)
            {
                return;
            }

            ExpandAndSelectItem(Tag.ToString());
        }

        #endregion
    }
}
