/*
 * Lets the user edit one numeric preference value in a text box. Typed input is limited to digits,
 * '.' and '-'. Whenever the text differs from the last value it remembered, the new text is pushed
 * through Func.SetComponentProperty for the owner object and key given at construction.
 * SetPropertyValue and the focus-loss handler share preValue as that remembered value, so setting
 * a value from code and editing by hand are compared against the same baseline.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using System.Windows.Threading;

using AlveVan.Utilities;

namespace AlveVan.Preference
{
    public partial class NumberItem : UserControl, ItemInterface
    {
        #region Member Variables

        // UserControl 또는 Window
        private DispatcherObject uc;
        // 속성 키값 (ID)
        private string key;
        // 이전값
        private string preValue = null;
        // 주석
        private string comment;

        #endregion

        #region Constructor

        /// <summary>
        /// Initial constructor
        /// </summary>
        /// <param name="uc">User control</param>
        /// <param name="name">Item name</param>
        public NumberItem(DispatcherObject uc, string key, string name, string comment)
        {
            this.uc = uc;
            this.key = key;
            this.comment = comment;

            InitializeComponent();

            // The focus-loss handler is attached here, after InitializeComponent, because pvalue
            // exists only once the markup has been loaded.
            this.pvalue.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(pvalue_LostKeyboardFocus);

            pname.Content = name;
        }

        #endregion

        #region Common methods

        private void pvalue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // 정규식
            e.Handled = !IsTextAllowed(e.Text);
        }

        private static bool IsTextAllowed(string text)
        {
            // The pattern matches any run of characters outside 0-9, '.' and '-'. Only the newly
            // typed fragment is tested, not the text it produces: typing "1", "-", "." one by one
            // gives "1-.".
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9.-]+"); //regex that matches disallowed text
            return !regex.IsMatch(text);
        }

        private void pvalue_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Check Value
            if (preValue != pvalue.Text)
            {
                // Until SetPropertyValue has been called, preValue is null, so the first focus
                // loss always fires the callback, even when the text is empty.
                preValue = pvalue.Text;

                // Callback
                Func.SetComponentProperty(this.uc, key, pvalue.Text, true, null, false);
            }
        }

        #endregion

        #region Interface methods

        public void SetPropertyValue(object value)
        {
            // On the first call preValue is null, so the text and baseline are set without the
            // callback. For example, SetPropertyValue(5) stores "5" silently, then
            // SetPropertyValue(7) fires the callback with "7", and SetPropertyValue(7) again fires
            // nothing.
            pvalue.Text = value.ToString();

            // Check preValue
            if (preValue != null)
            {
                // Check value
                if (preValue != pvalue.Text)
                {
                    // Callback
                    Func.SetComponentProperty(this.uc, key, pvalue.Text, true, null, false);
                }
            }

            // Change preValue
            preValue = pvalue.Text;
        }

        public string GetPropertyValue()
        {
            return this.pvalue.Text;
        }

        public string GetPropertyKey()
        {
            return this.key;
        }

        public string GetComment()
        {
            return this.comment;
        }

        #endregion
    }
}
