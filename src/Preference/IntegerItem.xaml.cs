/*
 * A property-editor row for an integer value: a label shows the name, and the editor pvalue holds
 * the value. SetPropertyValue loads a value and records its text as the baseline in preValue.
 * Later editor changes whose text differs from that baseline are written through
 * Func.SetComponentProperty with uc, key and the text. The key and comment are returned unchanged
 * through the ItemInterface getters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace AlveVan.Preference
{
    /// <summary>
    /// IntegerItem.xaml 的交互逻辑
    /// </summary>
    public partial class IntegerItem : UserControl, ItemInterface
    {
        private DispatcherObject uc;
        private string key, preValue;
        private string comment;
        public IntegerItem(DispatcherObject uc, string key, string name, string comment)
        {
            this.uc = uc;
            this.key = key;
            this.comment = comment;
            InitializeComponent();
            pvalue.ValueChanged += pvalue_ValueChanged;
            pname.Content = name;
        }

        void pvalue_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // No write happens before the first SetPropertyValue, while preValue is still null. A
            // change whose text matches the recorded value is also skipped, so duplicate events
            // write once.
            if (preValue != null && preValue != pvalue.Text)
            {
                preValue = pvalue.Text;
                Func.SetComponentProperty(uc,key, pvalue.Text, true);
            }
        }

        public void SetPropertyValue(object value)
        {
            // Requires a non-null value, because ToString is called on it directly.
            pvalue.Text = value.ToString();
            // Set after the text so that the loaded value becomes the baseline rather than being
            // written back as an edit.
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
