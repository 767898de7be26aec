/*
 * Shows a widget listing today's per-item sales statistics. The constructor sets up the grid once,
 * RefreshData fetches the stats from the API and rebinds the grid, and OpenMore asks for the daily
 * sales report to be opened.
 */
using System;
using System.Collections.Generic;
using MiniERP.App_Helper;
using MiniERP.Models.Sales;

namespace MiniERP.Forms.Widgets
{
    public partial class LatestSalesItem :WidgetBase
    {
        public LatestSalesItem()
        {
            InitializeComponent();
            Title = "今日热销商品";
            // Columns come from the designer through DataPropertyName, so auto-generation stays
            // off to avoid duplicate columns.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.ShowRowNumber();
            // These names must match the designer's column names for the summary row to total
            // them.
            dataGridView1.ShowSummary(new[] { "ColumnQty", "ColumnPrice", "ColumnMargin" });
        }

        public override async void RefreshData()
        {
            try
            {
                // The range is one calendar day: begin is today and end is tomorrow, both
                // formatted as yyyy-MM-dd.
                string query = string.Format("api/SalesOrder/GetItemStat?begin={0}&end={1}", DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"));
                var items = await ApiHelper.GetAsync<List<SalesItemStat>>(query, false);
                dataGridView1.DataSource= new BindingCollection<SalesItemStat>(items);
                // A null result shows a count of 0.
                Title = string.Format("今日热销商品（{0}种）", items == null ? 0 : items.Count);
            }
            catch (Exception exception)
            {
                // Failures show in an error box instead of escaping this async void method.
                AppUtility.MessageBoxError(exception);
            }
        }

        public override void OpenMore()
        {
            NotifyHelper.OpenDockContent(this,new NotifyHelper.DockContentEventArgs(TitleBarButton.StartMenu.SalesDailyReport));
        }
    }
}
