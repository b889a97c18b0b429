using System;
using System.Collections.Generic;
using AlveVan.Controls;

namespace AlveVan
{
    /// <summary>
    /// Shared application-wide values.
    /// </summary>
    public static class Prop
    {
        /// <summary>
        /// The folder the application runs from, ending in a directory separator.
        /// </summary>
        public static string AppRootPath = AppContext.BaseDirectory;

        /// <summary>
        /// Every taskbar made so far; each new WindowsTaskBar adds itself.
        /// </summary>
        public static List<WindowsTaskBar> WindowsTaskBarList = new List<WindowsTaskBar>();
    }
}
