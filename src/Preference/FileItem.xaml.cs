/*
 * Edits one file-path preference in a pvalue text box with a browse button, and forwards changes
 * to the owning object through Func.SetComponentProperty under its key. A change is sent when
 * focus leaves the box, when a file is picked in the dialog, or when SetPropertyValue replaces an
 * earlier loaded value. Each path compares against preValue first, so the same text is not sent
 * twice in a row.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;

namespace AlveVan.Preference
{
    /// <summary>
    /// FileItem.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FileItem : UserControl, ItemInterface
    {
        DispatcherObject uc;
        String key;
        String preValue;
        /// <summary>
        /// param becomes the OpenFileDialog filter string.
        /// </summary>
        String param;
        String comment;

        public FileItem(DispatcherObject uc, String key, String name, String comment, String param)
        {
            this.uc = uc;
            this.key = key;
            this.param = param;
            this.comment = comment;

            InitializeComponent();
            this.pvalue.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(pvalue_LostKeyboardFocus);
            this.pname.Content = name;
        }

        void pvalue_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Unlike SetPropertyValue, this sends even while preValue is null, so leaving the box
            // before any value was loaded sends its text, empty or not.
            if (preValue != this.pvalue.Text)
            {
                preValue = this.pvalue.Text;
                Func.SetComponentProperty(uc, key, this.pvalue.Text);
            }
        }

        public void SetPropertyValue(object value)
        {
            this.pvalue.Text = value.ToString();
            // The first call, with preValue null, only records the value without sending it back
            // to the owner.
            if (preValue != null && preValue != this.pvalue.Text)
            {
                Func.SetComponentProperty(uc, key, this.pvalue.Text);
            }
            this.preValue = this.pvalue.Text;
        }

        public String GetPropertyValue()
        {
            return this.pvalue.Text;
        }

        public String GetPropertyKey()
        {
            return key;
        }

        public String GetComment()
        {
            return this.comment;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = param;
            // ShowDialog returns a nullable bool; false or null means the dialog was cancelled and
            // nothing changes.
            if (fileDialog.ShowDialog() == true)
            {
                this.pvalue.Text = fileDialog.FileName;

                if (preValue != this.pvalue.Text)
                {
                    preValue = this.pvalue.Text;
                    Func.SetComponentProperty(uc, key, this.pvalue.Text);
                }
            }
        }
    }
}
