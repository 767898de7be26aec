/*
 * Checks helpers, model properties and custom controls on their own: configuration strings split
 * into lists, text and type conversions, deep value comparison, enum parsing and listing, derived
 * amounts and captions on the models, and the formatting, colouring, summing and drawing done by
 * the WinForms controls. Pure helpers are called directly. Each control test builds its controls
 * inside Ui.Run, and the grid test shows a form so that layout and painting really happen.
 * Config.Instance is one shared object, so values written here stay in place for any later test in
 * the same run.
 */
using MiniERP.App_Helper;
using MiniERP.Controls;
using MiniERP.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace MiniERP.Tests
{
    /// <summary>
    /// J17–J19: the helpers, controls and model rules that need no server.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Each list property is worked out from its raw string. Entries split on ASCII or
        /// full-width commas, on either semicolon and on line breaks, each part is trimmed, and
        /// blank parts are dropped. So the brand string with a space-only middle part gives two
        /// entries, and the memo string gives four.
        /// </summary>
        [Fact]
        public void ConfigListsSplitBySeparatorsAndDropEmptyParts()
        {
            var config = App_Helper.Config.Instance;
            config.Brand = " 华为, ,小米 ";
            config.ItemUnit = "个，台";
            config.PrintButtomMemo = "第一条;第二条；第三条" + Environment.NewLine + "第四条";
            // A null source string must give an empty list, not null or an exception.
            config.OrderType = null;
            Assert.Equal(new[] { "华为", "小米" }, config.BrandList);
            Assert.Equal(new[] { "个", "台" }, config.ItemUnitList);
            Assert.Equal(4, config.PrintButtomMemoList.Count);
            Assert.Empty(config.OrderTypeList);
        }

        /// <summary>
        /// The expected results show the order of work. Quotes, semicolons and the double dash are
        /// removed and the ends trimmed before the length cut, so the first input becomes abcd and
        /// is then cut to abc. Cutting first would leave a single letter, and trimming after the
        /// cut would leave ab. An inner space survives, and null gives an empty string.
        /// </summary>
        [Fact]
        public void TransactSQLInjectionDropsQuotesAndCutsToLength()
        {
            Assert.Equal("abc", AppUtility.TransactSQLInjection(" a'b;c--d ", 3));
            Assert.Equal("O Brien", AppUtility.TransactSQLInjection("O' Brien", 50));
            Assert.Equal("", AppUtility.TransactSQLInjection(null, 10));
        }

        /// <summary>
        /// ToBool accepts only the exact text 1, so a leading space and null both read as false.
        /// The SQLite text is zero-padded and uses a 24-hour clock, as the afternoon hour shows.
        /// </summary>
        [Fact]
        public void ConvertHelperReadsOnlyExactOne()
        {
            Assert.Equal("1", ConvertHelper.ToChar(true));
            Assert.Equal("0", ConvertHelper.ToChar(false));
            Assert.True(ConvertHelper.ToBool("1"));
            Assert.False(ConvertHelper.ToBool(" 1"));
            Assert.False(ConvertHelper.ToBool(null));
            Assert.Equal("2024-03-05 14:07:09", ConvertHelper.ToSqliteDateTime(new DateTime(2024, 3, 5, 14, 7, 9)));
        }

        [Fact]
        public void CompareTypeComparesValuesAndNestedObjects()
        {
            // The two refunds differ only inside the nested order object. True for equal names
            // shows that nested objects are compared by value, and false for different names shows
            // that their values are read.
            Func<string, SalesRefund> refund = name => new SalesRefund { RefundId = 1, Memo = "m", SalesOrder = new SalesOrderSearch { CustomerName = name } };
            Assert.True(AppUtility.CompareType(refund("a"), refund("a")));
            Assert.False(AppUtility.CompareType(refund("a"), refund("b")));
            Assert.False(AppUtility.CompareType(new Warehouse { Memo = "x" }, new Warehouse()));
            // The type argument is written out because two null literals give nothing to infer it
            // from.
            Assert.True(AppUtility.CompareType<Warehouse>(null, null));
            Assert.False(AppUtility.CompareType(new Warehouse(), null));
            Assert.False(AppUtility.CompareType(new object(), new object()));
            // Inventory keeps its identities in a list, so these two asserts show that list
            // elements are compared item by item too.
            Func<string, Models.Inventory> stock = code => new Models.Inventory { Identities = new List<Identity> { new Identity { IdentityCode = code } } };
            Assert.True(AppUtility.CompareType(stock("1"), stock("1")));
            Assert.False(AppUtility.CompareType(stock("1"), stock("2")));
        }

        [Fact]
        public void ParseEnumAndGetDictionaryFromEnum()
        {
            // ParseEnum takes an exact, case-sensitive member name or the number of a defined
            // member. An undefined number, a name in another case and the empty string all return
            // the fallback.
            var fallback = TitleBarButton.StartMenu.CustomerType;
            Assert.Equal(TitleBarButton.StartMenu.RefundMaintain, AppUtility.ParseEnum("RefundMaintain", fallback));
            Assert.Equal(TitleBarButton.StartMenu.SalesDailyReport, AppUtility.ParseEnum("7", fallback));
            Assert.Equal(fallback, AppUtility.ParseEnum("99", fallback));
            Assert.Equal(fallback, AppUtility.ParseEnum("refundmaintain", fallback));
            Assert.Equal(fallback, AppUtility.ParseEnum("", fallback));
            // With 0 as the fallback, the type argument is inferred as int, which is not an enum,
            // and the call throws ArgumentException.
            Assert.Throws<ArgumentException>(() => AppUtility.ParseEnum("1", 0));

            // The dictionary maps each member name to its display text. StartMenu yields nine
            // entries, one per start-menu item, and the Decimal member of FormatType maps to its
            // own name.
            var menu = AppUtility.GetDictionaryFromEnum(typeof(TitleBarButton.StartMenu));
            Assert.Equal(9, menu.Count);
            Assert.Equal("修改密码", menu["AlterPassword"]);
            Assert.Equal("Decimal", AppUtility.GetDictionaryFromEnum(typeof(FormatType))["Decimal"]);
        }

        [Fact]
        public void ModelsComputeTheirValues()
        {
            // ItemDescription always starts with the item name and adds each non-blank brand,
            // model and specification after a slash. So the blank brand is skipped here, while an
            // item with only a brand gives a leading slash.
            var inventory = new Models.Inventory { ItemName = "Pen", Brand = " ", Model = "A1", Specification = "Red", InDate = DateTime.Today.AddDays(-3).AddHours(12), UnitCost = 2.5m };
            Assert.Equal("Pen/A1/Red", inventory.ItemDescription);
            Assert.Equal("/华为", new ItemBase { Brand = "华为" }.ItemDescription);
            Assert.Equal("Pen/A1/Red", new InventoryAlert { ItemName = "Pen", Model = "A1", Specification = "Red" }.ItemDescription);
            // InDate is noon three days back. The expected 2 matches whole days counted from the
            // start of today, two and a half truncated, and the noon time keeps the value clear of
            // a day boundary.
            Assert.Equal(2, inventory.InDays);
            // DeepCopy must give a separate object whose values still compare equal.
            var copy = inventory.DeepCopy();
            Assert.True(AppUtility.CompareType(inventory, copy));
            Assert.NotSame(inventory, copy);

            // TotalMargin is (UnitPrice − UnitCost) × Qty, here (12.5 − 10) × 4 = 10. Memo joins
            // the order and detail memos with a semicolon and a space, and gives just the detail
            // memo when there is no order memo.
            var merge = new SalesOrderDetailMerge { UnitPrice = 12.5m, UnitCost = 10, Qty = 4, OrderMemo = "单", DetailMemo = "明细" };
            Assert.Equal(10m, merge.TotalMargin);
            Assert.Equal("单; 明细", merge.Memo);
            Assert.Equal("明细", new SalesOrderDetailMerge { DetailMemo = "明细" }.Memo);
            // Each remaining amount is a plain difference: debt 50 − repayment 20 = 30, paid 90 −
            // cost 100 = −10, amount 125 − cost 100 = 25, and for a refund cost 300 − refund 350 =
            // −50. The rate 0.85 shows as 85 percent.
            Assert.Equal(30m, new SalesOrderSearch { DebtAmount = 50, Repayment = 20 }.DebtUnpaid);
            Assert.Equal(-10m, new SalesOrderSearch { ActualPaid = 90, TotalCost = 100 }.TotalMargin);
            Assert.Equal(25m, new SalesOrderStat { Amount = 125, TotalCost = 100 }.Margin);
            Assert.Equal(-50m, new SalesRefund { TotalCost = 300, ActualRefund = 350 }.TotalMargin);
            Assert.Equal(85, new Models.CustomerType { DiscountRate = 0.85m }.DiscountRatePercentage);
            // The discontinued flags follow the same exact-1 rule as ToBool, so the text true
            // counts as not discontinued and purchasing stays allowed.
            Assert.Equal("停止", new Models.Item { DiscontinuedSell = "1" }.DiscontinuedSellDescription);
            Assert.Equal("可采购", new Models.Item { DiscontinuedBuy = "true" }.DiscontinuedBuyDescription);

            // Lower-case a is read like A, P and X give the other two captions, and a missing
            // status gives an empty caption.
            Assert.Equal("等待盘点", new InventoryCheck { Status = "a" }.StatusDescription);
            Assert.Equal("正在盘点", new InventoryCheck { Status = "P" }.StatusDescription);
            Assert.Equal("完成盘点", new InventoryCheck { Status = "X" }.StatusDescription);
            Assert.Equal("", new InventoryCheck().StatusDescription);
            // The shortfall is CheckQty − InventoryQty, 8 − 10 = −2, for status F, but stays 0 for
            // status A.
            Assert.Equal(0, new InventoryCheckDetail { Status = "A", CheckQty = 8, InventoryQty = 10 }.CheckShortfall);
            Assert.Equal(-2, new InventoryCheckDetail { Status = "F", CheckQty = 8, InventoryQty = 10 }.CheckShortfall);
        }

        [Fact]
        public void MyTextBoxFormatsAndColoursByFormat()
        {
            Ui.Run(async () =>
            {
                // Decimal format rounds to two places when Text is set. Text that does not parse
                // is kept but turns red, and valid text turns the box black again.
                var box = new MyTextBox { Format = FormatType.Decimal, Text = "3.456" };
                Assert.Equal("3.46", box.Text);
                box.Text = "x";
                Assert.Equal("x", box.Text);
                Assert.Equal(Color.Red, box.ForeColor);
                box.Text = "5";
                Assert.Equal(Color.Black, box.ForeColor);

                // Date format keeps only the date part. An eight-digit compact date shows red at
                // first, and once the box loses focus it is rewritten with dashes, in black.
                box = new MyTextBox { Format = FormatType.Date, Text = "2024-01-15 10:30" };
                Assert.Equal("2024-01-15", box.Text);
                box.Text = "20240116";
                Assert.Equal(Color.Red, box.ForeColor);
                Ui.Call(box, "OnLeave", EventArgs.Empty);
                Assert.Equal("2024-01-16", box.Text);
                Assert.Equal(Color.Black, box.ForeColor);
                // Typed text skips the setter; a typed date with separators is left as it is.
                box.Text = "";
                box.SelectedText = "2024-1-5";
                Ui.Call(box, "OnLeave", EventArgs.Empty);
                Assert.Equal("2024-1-5", box.Text);

                // Time format keeps the time with seconds. Integer format marks text containing a
                // letter red, and empty text leaves a caller-set colour alone.
                Assert.Equal("10:30:00", new MyTextBox { Format = FormatType.Time, Text = "2024-01-15 10:30" }.Text);
                Assert.Equal(Color.Red, new MyTextBox { Format = FormatType.Integer, Text = "12a" }.ForeColor);
                Assert.Equal(Color.Blue, new MyTextBox { ForeColor = Color.Blue, Text = "" }.ForeColor);
                await Task.Yield();
            });
        }

        [Fact]
        public void MiniDataGridViewNumbersRowsAndSumsColumns()
        {
            Ui.Run(async () =>
            {
                // Two grids with the same rows are built so the numbered one can be compared with
                // a plain one.
                var form = new Form { Size = new Size(400, 300) };
                MiniDataGridView Grid(bool numbered)
                {
                    // New-row editing is off so the grid holds exactly the data rows added below.
                    var grid = new MiniDataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                    grid.Columns.Add("ColumnName", "名称");
                    grid.Columns.Add("ColumnQty", "数量");
                    grid.Rows.Add("a", 2);
                    grid.Rows.Add("b", "1.5");
                    grid.Rows.Add("c", "无");
                    if (numbered) grid.ShowRowNumber();
                    return grid;
                }
                var plain = Grid(false);
                var numbered = Grid(true);
                // The summary adds the values that parse as numbers, 2 + 1.5 = 3.5, and skips the
                // non-numeric cell. After a fourth row of 4 it gives 7.5, so it follows rows added
                // later, and it sits flush with the bottom of the grid's client area.
                numbered.ShowSummary(new[] { "ColumnQty" });
                form.Controls.Add(numbered);
                // Showing the form creates handles and lays out the grid before the summary is
                // queried.
                form.Show();
                var summary = numbered.Controls.OfType<SummaryControlContainer>().Single();
                Assert.Equal(3.5m, summary.Sum("ColumnQty"));
                numbered.Rows.Add("d", 4);
                Assert.Equal(7.5m, summary.Sum("ColumnQty"));
                Assert.Equal(numbered.ClientSize.Height, summary.Bottom);

                // The row header of a numbered grid holds the drawn number; a plain one is blank.
                int Ink(MiniDataGridView grid)
                {
                    grid.Size = new Size(300, 200);
                    using (var bitmap = new Bitmap(300, 200))
                    {
                        grid.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 200));
                        var row = grid.GetRowDisplayRectangle(0, false);
                        // Ink counts dark pixels, with brightness below 0.3, inside the first
                        // row's header, keeping a two-pixel margin on each side to stay off the
                        // borders. The numbered grid must beat the plain one by more than five
                        // pixels, so border lines alone can't pass.
                        int ink = 0;
                        for (int x = 2; x < grid.RowHeadersWidth - 2; x++)
                            for (int y = row.Top + 2; y < row.Bottom - 2; y++)
                                if (bitmap.GetPixel(x, y).GetBrightness() < 0.3) ink++;
                        return ink;
                    }
                }
                Assert.True(Ink(numbered) > Ink(plain) + 5);
                await Task.Yield();
            });
        }

        [Fact]
        public void SmallControlsBehave()
        {
            Ui.Run(async () =>
            {
                // MyImageButton takes its size from its background image.
                var button = new MyImageButton { BackgroundImage = new Bitmap(40, 30) };
                Assert.Equal(new Size(40, 30), button.Size);

                var mark = new QuestionMark { ToolTip = "提示" };
                Assert.Equal(new Size(16, 16), mark.Image.Size);
                Assert.Equal("提示", mark.ToolTip);

                // While EnableDate is off, the range reports no begin date and empty strings but
                // keeps the dates it was given, and turning it on exposes them.
                var range = new MyDateRange { BeginDate = new DateTime(2024, 1, 1), EndDate = new DateTime(2024, 1, 31) };
                Assert.Null(range.BeginDate);
                Assert.Equal("", range.EndDateString);
                range.EnableDate = true;
                Assert.Equal("2024-01-01", range.BeginDateString);
                // Setting EndDate to null keeps the previous date. EnableForceDate makes the
                // end-date text available even while EnableDate is off.
                range.EndDate = null;
                Assert.Equal(new DateTime(2024, 1, 31), range.EndDate);
                range.EnableDate = false;
                range.EnableForceDate = true;
                Assert.Equal("2024-01-31", range.EndDateString);

                var combo = new MyComboBox();
                // BindConfigValue with the all option puts the given caption first and selects it.
                // BindComboBox replaces the items, so binding the same list twice still leaves
                // one.
                combo.BindConfigValue(new List<string> { "甲", "乙" }, true, "全部");
                Assert.Equal(new object[] { "全部", "甲", "乙" }, combo.Items.Cast<object>());
                Assert.Equal(0, combo.SelectedIndex);
                AppUtility.BindComboBox(combo, new List<string> { "丙" });
                AppUtility.BindComboBox(combo, new List<string> { "丙" });
                Assert.Single(combo.Items);

                var raised = new List<string>();
                // Blank text on Enter raises nothing, and Enter on real text raises at once. A
                // change without Enter raises only after a pause, which the test awaits instead of
                // sleeping.
                var search = new DelayTextBox();
                search.OnDelayTextChanged += (sender, e) => raised.Add(e.Text);
                search.Text = "   ";
                Ui.Call(search, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                search.Text = "ZN";
                Ui.Call(search, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal(new[] { "ZN" }, raised);
                search.Text = "ZN0";
                Assert.Single(raised);
                await Ui.Until(() => raised.Count == 2, "the pause");
                Assert.Equal("ZN0", raised[1]);
            });
        }

        [Fact]
        public void FormShowHelpersAndOpenProgram()
        {
            Ui.Run(async () =>
            {
                var form = new Form();
                // FormShow shows the form centred on the screen.
                AppUtility.FormShow(form);
                Assert.True(form.Visible);
                Assert.Equal(FormStartPosition.CenterScreen, form.StartPosition);

                // The dialog handler sets the result, and FormShowDialog must pass it back.
                Ui.OnDialog = dialog => dialog.DialogResult = DialogResult.Retry;
                Assert.Equal(DialogResult.Retry, AppUtility.FormShowDialog(new Form()));

                // A missing program path ends in a message rather than an exception.
                new AppUtility().OpenProgram("/no/such/program");
                await Ui.Said("系统找不到指定的程序文件");
            });
        }
    }
}
