/*
 * Builds a browsable list of component controls and lets the user sort it by column. When the
 * window loads, it scans the loaded assemblies that are outside the GAC and located under the
 * application's Components folder. Each public class whose immediate base type is UserControl and
 * that has a parameterless public constructor becomes one ItemData row. The row holds the class's
 * name and Description attribute, plus the assembly's file name, version, title, description and
 * company. The rows go into an observable collection bound to the list view, over which a
 * ListViewDragDropManager is also created. Clicking a column header sorts the view by that
 * column's binding path, toggling direction on repeated clicks and swapping the header template to
 * show the direction.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using System.Reflection;

namespace AlveVan.Component.Browser
{
    /// <summary>
    /// 组件列表
    /// </summary>
    public partial class Window : System.Windows.Window
    {
        /// <summary>
        /// Kept for the window's lifetime; it is created in the constructor over listView and typed
        /// to the same row class as ItemsData.
        /// </summary>
        WPF.ObneTia.ServiceProviders.UI.ListViewDragDropManager<ItemData> dragMgr;

        /// <summary>
        /// Bound as the list view's ItemsSource, so rows added in Window_Loaded appear as they are
        /// added; sorting changes only the view, never this collection's order.
        /// </summary>
        ObservableCollection<ItemData> ItemsData = new ObservableCollection<ItemData>();

        public Window()
        {
            // Must run first because it creates listView; building the drag manager or setting
            // ItemsSource earlier would use a null field.
            InitializeComponent();
            dragMgr = new WPF.ObneTia.ServiceProviders.UI.ListViewDragDropManager<ItemData>(listView);
            listView.ItemsSource = ItemsData;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Emptied first so that a repeated Loaded event rebuilds the list instead of
            // duplicating rows.
            ItemsData.Clear();
            //遍历程序集
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                //排除GlobalAssemblyCache为true的程序集
                if (a.GlobalAssemblyCache) continue;
                //查找组件所在目录下的程序集
                Type[] types = a.GetTypes();
                // A plain string-prefix test on the assembly's file path against the application
                // root path followed by "Components".
                if (a.Location.StartsWith(Prop.AppRootPath + "Components"))
                {
                    // Created once per matching assembly and shared by every row taken from it.
                    Utilities.AssemblyInfoHelper assemblyInfo = new Utilities.AssemblyInfoHelper(a);
                    //遍历类型
                    foreach (Type type in types)
                    {
                        //查找是公共的，是类，且基类是UserControl（派生自UserControl）的类型
                        if (type.IsPublic && type.IsClass && type.BaseType.FullName == "System.Windows.Controls.UserControl")
                        {
                            // Reached only for types whose immediate base type is UserControl by
                            // full name, so a control deriving from another UserControl subclass
                            // is not listed. GetConstructors returns public instance constructors
                            // only.
                            var hasDefaultConstructor = false;
                            //遍历类型的构造函数
                            foreach (ConstructorInfo cstr in type.GetConstructors())
                            {//查找是否存在无参数构造函数
                                if (cstr.GetParameters().Length == 0)
                                {
                                    hasDefaultConstructor = true;
                                    // One parameterless constructor is enough, so the search stops
                                    // at the first.
                                    break;
                                }
                            }
                            //查找派生自UserControl且存在无参数构造函数的类型
                            if (hasDefaultConstructor)
                            {
                                var item = new ItemData();
                                item.ClassName = type.FullName;
                                //获取CLR特性
                                var attribute = Attribute.GetCustomAttribute(type, typeof(DescriptionAttribute)) as DescriptionAttribute;
                                // A class without a Description attribute gets an empty string
                                // rather than null.
                                item.ClassDescription = attribute == null ? string.Empty : attribute.Description;
                                // The manifest module's file name, for example "MyComponents.dll",
                                // not the assembly's display name.
                                item.AssemblyName = a.ManifestModule.Name;
                                item.AssemblyVersion = assemblyInfo.AssemblyVersion;
                                item.AssemblyTitle = assemblyInfo.Title;
                                // The assembly description is passed both as the resource key and
                                // as the fallback. A resource with that key supplies the shown
                                // text; otherwise the description itself is shown.
                                item.AssemblyDescription = Func.GetResource(assemblyInfo.Description, defaultValue: assemblyInfo.Description).ToString();
                                item.AssemblyCompany = assemblyInfo.Company;
                                ItemsData.Add(item);
                            }
                        }
                    }//查找类型
                }//查找组件所在目录
            }//遍历程序集
        }

        /// <summary>
        /// The column whose header shows the direction template and whose binding path is the
        /// current sort; it stays null until the first sort.
        /// </summary>
        private GridViewColumn lastColumnSorted;

        // Event handler for sorting listView by a column.
        // It is attached to each GridViewColumnHeader object.
        private void GridViewColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            // Get the column object that raised the event.
            if (!(e.OriginalSource is GridViewColumnHeader header))
                return;
            GridViewColumn column = header.Column;
            // Remove arrow from previously sorted header
            if (lastColumnSorted != null)
                lastColumnSorted.HeaderTemplate = null;
            // The view's sort descriptions; changing them re-sorts the displayed items
            // immediately.
            SortDescriptionCollection sorts = listView.Items.SortDescriptions;
            // The direction is computed before RenderSort updates lastColumnSorted, because the
            // toggle depends on the previous column.
            RenderSort(sorts, column, GetSortDirection(sorts, column));
            ResizeGridViewColumn(column);
        }

        private ListSortDirection GetSortDirection(SortDescriptionCollection sorts, GridViewColumn column)
        {
            // Example: clicking a column once gives Ascending, and clicking it again gives
            // Descending. Clicking a different column then gives Ascending. sorts[0] holds the
            // last sort because RenderSort sets lastColumnSorted only right after adding it.
            if (column == lastColumnSorted)
            {
                if (sorts[0].Direction == ListSortDirection.Ascending)
                    return ListSortDirection.Descending;
                else
                    return ListSortDirection.Ascending;
            }
            return ListSortDirection.Ascending;
        }

        private void RenderSort(SortDescriptionCollection sorts, GridViewColumn column, ListSortDirection direction)
        {
            // The template key is "HeaderTemplate" plus the enum name, "HeaderTemplateAscending"
            // or "HeaderTemplateDescending". FindResource throws if that key is missing.
            column.HeaderTemplate = (DataTemplate)listView.FindResource("HeaderTemplate" + direction);
            // Use DisplayMemberBindings to get property name to sort on.
            if (column.DisplayMemberBinding is System.Windows.Data.Binding b)
            {
                // Clearing keeps a single-key sort. A column whose DisplayMemberBinding is not a
                // Binding gets the template but leaves the sort and lastColumnSorted unchanged.
                sorts.Clear();
                sorts.Add(new SortDescription(b.Path.Path, direction));
                lastColumnSorted = column;
            }
        }

        private void ResizeGridViewColumn(GridViewColumn column)
        {
            // NaN means auto width. Pinning it to the actual width first makes the following NaN
            // assignment a real change, so the column re-measures to fit the new header content.
            if (double.IsNaN(column.Width))
                column.Width = column.ActualWidth;
            column.Width = double.NaN;
        }
    }

    /// <summary>
    /// One row of the list. Its properties raise no change notifications, so edits made after a row
    /// is added are not shown.
    /// </summary>
    class ItemData
    {
        public string ClassName { get; set; }
        public string ClassDescription { get; set; }
        public string AssemblyTitle { get; set; }
        public string AssemblyName { get; set; }
        public string AssemblyVersion { get; set; }
        public string AssemblyDescription { get; set; }
        public string AssemblyCompany { get; set; }
    }
}
