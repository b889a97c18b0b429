/*
 * Builds one row control per PropertyItem, stacked in list order, and passes the owner uc to each
 * row. DisplayName items and unmatched types become plain Labels. Children[i] always pairs with
 * properties[i], and doPreferenceDefault relies on this. Backup writes the rows' keys and values
 * to a text file, and restore reads them back by key.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;

namespace AlveVan.Preference
{
    /// <summary>
    /// The rows of one preference section, one per PropertyItem in order. The window's buttons call
    /// the doPreference methods by reflection.
    /// </summary>
    public class Page : StackPanel
    {
        /// <summary>
        /// Kept so that doPreferenceDefault can pair item i with Children[i]; adding any other
        /// child to this panel would break that pairing.
        /// </summary>
        private List<PropertyItem> properties;

        public Page(DispatcherObject uc, List<PropertyItem> properties)
        {
            this.properties = properties;
            foreach (PropertyItem item in properties)
            {
                Children.Add(CreateRow(uc, item));
            }
            // This runs after every row is added, because it indexes Children by the items'
            // positions.
            doPreferenceDefault();
        }

        /// <summary>
        /// Only DateTime, ComboBox, File and Font rows receive item.Param.
        /// </summary>
        private static UIElement CreateRow(DispatcherObject uc, PropertyItem item)
        {
            switch (item.Type)
            {
                case Define.PropertyType.String: return new StringItem(uc, item.Key, item.Name, item.Comment);
                case Define.PropertyType.Number: return new NumberItem(uc, item.Key, item.Name, item.Comment);
                case Define.PropertyType.Boolean: return new BooleanItem(uc, item.Key, item.Name, item.Comment);
                case Define.PropertyType.Integer: return new IntegerItem(uc, item.Key, item.Name, item.Comment);
                case Define.PropertyType.Decimal: return new DecimalItem(uc, item.Key, item.Name, item.Comment);
                case Define.PropertyType.Date: return new DateItem(uc, item.Key, item.Name, item.Comment);
                case Define.PropertyType.Time: return new TimeItem(uc, item.Key, item.Name, item.Comment);
                case Define.PropertyType.Color: return new ColorItem(uc, item.Key, item.Name, item.Comment);
                case Define.PropertyType.Button: return new ButtonItem(uc, item.Key, item.Name, item.Comment);
                case Define.PropertyType.DateTime: return new DateTimeItem(uc, item.Key, item.Name, item.Comment, item.Param);
                case Define.PropertyType.ComboBox: return new ComboBoxItem(uc, item.Key, item.Name, item.Comment, item.Param);
                case Define.PropertyType.File: return new FileItem(uc, item.Key, item.Name, item.Comment, item.Param);
                case Define.PropertyType.Font: return new FontItem(uc, item.Key, item.Name, item.Comment, item.Param);
                // DisplayName falls through to the default case, so its Label is not an
                // ItemInterface and is skipped by the default, backup and restore methods.
                case Define.PropertyType.DisplayName:
                default: return new Label() { Content = item.Name };
            }
        }

        /// <summary>
        /// Gives every row its item's Value again.
        /// </summary>
        public void doPreferenceDefault()
        {
            for (int i = 0; i < properties.Count; i++)
            {
                // A Label fails this test and is skipped, but i still advances, so the later rows
                // stay paired with their items.
                if (Children[i] is ItemInterface row)
                {
                    row.SetPropertyValue(properties[i].Value);
                }
            }
        }

        /// <summary>
        /// Writes one key=value line per row to a file the user names.
        /// </summary>
        public void doPreferenceCustomBackup()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            // ShowDialog returns bool?, so comparing with true treats both false (cancel) and null
            // as "do nothing".
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            List<string> lines = new List<string>();
            foreach (UIElement child in Children)
            {
                if (child is ItemInterface row)
                {
                    // The value is joined by string concatenation, so a row holding 3 under key
                    // "Count" writes "Count=3", and a null value writes "Count=".
                    lines.Add(row.GetPropertyKey() + "=" + row.GetPropertyValue());
                }
            }
            // Any existing file is replaced.
            File.WriteAllLines(dialog.FileName, lines);
        }

        /// <summary>
        /// Gives each row whose key the chosen file holds that value; a line splits at its first
        /// '='.
        /// </summary>
        public void doPreferenceCustomRestore()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            // If a key appears on several lines, the last one wins.
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(dialog.FileName))
            {
                // Splitting at the first '=' lets values contain '='. For example, "a=b=c" gives
                // key "a" and value "b=c", and "Font=Arial, 12pt" gives "Font" and "Arial, 12pt".
                // A line with no '=' is ignored.
                int split = line.IndexOf('=');
                if (split >= 0)
                {
                    values[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
            foreach (UIElement child in Children)
            {
                if (child is ItemInterface row && values.ContainsKey(row.GetPropertyKey()))
                {
                    // Values arrive as strings; rows whose key is absent from the file keep their
                    // current value. Keys match case-sensitively.
                    row.SetPropertyValue(values[row.GetPropertyKey()]);
                }
            }
        }
    }
}
