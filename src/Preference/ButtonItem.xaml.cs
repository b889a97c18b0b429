/*
 * Preference row showing a name label and a button whose content is the value. Clicking the button
 * looks up a public instance method OnPropertyChanged(string, object) on the owner by reflection
 * and calls it with the key and the button content. Values come in through SetPropertyValue and go
 * out as text through the ItemInterface getters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Reflection;

namespace AlveVan.Preference {
    /// <summary>
    /// Interaction logic for ButtonItem.xaml
    /// </summary>
    public partial class ButtonItem : UserControl, ItemInterface {
        private DispatcherObject uc;
        string key, comment;

        public ButtonItem(DispatcherObject uc, string key, string name, string comment) {
            this.uc = uc;
            this.key = key;
            this.comment = comment;
            InitializeComponent();
            pname.Content = name;
            pvalue.Click += new RoutedEventHandler(pvalue_Click);
        }

        private void pvalue_Click(object sender, RoutedEventArgs e) {
            MethodInfo dynMethod = uc.GetType().GetMethod("OnPropertyChanged",
            BindingFlags.Instance | BindingFlags.Public,
            null,
            new Type[] { typeof(string), typeof(object) },
            null);
            // If the owner has no matching public method, the click does nothing.
            if (dynMethod != null)
                dynMethod.Invoke(uc, new object[] { key, pvalue.Content });
        }

        public void SetPropertyValue(object value) {
            try {
                pvalue.Content = value;
            } catch (Exception e) {
                // A failed assignment is logged instead of thrown, so a bad value leaves the old
                // content in place.
                Func.SystemLogger(Define.LogStatus.Exception, this, e.Message);
            }
        }

        public string GetPropertyValue() {
            return pvalue.Content.ToString();
        }

        public string GetPropertyKey() {
            return key;
        }

        public string GetComment() {
            return comment;
        }
    }
}
