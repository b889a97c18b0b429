// Stand-in for the Extended WPF Toolkit, which the package registry does not serve.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A plain text box; InputBox reads its Text.
    /// </summary>
    public class WatermarkTextBox : TextBox
    {
    }
}
