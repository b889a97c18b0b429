/*
 * Preference row backed by a text box. An edit goes to the owner through Func.SetComponentProperty
 * when the box loses keyboard focus and its text differs from the last known value.
 * SetPropertyValue loads text and also forwards it when it replaces an earlier, different value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace AlveVan.Preference
{
    /// <summary>
    /// StringItem.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class StringItem : UserControl, ItemInterface
    {
        private DispatcherObject uc;
        string key,preValue, comment;

        public StringItem(DispatcherObject uc , string key , string name, string comment)
        {
            this.uc = uc;
            this.key = key;
            this.comment = comment;
            InitializeComponent();
            pvalue.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(pvalue_LostKeyboardFocus);
            pname.Content = name;
        }

        void pvalue_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // preValue starts null, so leaving the box before any load forwards the text even when
            // it is empty.
            if (preValue != pvalue.Text)
            {
                preValue = pvalue.Text;
                Func.SetComponentProperty(uc, key, pvalue.Text, true);
            }
        }

        public void SetPropertyValue(object value)
        {
            pvalue.Text = value.ToString();
            // The first load, while preValue is still null, only fills the box and is not
            // forwarded.
            if (preValue != null && preValue != pvalue.Text)
            {
                Func.SetComponentProperty(uc, key, pvalue.Text, true);
            }
            preValue = pvalue.Text;
        }

        public string GetPropertyValue()
        {
            return pvalue.Text;
        }

        public string GetPropertyKey()
        {
            return key;
        }

        public string GetComment()
        {
            return comment;
        }
    }
}
