/*
 * A combo box whose items are replaced on each call by a list of strings, optionally headed by a
 * caption entry.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiniERP.Controls
{
    public class MyComboBox : ComboBox
    {
        /// <summary>
        /// 绑定配置值列表，insertAll时把text放在第一项，并选中第一项
        /// </summary>
        public void BindConfigValue(List<string> list, bool insertAll, string text)
        {
            Items.Clear();
            if (insertAll)
            {
                Items.Add(text);
            }
            foreach (var item in list)
            {
                Items.Add(item);
            }
            // This selects the first item, which is the caption when insertAll is set. An empty
            // list without insertAll leaves nothing selected.
            if (Items.Count > 0)
            {
                SelectedIndex = 0;
            }
        }
    }
}
