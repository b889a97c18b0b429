/*
 * Preference row backed by a time control whose text is the stored value. Changes go to the owner
 * through Func.SetComponentProperty, but only after a value has been loaded and only when the text
 * differs from the last one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace AlveVan.Preference
{
    /// <summary>
    /// TimeItem.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TimeItem : UserControl, ItemInterface
    {
        private DispatcherObject uc;
        string key, preValue, comment;

        public TimeItem(DispatcherObject uc, string key, string name , string comment)
        {
            this.uc = uc;
            this.key = key;
            this.comment = comment;
            InitializeComponent();
            pvalue.ValueChanged += new RoutedPropertyChangedEventHandler<object>(pvalue_ValueChanged);
            pname.Content = name;
        }

        void pvalue_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (preValue != null && preValue != pvalue.Text)
            {
                preValue = pvalue.Text;
                Func.SetComponentProperty(uc, key, pvalue.Text, true);
            }
        }

        public void SetPropertyValue(object value)
        {
            pvalue.Text = value.ToString();
            // Until this runs, preValue is null and the change handler forwards nothing.
            // SetPropertyValue itself never calls SetComponentProperty.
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
