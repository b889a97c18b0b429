// Stand-in for the Extended WPF Toolkit, which the package registry does not serve.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A text box whose Text is read as a T; text that does not read keeps the last value.
    /// </summary>
    public class UpDownBase<T> : TextBox where T : struct, IParsable<T>, IFormattable
    {
        private T? value;

        /// <summary>
        /// Raised with the old and new value when the value read from Text changes.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        /// <summary>
        /// When set, the format that the box shows its value in while it is not being typed in.
        /// </summary>
        public string FormatString { get; set; }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            T read;
            if (!T.TryParse(Text, CultureInfo.CurrentCulture, out read) || read.Equals(value))
            {
                return;
            }
            object oldValue = value;
            value = read;
            if (!IsKeyboardFocused)
            {
                ShowFormatted();
            }
            if (ValueChanged != null)
            {
                ValueChanged(this, new RoutedPropertyChangedEventArgs<object>(oldValue, read));
            }
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            ShowFormatted();
        }

        private void ShowFormatted()
        {
            if (FormatString != null && value.HasValue)
            {
                Text = value.Value.ToString(FormatString, CultureInfo.CurrentCulture);
            }
        }
    }

    public class DateTimeUpDown : UpDownBase<DateTime>
    {
    }

    public class DecimalUpDown : UpDownBase<decimal>
    {
    }

    public class IntegerUpDown : UpDownBase<int>
    {
    }
}
