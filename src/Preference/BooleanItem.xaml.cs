/*
 * Presents one boolean preference as a name label and a pvalue list holding true and false, and
 * forwards changes to the owning object through Func.SetComponentProperty under its key.
 * SetPropertyValue loads the current value and records it in preValue. Until that first call
 * preValue is null, so user selections are not forwarded; afterwards a selection is forwarded only
 * when its text differs from preValue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace AlveVan.Preference
{
    /// <summary>
    /// BooleanItem.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BooleanItem : UserControl, ItemInterface
    {
        DispatcherObject uc;
        String key;
        String preValue;
        String comment;

        public BooleanItem(DispatcherObject uc, String key, String name, String comment)
        {
            this.uc = uc;
            this.key = key;
            this.comment = comment;

            InitializeComponent();
            this.pvalue.Items.Add(true);
            this.pvalue.Items.Add(false);
            this.pname.Content = name;
            this.pvalue.SelectionChanged += new SelectionChangedEventHandler(Value_SelectionChanged);
        }

        void Value_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // The comparison is on text, so picking the entry whose text equals preValue (True
            // when preValue is "True") sends nothing.
            if (preValue != null && preValue != this.pvalue.SelectedValue.ToString())
            {
                preValue = this.pvalue.SelectedValue.ToString();
                Func.SetComponentProperty(uc, key, Convert.ToBoolean(this.pvalue.SelectedValue));
            }
        }

        public void SetPropertyValue(object value)
        {
            try
            {
                // Convert.ToBoolean accepts a bool or the strings "True" and "False" in any letter
                // case; other text throws and is logged below. Setting the selection can raise
                // Value_SelectionChanged while preValue still holds the earlier value.
                this.pvalue.SelectedValue = Convert.ToBoolean(value);
                if (preValue != null && preValue != this.pvalue.Text)
                {
                    Func.SetComponentProperty(uc, key, this.pvalue.Text);
                }
                // A null value passes Convert.ToBoolean as false but fails here and is logged.
                this.preValue = value.ToString();
            }
            catch (Exception ex)
            {
                Func.SystemLogger(Define.LogStatus.Exception,this, ex.Message);
            }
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
