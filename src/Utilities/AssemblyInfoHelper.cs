/*
 * Reads identity details from the single Assembly given at construction. Each property looks its
 * attribute up again on every read, and nothing is cached.
 */
using System.Reflection;

namespace AlveVan.Utilities
{
    /// <summary>
    /// An assembly's version, title, description and company; an absent attribute reads as an
    /// empty string.
    /// </summary>
    public class AssemblyInfoHelper
    {
        /// <summary>
        /// Set once in the constructor and never checked for null.
        /// </summary>
        private Assembly assembly;

        public AssemblyInfoHelper(Assembly assembly)
        {
            this.assembly = assembly;
        }

        /// <summary>
        /// Taken from the assembly's name rather than from an attribute, so it has no empty-string
        /// case like the three properties below.
        /// </summary>
        public string AssemblyVersion { get { return assembly.GetName().Version.ToString(); } }

        public string Title
        {
            get
            {
                AssemblyTitleAttribute attribute = assembly.GetCustomAttribute<AssemblyTitleAttribute>();
                return attribute == null ? string.Empty : attribute.Title;
            }
        }

        public string Description
        {
            get
            {
                AssemblyDescriptionAttribute attribute = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>();
                return attribute == null ? string.Empty : attribute.Description;
            }
        }

        public string Company
        {
            get
            {
                AssemblyCompanyAttribute attribute = assembly.GetCustomAttribute<AssemblyCompanyAttribute>();
                return attribute == null ? string.Empty : attribute.Company;
            }
        }
    }
}
