/*
 * Preference row backed by a color picker. SetPropertyValue parses a color string into the picker
 * and records the picker's own string form as the last known value. Later user picks go to the
 * owner through Func.SetComponentProperty only when they differ from that value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace AlveVan.Preference
{
    /// <summary>
    /// ColorItem.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ColorItem : UserControl, ItemInterface
    {
        private DispatcherObject uc;
        string key, preValue, comment;

        public ColorItem(DispatcherObject uc, string key, string name, string comment)
        {
            this.uc = uc;
            this.key = key;
            this.comment = comment;
            InitializeComponent();
            pvalue.SelectedColorChanged += new RoutedPropertyChangedEventHandler<Color>(pvalue_SelectedColorChanged);
            pname.Content = name;
        }

        void pvalue_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            string value = pvalue.SelectedColor.ToString();
            // preValue stays null until SetPropertyValue runs, so picks made before the first load
            // are not forwarded, and an event repeating the same color is dropped.
            if (preValue != null && preValue != value)
            {
                preValue = value;
                Func.SetComponentProperty(uc, key, value, true);
            }
        }

        public void SetPropertyValue(object value)
        {
            pvalue.SelectedColor = (Color)ColorConverter.ConvertFromString(value.ToString());
            // This is recorded after the assignment, so on the first load the change handler still
            // sees null and forwards nothing.
            preValue = pvalue.SelectedColor.ToString();
        }

        public string GetPropertyValue()
        {
            return pvalue.SelectedColor.ToString();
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
