/*
 * Text prompt: OK copies the text box into inputData and closes, Cancel clears it and closes, and
 * GetInput returns what was stored, which is empty until OK runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Xceed.Wpf.Toolkit;

namespace AlveVan.Component.Browser {
    public partial class InputBox : System.Windows.Window {
        private string inputData = string.Empty;
        public InputBox() {
            InitializeComponent();
        }

        public string GetInput() {
            return inputData;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e) {
            inputData = string.Empty;
            this.Close();
        }

        private void Ok_Click(object sender, RoutedEventArgs e) {
            inputData = Input.Text;
            this.Close();
        }
    }

}
