/*
 * A window with two buttons: one opens a single preference window holding fourteen sample
 * settings, and the other opens a new component browser on every click. Every window opened here
 * is handed to each taskbar in Prop.WindowsTaskBarList. Changes made in the preference rows come
 * back to OnPropertyChanged, which shows the last one as "key = value".
 */
using System;
using System.Collections.Generic;
using System.Windows;
using AlveVan.Controls;

namespace AlveVan.Example
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Null until the first Preference_Click, then reused for every later click.
        /// </summary>
        private Preference.Window preference;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The rows report each change here, through Func.SetComponentProperty or ButtonItem.
        /// </summary>
        public void OnPropertyChanged(string key, object value)
        {
            // Func.SetComponentProperty finds this method by reflection as a public instance
            // method taking (string, object), so renaming it or changing its parameters makes the
            // reports go nowhere, with no error.
            LastChange.Text = key + " = " + value;
        }

        private void Preference_Click(object sender, RoutedEventArgs e)
        {
            // Made once: the window only hides when closed.
            if (preference == null)
            {
                preference = new Preference.Window();
                preference.AddProperties(this, CreateProperties());
                preference.Tag = "General";
                // This runs only on the first click, so each taskbar gets this window once.
                AddToTaskBars(preference);
            }
            preference.Show();
        }

        private void Components_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the preference window, a new browser is made and added to the taskbars on
            // each click.
            Component.Browser.Window browser = new Component.Browser.Window();
            AddToTaskBars(browser);
            browser.Show();
        }

        private static void AddToTaskBars(Window win)
        {
            // With an empty list no taskbar gets the window, but it still shows.
            foreach (WindowsTaskBar bar in Prop.WindowsTaskBarList)
            {
                bar.AddTaskWindow(win);
            }
        }

        /// <summary>
        /// One item of each PropertyType over two sections.
        /// </summary>
        private static List<PropertyItem> CreateProperties()
        {
            // Param carries per-type extras, for example the "Low:1,High:9" options, a date format
            // and a file-dialog filter; Page passes Param only to DateTime, ComboBox, File and
            // Font rows.
            return new List<PropertyItem>()
            {
                Item("General", Define.PropertyType.DisplayName, "General settings", null, null),
                Item("General", Define.PropertyType.String, "UserName", "Alve", null),
                Item("General", Define.PropertyType.Number, "Ratio", "0.5", null),
                Item("General", Define.PropertyType.Boolean, "AutoSave", true, null),
                Item("General", Define.PropertyType.Integer, "Count", 3, null),
                Item("General", Define.PropertyType.Decimal, "Price", 9.99m, null),
                Item("General", Define.PropertyType.ComboBox, "Quality", "Low", "Low:1,High:9"),
                Item("General", Define.PropertyType.Button, "Run", "Run", null),
                Item("Advanced", Define.PropertyType.DateTime, "Start", DateTime.Now, "yyyy-MM-dd HH:mm"),
                Item("Advanced", Define.PropertyType.Date, "Day", DateTime.Today.ToShortDateString(), null),
                Item("Advanced", Define.PropertyType.Time, "At", "12:30", null),
                Item("Advanced", Define.PropertyType.Color, "Back", "#FF0000FF", null),
                Item("Advanced", Define.PropertyType.File, "Log", "log.txt", "Text files|*.txt|All files|*.*"),
                Item("Advanced", Define.PropertyType.Font, "Font", "Arial, 12pt", null)
            };
        }

        /// <summary>
        /// Name repeats Key, so each row is labelled with its key; Item("General", Integer,
        /// "Count", 3, null) gets the Comment "A Integer setting".
        /// </summary>
        private static PropertyItem Item(string section, Define.PropertyType type, string key, object value, string param)
        {
            return new PropertyItem()
            {
                SectionName = section,
                SectonDesc = "The " + section + " section",
                Type = type,
                Key = key,
                Name = key,
                Value = value,
                Param = param,
                Comment = "A " + type + " setting"
            };
        }
    }
}
