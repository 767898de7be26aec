/*
 * Sends the cleaned order id and date range to the after-sale log API and binds the returned list
 * to the designer's read-only grid.
 */
using MiniERP.App_Helper;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiniERP.AfterSale
{
    public partial class AfterSaleLog : FormBase
    {
        public AfterSaleLog()
        {
            InitializeComponent();
            // Turned on here because InitializeComponent sets EnableDate to false.
            dateLogTime.EnableDate = true;
        }

        private async void btSearch_Click(object sender, EventArgs e)
        {
            // Disabled while the request is awaited so repeated clicks cannot start overlapping
            // queries; the finally block turns it back on even when the request throws.
            btSearch.Enabled = false;
            try
            {
                var id = StringHelper.TransactSQLInjection(txtAfterSaleId.Text, 12);
                // An unset bound is sent as DateTime.MinValue, which formats as 0001-01-01.
                var begin = dateLogTime.BeginDate ?? DateTime.MinValue;
                var end = dateLogTime.EndDate ?? DateTime.MinValue;
                var action = string.Format("api/AfterSale/GetLog?id={0}&begin={1}&end={2}", id, begin.ToString("yyyy-MM-dd"), end.ToString("yyyy-MM-dd"));
                var logs = await ApiHelper.GetAsync<List<Models.AfterSaleLog>>(action, false);
                dataGridView1.DataSource = new BindingCollection<Models.AfterSaleLog>(logs);
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
            finally
            {
                btSearch.Enabled = true;
            }
        }
    }
}
