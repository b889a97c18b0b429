// Stand-in for the Extended WPF Toolkit, which the package registry does not serve.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Lets the user pick one of the named colours of System.Windows.Media.Colors.
    /// </summary>
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(ColorPicker), new PropertyMetadata(Colors.Black, OnSelectedColorChanged));

        private static readonly Dictionary<string, Color> namedColors = typeof(Colors)
            .GetProperties(BindingFlags.Public | BindingFlags.Static)
            .ToDictionary(p => p.Name, p => (Color)p.GetValue(null));

        /// <summary>
        /// Raised whenever SelectedColor changes, whether set from code or picked by the user.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<Color> SelectedColorChanged;

        public ColorPicker()
        {
            ItemsSource = namedColors.Keys;
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem is string name)
            {
                SelectedColor = namedColors[name];
            }
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorPicker picker = (ColorPicker)d;
            Color color = (Color)e.NewValue;
            // Show the first name of the colour, or none for an unnamed one; a name already shown
            // for the same colour (Aqua and Cyan) stays.
            if (!(picker.SelectedItem is string name && namedColors[name] == color))
            {
                picker.SelectedItem = namedColors.FirstOrDefault(n => n.Value == color).Key;
            }
            if (picker.SelectedColorChanged != null)
            {
                picker.SelectedColorChanged(picker, new RoutedPropertyChangedEventArgs<Color>((Color)e.OldValue, color));
            }
        }
    }
}
