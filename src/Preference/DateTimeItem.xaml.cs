/*
 * Shows one date/time preference with a name label and a pvalue editor, optionally formatted by
 * param, and forwards edits to the owning object through Func.SetComponentProperty under its key.
 * SetPropertyValue loads the value and records its displayed text in preValue. The ValueChanged
 * handler stays silent while preValue is null, and afterwards forwards only when the text differs
 * from it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace AlveVan.Preference
{
    /// <summary>
    /// DateTimeItem.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DateTimeItem : UserControl, ItemInterface
    {
        DispatcherObject uc;
        String key;
        String preValue;
        String comment;

        public DateTimeItem(DispatcherObject uc, String key, String name, String comment, String param)
        {
            this.uc = uc;
            this.key = key;
            this.comment = comment;

            InitializeComponent();
            this.pvalue.ValueChanged += new RoutedPropertyChangedEventHandler<object>(pvalue_ValueChanged);
            this.pname.Content = name;

            // A null or empty param keeps the editor's default format.
            if (!String.IsNullOrEmpty(param))
            {
                this.pvalue.FormatString = param;
            }
        }

        void pvalue_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (preValue != null && preValue != this.pvalue.Text)
            {
                preValue = this.pvalue.Text;
                Func.SetComponentProperty(uc, key, this.pvalue.Text);
            }
        }

        public DispatcherObject GetPropertyOwner()
        {
            return uc;
        }

        public void SetPropertyValue(object value)
        {
            // preValue is read back from the editor after assignment, so it matches the text the
            // change handler compares against.
            this.pvalue.Text = value.ToString();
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
    }
}
