/*
 * Shows a read-only history window for one item. The constructor fills the header boxes from its
 * arguments and starts two independent requests, one for price changes and one for inventory
 * transfers, and each result is bound to its own grid. The grids use the designer's columns,
 * matched by DataPropertyName. Request errors go to an error box instead of being thrown.
 */
using MiniERP.App_Helper;
using MiniERP.Models;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiniERP.Item
{
    public partial class ItemHistory : FormBase
    {
        public ItemHistory(string itemId, string itemName, string specification, string model)
        {
            // Must run first, because it creates the text boxes and grids used below.
            InitializeComponent();
            
            txtItemId.Text = itemId;
            txtItemName.Text = itemName;
            txtSpecification.Text = specification;
            txtModel.Text = model;

            // Neither call is awaited, so the constructor returns before any data arrives, and the
            // two grids may fill in either order.
            BindPriceLog(itemId);
            BindInventoryLog(itemId);
        }

        private void ItemHistory_Load(object sender, EventArgs e)
        {
            dgvPriceLog.AutoGenerateColumns = false;
            dgvInventoryTransferLog.AutoGenerateColumns = false;
        }

        private async void BindPriceLog(string itemId)
        {
            try
            {
                var data = await ApiHelper.GetAsync<List<Price>>("api/Prices/Log/" + itemId, false);
                dgvPriceLog.DataSource = new BindingCollection<Price>(data);
            }
            catch (Exception ex)
            {
                // Because the method is async void, this catch is the only place a failed request
                // is seen, and the grid keeps whatever source it had.
                AppUtility.MessageBoxError(ex);
            }
        }

        private async void BindInventoryLog(string itemId)
        {
            try
            {
                var data = await ApiHelper.GetAsync<List<InventoryTransferLog>>("api/Inventories/TransferLog?itemId=" + itemId, false);
                dgvInventoryTransferLog.DataSource = new BindingCollection<InventoryTransferLog>(data);

            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
        }
    }
}
