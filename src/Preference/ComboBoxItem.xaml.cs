/*
 * Preference row backed by a combo box whose options come from a comma-separated param. Each entry
 * is either a bare label or label:value. Labels fill the list, and paired values go into
 * itemsValue. Picking an option or calling SetPropertyValue forwards the label to the owner via
 * Func.SetComponentProperty, or label:value with the paired value when one exists.
 * GetPropertyValue returns the same form.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace AlveVan.Preference {
    /// <summary>
    /// ComboBoxItem.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ComboBoxItem : UserControl, ItemInterface {
        private DispatcherObject uc;
        string key, preValue, comment;
        Dictionary<string, object> itemsValue = new Dictionary<string,object>();

        public ComboBoxItem(DispatcherObject uc, string key, string name, string comment, string param) {
            this.uc = uc;
            this.key = key;
            this.comment = comment;
            InitializeComponent();

            // value 값 파싱
            string[] splitedComboBoxValues = param.Split(',');
            foreach (string value in splitedComboBoxValues) {
                string[] splitedItem = value.Split(':');
                // For example, param "Low:1,High" lists both labels but maps only Low to "1". An
                // entry such as "a:b:c" lists "a" and stores no value.
                if (splitedItem.Length == 2) {
                    itemsValue[splitedItem[0]] = splitedItem[1];
                }
                pvalue.Items.Add(splitedItem[0]);
            }
            pname.Content = name;
            pvalue.SelectionChanged += new SelectionChangedEventHandler(Value_SelectionChanged);
        }

        void Value_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SetPropertyValue(pvalue.SelectedValue);
        }

        public void SetPropertyValue(object value) {
            if (value == null)
                return;
            try {
                string[] splitedValue = value.ToString().Split(':');
                // Only the text before the first colon is used, so "Low:1" and "Low" both select
                // Low. Setting SelectedValue raises SelectionChanged, which calls back here; the
                // preValue check makes that reentrant call return without forwarding twice.
                if (splitedValue[0] != null && preValue != splitedValue[0]) // set할때 두번호출 되는경우 제거
                {
                    preValue = splitedValue[0];
                    pvalue.SelectedValue = splitedValue[0];
                    if (itemsValue.ContainsKey(splitedValue[0])) {
                        string comboItem = splitedValue[0] + ':' + itemsValue[splitedValue[0]];
                        Func.SetComponentProperty(uc, key, comboItem, true, itemsValue[splitedValue[0]]);
                    } else
                        Func.SetComponentProperty(uc, key, splitedValue[0], true);
                }
            } catch (Exception e) {
                Func.SystemLogger(Define.LogStatus.Exception, this, e.Message);
            }
        }

        public string GetPropertyValue() {
            string value = pvalue.SelectedValue.ToString();
            if (itemsValue.ContainsKey(value)) {
                return value + ':' + itemsValue[value];
            } else
                return value;
        }

        public string GetPropertyKey() {
            return key;
        }

        public string GetComment() {
            return comment;
        }
    }
}
