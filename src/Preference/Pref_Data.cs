using System.Collections.Generic;
using System.Windows.Controls;

namespace AlveVan.Preference
{
    public static class Data
    {
        /// <summary>
        /// The preference tree's pages by name.
        /// </summary>
        public static Dictionary<string, TreeViewItem> preferenceDictionary = new Dictionary<string, TreeViewItem>();
    }
}
