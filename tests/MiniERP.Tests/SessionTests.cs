/*
 * Drives the real screens against a running API. Most tests sign in first, create a form and show
 * it so its load handlers send their requests. They then wait for a grid, a label or a message box
 * to change before asserting, because the data arrives asynchronously. The expected counts and
 * amounts come from the records the server holds (two customer types, three sales details today
 * and one yesterday, three refunds), so the dashboard, report and refund figures line up, and
 * changing that data moves them together. ApiHelper.LoginInfo carries the session the requests
 * use. The password test switches it to another user and signs back in as admin in a finally
 * block.
 */
using MiniERP.App_Helper;
using MiniERP.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace MiniERP.Tests
{
    /// <summary>
    /// J1–J9, J14–J16 and J20 against the stand-in, through the screens as MainForm opens them.
    /// </summary>
    public class SessionTests
    {
        /// <summary>
        /// Most screens name their main grid dataGridView1, so that is the default.
        /// </summary>
        private static DataGridView Grid(object form, string name = "dataGridView1")
        {
            return Ui.Get<DataGridView>(form, name);
        }

        /// <summary>
        /// A user id of one space is refused like an empty one. A wrong password leaves
        /// DialogResult at None, so the dialog stays open. The right password closes it with OK,
        /// fills LoginInfo, remembers the user id locally and loads the shared warehouse and
        /// category lists.
        /// </summary>
        [Fact]
        public void SignInRefusesThenOpensTheSession()
        {
            Ui.Run(async () =>
            {
                var login = new Login();
                login.Show();
                var button = Ui.Get<Button>(login, "btLogin");
                Ui.Type(login, "txtUserId", " ");
                Ui.Click(button);
                await Ui.Said("用户名不能为空");
                Ui.Type(login, "txtUserId", "admin");
                Ui.Type(login, "txtPassword", "wrong");
                Ui.Click(button);
                await Ui.Said("用户名或密码错误");
                Assert.Equal(DialogResult.None, login.DialogResult);

                Ui.Type(login, "txtPassword", "admin123");
                Ui.Click(button);
                await Ui.Until(() => login.DialogResult == DialogResult.OK, "the sign-in");
                Assert.Equal("管理员", ApiHelper.LoginInfo.UserName);
                Assert.Equal("admin", LocalSettings.Instance.UserId);
                Assert.Contains(Resources.WarehouseList, w => w.WarehouseName == "主仓");
                Assert.Contains(Resources.CategoryList, c => c.CategoryName == "智能手机");
            });
        }

        [Fact]
        public void ProgramSavesLocalSettingsWhenTheSignInIsCancelled()
        {
            Ui.Run(async () =>
            {
                // Signing in first leaves admin as the remembered user id that the login form is
                // filled with.
                await Ui.SignIn();
                string shown = null;
                Ui.OnDialog = dialog =>
                {
                    shown = Ui.Get<TextBox>(dialog, "txtUserId").Text;
                    Ui.Click(Ui.Get<Button>(dialog, "btCancel"));
                };
                // Main is found by reflection because it is a non-public static method. Cancelling
                // the login it shows must open no MainForm and must still write LocalSettings.json
                // beside the assembly with the user id and the server address.
                var main = typeof(Login).Assembly.GetType("MiniERP.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                main.Invoke(null, null);
                Assert.Equal("admin", shown);
                Assert.Null(Ui.Open<MainForm>());
                var saved = JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Login).Assembly.Location), "LocalSettings.json")));
                Assert.Equal("admin", (string)saved["UserId"]);
                Assert.Equal(LocalSettings.Instance.ServerUrl, (string)saved["ServerUrl"]);
            });
        }

        [Fact]
        public void StartMenuListsEveryScreenAndOpensIt()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var main = new MainForm();
                main.Show();
                // The menu texts must match the enum dictionary values in the same order.
                var start = Ui.Get<TitleBarButton>(main, "titleBarButton1");
                Ui.Click(start);
                Assert.True(start.Menu.Visible);
                var entries = AppUtility.GetDictionaryFromEnum(typeof(TitleBarButton.StartMenu));
                Assert.Equal(entries.Values, start.Menu.Items.Cast<ToolStripItem>().Select(x => x.Text));

                var dialogs = new List<string>();
                Ui.OnDialog = dialog =>
                {
                    dialogs.Add(dialog.GetType().Name);
                    dialog.Close();
                };
                foreach (ToolStripItem item in start.Menu.Items)
                {
                    Ui.Call(item, "OnClick", EventArgs.Empty);
                }
                // Of the nine entries, three open modal dialogs, which the handler closes: the
                // item picker twice and the password dialog. Six open ordinary screens, and no
                // ItemHistory form is open at the end.
                await Ui.Until(() => dialogs.Count == 3, "the pickers and the password dialog");
                Assert.Equal(new[] { "ItemSearch", "ItemSearch", "AlterPassword" }, dialogs);
                var opened = Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name).ToList();
                foreach (var screen in new[] { "CustomerType", "AfterSaleLog", "InventoryBatchAdd", "ItemSearch", "RefundMaintain", "SalesDailyReport" })
                {
                    Assert.Contains(screen, opened);
                }
                Assert.DoesNotContain("ItemHistory", opened);
            });
        }

        [Fact]
        public void ScreenStatusShowsInTheMainWindow()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var main = new MainForm();
                main.Show();
                // OpenDockContent opens the item search screen in the main window. After a search,
                // the main status label must show the same text as the search control, starting
                // with the count prefix.
                NotifyHelper.OpenDockContent(this, new NotifyHelper.DockContentEventArgs(TitleBarButton.StartMenu.ItemSearch));
                var search = Ui.Open<Item.ItemSearch>();
                search.Search();
                var status = Ui.Get<ToolStripStatusLabel>(main, "lblStatus");
                await Ui.Until(() => status.Text.StartsWith("共"), "the status text");
                Assert.Equal(Ui.Get<Item.ItemSearchUC>(search, "itemSearchUC1").StatusText, status.Text);
            });
        }

        [Fact]
        public void DashboardShowsTodaysBestSellersWithTotals()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var main = new MainForm();
                main.Show();
                var widget = Ui.Get<Forms.Widgets.LatestSalesItem>(main, "latestSalesItem1");
                // The title counts the distinct items sold today. The first row is ZN0001 with
                // quantity 3, price 32 and margin 14, and the totals 4, 37 and 15 leave quantity
                // 1, price 5 and margin 1 for the other item.
                await Ui.Until(() => widget.Title == "今日热销商品（2种）", "the title count, now " + widget.Title);
                var grid = Grid(widget);
                Assert.Equal("ZN0001", grid.Rows[0].Cells["ColumnItemId"].Value);
                Assert.Equal(new object[] { 3, 32m, 14m }, new[] { "ColumnQty", "ColumnPrice", "ColumnMargin" }.Select(c => grid.Rows[0].Cells[c].Value));
                var summary = grid.Controls.OfType<Controls.SummaryControlContainer>().Single();
                Assert.Equal(new[] { 4m, 37m, 15m }, new[] { "ColumnQty", "ColumnPrice", "ColumnMargin" }.Select(summary.Sum));

                // OpenMore opens the daily sales report.
                widget.OpenMore();
                Assert.NotNull(Ui.Open<SalesOrder.SalesDailyReport>());
            });
        }

        [Fact]
        public void DailyReportListsTheDetailsOfTheChosenDay()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var report = new SalesOrder.SalesDailyReport();
                report.Show();
                var grid = Grid(report);
                // Showing the report loads today's details: two lines of SO001 and one of SO002.
                // Their memo joins the order memo and the detail memo, and the totals of 4 and 15
                // match the dashboard. Choosing yesterday and searching again leaves SO003 alone.
                await Ui.Until(() => grid.Rows.Count == 3, "today's details");
                Assert.Equal(new[] { "SO001", "SO001", "SO002" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ColumnOrderId"].Value));
                Assert.Equal("今天一; 甲", grid.Rows[0].Cells["ColumnMemo"].Value);
                var summary = grid.Controls.OfType<Controls.SummaryControlContainer>().Single();
                Assert.Equal(4m, summary.Sum("ColumnQty"));
                Assert.Equal(15m, summary.Sum("ColumnTotalMargin"));

                Ui.Get<DateTimePicker>(report, "dateDay").Value = DateTime.Today.AddDays(-1);
                Ui.Click(Ui.Get<Button>(report, "btSearch"));
                await Ui.Until(() => grid.Rows.Count == 1, "yesterday's detail");
                Assert.Equal("SO003", grid.Rows[0].Cells["ColumnOrderId"].Value);

                // A customer name holding '&' is sent as one value.
                var filter = new SalesOrder.Helper.OrderFilter { BeginTime = DateTime.Today.AddDays(-1), EndTime = DateTime.Today.AddDays(1), CustomerName = "&孙七" };
                // The window from yesterday to tomorrow covers both days, so SO003 being the only
                // match shows the whole name reached the server as the filter.
                Assert.Equal(new[] { "SO003" }, (await new SalesOrder.Helper.OrderHelper().GetOrder(filter)).Select(o => o.OrderId));
            });
        }

        [Fact]
        public void PasswordChangeRefusesThenKeepsTheSessionWorking()
        {
            Ui.Run(async () =>
            {
                // Signing in as the clerk keeps the admin password unchanged for the other tests.
                // Each attempt fills the three boxes, submits and waits for one message. The
                // refusals cover mismatched entries, an empty old password, a new password under
                // four characters and a wrong old password.
                await Ui.SignIn("clerk");
                try
                {
                    var form = new Account.AlterPassword();
                    form.Show();
                    var submit = Ui.Get<Button>(form, "btnSubmit");
                    Func<string, string, string, string, Task> attempt = async (oldPassword, newPassword, again, message) =>
                    {
                        Ui.Type(form, "txtOldPassword", oldPassword);
                        Ui.Type(form, "txtNewPassword", newPassword);
                        Ui.Type(form, "txtNewPassword2", again);
                        Ui.Click(submit);
                        await Ui.Said(message);
                    };
                    await attempt("admin123", "new-pass", "other", "两次密码输入不一致");
                    await attempt("", "new-pass", "new-pass", "原始密码不能为空");
                    await attempt("admin123", "abc", "abc", "新密码长度不能少于4个字符");
                    await attempt("wrong", "new-pass", "new-pass", "修改失败");
                    await attempt("admin123", "new-pass", "new-pass", "修改成功");
                    // After success, LoginInfo holds the hash of the new password, and a further
                    // request still answers as the clerk, so the session goes on with the new
                    // credentials.
                    Assert.Equal(new Security().HashPassword("new-pass"), ApiHelper.LoginInfo.Password);
                    var session = await ApiHelper.GetAsync<LoginInfo>("api/Users/Login");
                    Assert.Equal("店员", session.UserName);
                }
                finally
                {
                    await Ui.SignIn();
                }
            });
        }

        [Fact]
        public void CustomerTypesAreListedAddedUpdatedAndDeleted()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var form = new Customer.CustomerType();
                form.Show();
                var grid = Grid(form);
                var submit = Ui.Get<Button>(form, "btnSubmit");
                Func<IEnumerable<int>> rates = () => grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["ColumnDiscountRate"].Value);
                await Ui.Until(() => grid.Rows.Count == 2, "the list");
                // Types are listed by discount rate from high to low. So a new rate of 90 lands
                // between 95 and 85, and changing it to 80 moves it last. A rate of zero is
                // refused.
                Assert.Equal(new[] { 95, 85 }, rates());

                Ui.Click(submit);
                await Ui.Said("类型名称不能为空");
                Ui.Type(form, "txtCustomerTypeName", "银卡会员");
                Ui.Type(form, "txtDiscountRate", "0");
                Ui.Click(submit);
                await Ui.Said("折扣必须为大于零的数字");

                Ui.Type(form, "txtDiscountRate", "90");
                Ui.Click(submit);
                await Ui.Said("添加成功");
                await Ui.Until(() => rates().SequenceEqual(new[] { 95, 90, 85 }), "the new type in order");

                // Clicking the second row loads it into the boxes, and the filled Tag marks the
                // form as editing that row.
                Ui.Call(form, "dataGridView1_CellClick", grid, new DataGridViewCellEventArgs(0, 1));
                var name = Ui.Get<TextBox>(form, "txtCustomerTypeName");
                await Ui.Until(() => name.Tag != null, "the row in the boxes");
                Assert.Equal("银卡会员", name.Text);
                Ui.Type(form, "txtDiscountRate", "80");
                Ui.Click(submit);
                await Ui.Said("更新成功");
                await Ui.Until(() => rates().SequenceEqual(new[] { 95, 85, 80 }), "the updated type");

                // The delete asks for confirmation naming the type, and afterwards the list is
                // back to two rows.
                Ui.Call(form, "btnDelete_Click", null, EventArgs.Empty);
                await Ui.Said("删除成功");
                Assert.Contains(Ui.Messages, m => m.Contains("确定要删除“银卡会员”的会员类型吗？"));
                await Ui.Until(() => grid.Rows.Count == 2, "the list without it");
                // The deleted type can't be deleted or updated again: the form is back to adding.
                Assert.Equal(new object[] { "添加", false, "" }, new object[] { submit.Text, Ui.Get<Button>(form, "btnDelete").Enabled, name.Text });
            });
        }

        [Fact]
        public void AfterSaleLogsAreFoundByIdAndDays()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var form = new AfterSale.AfterSaleLog();
                form.Show();
                var grid = Grid(form);
                var range = Ui.Get<Controls.MyDateRange>(form, "dateLogTime");
                // The helper clears DataSource first so the wait sees the new result rather than
                // the old one. It then sets the range and the id and returns the row count.
                Func<DateTime, DateTime, string, Task<int>> search = async (begin, end, id) =>
                {
                    grid.DataSource = null;
                    range.BeginDate = begin;
                    range.EndDate = end;
                    Ui.Type(form, "txtAfterSaleId", id);
                    Ui.Click(Ui.Get<Button>(form, "btSearch"));
                    await Ui.Until(() => grid.DataSource != null, "the logs");
                    return grid.Rows.Count;
                };
                var today = DateTime.Today;
                // Over yesterday and today, AS001 finds two logs. A partial id finds today's
                // single log, and a blank id matches every log in its range.
                Assert.Equal(2, await search(today.AddDays(-1), today, "AS001"));
                Assert.Equal(1, await search(today, today, "AS00"));
                Assert.Equal("已完成", grid.Rows[0].Cells["ColumnStatus"].Value);
                Assert.Equal(2, await search(today, today.AddDays(1), ""));
                Assert.Equal(0, await search(today.AddDays(-1), today, "AS002"));
            });
        }

        [Fact]
        public void RefundsShowTotalsAndDetailsAndAreDeleted()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var form = new SalesOrder.RefundMaintain();
                form.Show();
                var grid = Grid(form, "dgSalesRufund");
                // The button loads all refunds into the upper grid and fills the total boxes.
                Ui.Click(Ui.Get<Button>(form, "btSelectOrder"));
                await Ui.Until(() => grid.Rows.Count == 3, "the refunds");
                // SO001 has two refunds, and its sales and margin count once.
                Assert.Equal(new[] { "3", "82.00", "24.00", "26.00", "-7.00" },
                    new[] { "txtOrderCount", "txtTotalAmount", "txtTotalRefundAmount", "txtTotalMargin", "txtTotalRefundMargin" }.Select(n => Ui.Get<TextBox>(form, n).Text));

                var details = Grid(form, "dgSalesRufundDetail");
                // Selecting a refund row fills the detail grid with that refund's lines. The
                // detail columns are read by index, with 9 and 10 holding 20 and 9.
                grid.Rows[0].Selected = true;
                Assert.Equal(1, details.Rows.Count);
                Assert.Equal("ZN0001", details.Rows[0].Cells[1].Value);
                Assert.Equal(20m, details.Rows[0].Cells[9].Value);
                Assert.Equal(9m, details.Rows[0].Cells[10].Value);

                // A right-click inside a cell of the first row selects it for the context menu.
                // The menu's delete entry removes that refund and brings the count box to 2.
                var cell = grid.GetCellDisplayRectangle(1, 0, false);
                Ui.Call(form, "dgSalesRufund_MouseDown", grid, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0));
                Ui.Call(grid.ContextMenuStrip.Items["menuDeleteRefund"], "OnClick", EventArgs.Empty);
                await Ui.Said("删除成功");
                await Ui.Until(() => grid.Rows.Count == 2 && Ui.Get<TextBox>(form, "txtOrderCount").Text == "2", "the list without it");
            });
        }

        [Fact]
        public void ConfigLoadsFromTheServerAndSavesEverySetting()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                var config = App_Helper.Config.Instance;
                // Load reads the stored settings into lists and into typed properties, such as a
                // float print width and a boolean flag.
                await config.Load();
                Assert.Equal(new[] { "采购入库", "其他入库" }, config.InventoryTypeList);
                Assert.Equal(new[] { "华为", "小米" }, config.BrandList);
                Assert.Equal(80.5f, config.PrintWidth);
                Assert.True(config.EnableIdentityCode);

                // Changed is a static event, so the handler is detached before the last checks to
                // leave later tests unaffected.
                int changed = 0;
                EventHandler<EventArgs> handler = (sender, e) => changed++;
                App_Helper.Config.Changed += handler;
                config.PrintTitle = "测试标题";
                // A refused save reaches the caller and raises no change.
                var password = ApiHelper.LoginInfo.Password;
                // A wrong password makes the server refuse the save. The real password is put back
                // before the second save, which must raise Changed exactly once.
                ApiHelper.LoginInfo.Password = "wrong";
                await Assert.ThrowsAnyAsync<Exception>(() => config.Save());
                ApiHelper.LoginInfo.Password = password;
                Assert.Equal(0, changed);
                await config.Save();
                App_Helper.Config.Changed -= handler;
                Assert.Equal(1, changed);
                // The stored set has PrintTitle with its new value and OrderType as an empty
                // string. It has no entry for the derived BrandList or for the Instance property.
                var stored = await ApiHelper.GetAsync<List<Models.Config>>("api/Configs/Get", false);
                Assert.Equal("测试标题", stored.Single(c => c.ConfigName == "PrintTitle").ConfigValue);
                Assert.Equal("", stored.Single(c => c.ConfigName == "OrderType").ConfigValue);
                Assert.DoesNotContain(stored, c => c.ConfigName == "BrandList" || c.ConfigName == "Instance");
            });
        }

        [Fact]
        public void SharedListsAreCopiedWithAnAllEntry()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                await Resources.LoadResources();
                int count = Resources.WarehouseList.Count;
                // GetWarehouseList(true) returns a new list with an all entry, id 0, in front, and
                // leaves the shared list at its count. Without the flag the list has the shared
                // count, and GetCategoryList takes a custom caption for that entry.
                var list = Resources.GetWarehouseList(true);
                Assert.Equal(count + 1, list.Count);
                Assert.Equal(0, list[0].WarehouseId);
                Assert.Equal("全部", list[0].WarehouseName);
                Assert.Equal(count, Resources.WarehouseList.Count);
                Assert.Equal(Resources.WarehouseList.Count, Resources.GetWarehouseList().Count);
                Assert.Equal("所有", Resources.GetCategoryList(true, "所有")[0].CategoryName);
            });
        }

        [Fact]
        public void ErrorsAreLoggedUnlessTheNetworkFailed()
        {
            Ui.Run(async () =>
            {
                await Ui.SignIn();
                // MessageBoxError shows one fixed text for a network failure and writes no log.
                // Another exception shows its own message and is written to the error log. The log
                // is deleted first so that the absence check means something.
                var log = AppUtility.ErrorLogPath;
                File.Delete(log);
                // A port that was free a moment ago: nothing listens on it.
                var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                listener.Stop();
                var lost = await Assert.ThrowsAsync<WebException>(() => ApiHelper.GetAsync<string>("http://" + listener.LocalEndpoint + "/api/Configs/Get"));
                AppUtility.MessageBoxError(lost);
                Assert.Equal("网络连接异常，请稍后再试。", Ui.Messages.Single());
                Assert.False(File.Exists(log));

                try { throw new InvalidOperationException("库存不足"); }
                catch (Exception ex) { AppUtility.MessageBoxError(ex); }
                Assert.Equal("库存不足", Ui.Messages.Last());
                Assert.Contains("错误信息：库存不足", File.ReadAllText(log));

                // A refused request shows the server's message; GetAsync throws it.
                ApiHelper.MessageBox(await ApiHelper.PostAsync(new Warehouse(), "api/Warehouses/Create"));
                await Ui.Said("仓库名称不能为空");
                // The refused GetAsync raises a plain Exception, checked by exact type, carrying
                // the server's text as its message.
                var refused = await Assert.ThrowsAsync<Exception>(() => ApiHelper.GetAsync<CustomerType>("api/CustomerType/Get/999"));
                Assert.Equal("会员类型不存在。", refused.Message);
            });
        }
    }
}
