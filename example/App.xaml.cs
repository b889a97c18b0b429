using System.IO;
using System.Reflection;
using System.Windows;

namespace AlveVan.Example
{
    public partial class App : Define
    {
        /// <summary>
        /// Loads the component assemblies, since the component browser lists only types of
        /// assemblies already loaded from the Components folder.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            string components = Prop.AppRootPath + "Components";
            if (Directory.Exists(components))
            {
                foreach (string file in Directory.GetFiles(components, "*.dll"))
                {
                    Assembly.LoadFrom(file);
                }
            }
            base.OnStartup(e);
        }
    }
}
