/*
 * Edits one font preference held as text in pvalue, with a button that opens a Windows Forms font
 * dialog, and forwards changes to the owning object through Func.SetComponentProperty under its
 * key. Focus loss, dialog confirmation and a repeat SetPropertyValue each compare the text against
 * preValue before sending, and the first SetPropertyValue only records the value. Text becomes a
 * font through Func.ConvertStringToFont and goes back to text through the TypeConverter of
 * System.Drawing.Font.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Forms;
using UserControl = System.Windows.Controls.UserControl;

namespace AlveVan.Preference
{
    /// <summary>
    /// FontItem.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FontItem : UserControl, ItemInterface
    {
        DispatcherObject uc;
        String key;
        String preValue;
        String param;
        String comment;

        public FontItem(DispatcherObject uc, String key, String name, String comment, String param)
        {
            this.uc = uc;
            this.key = key;
            this.param = param;
            this.comment = comment;
           

            InitializeComponent();
            this.pvalue.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(pvalue_LostKeyboardFocus);
            this.pname.Content = name;
        }

        void pvalue_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (preValue != this.pvalue.Text)
            {
                preValue = this.pvalue.Text;
                Func.SetComponentProperty(uc, key, this.pvalue.Text);
            }
        }

        public void SetPropertyValue(object value)
        {
            this.pvalue.Text = value.ToString();
            // While preValue is null this only loads the text; later calls send the new text when
            // it differs.
            if (preValue != null && preValue != this.pvalue.Text)
            {
                Func.SetComponentProperty(uc, key, this.pvalue.Text);
            }
            this.preValue = this.pvalue.Text;
        }

        public String GetPropertyValue()
        {
            return this.pvalue.Text;
        }

        public String GetPropertyKey()
        {
            return key;
        }

        public String GetComment()
        {
            return this.comment;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            FontDialog fontChooser = new FontDialog();
            // Colour and effects options are hidden in the dialog.
            fontChooser.ShowColor = false;
            fontChooser.ShowEffects = false;

            // The dialog opens with the font parsed from the current text already selected.
            fontChooser.Font = Func.ConvertStringToFont(this.pvalue.Text);
            // Cancelling leaves both the text and preValue untouched.
            if (fontChooser.ShowDialog() != DialogResult.OK)
                return;
            // The Font TypeConverter writes the chosen font in its standard string form, which
            // becomes the stored text.
            System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font));

            this.pvalue.Text = converter.ConvertToString(fontChooser.Font);

            // Choosing the font already shown yields the same text, so nothing is sent.
            if (this.pvalue.Text != this.preValue)
            {
                preValue = this.pvalue.Text;
                Func.SetComponentProperty(uc, key, this.pvalue.Text);
            }
        }
    }
}
