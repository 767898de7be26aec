/*
 * Holds the application's settings as one shared instance whose values are stored on a server as
 * name/value string pairs. Load fetches the pairs, matches each name to a property of the same
 * name ignoring case, and converts the text into that property's type. Save goes the other way: it
 * turns every settable property into text, posts the whole list, and then raises the static
 * Changed event. The list-valued properties are rebuilt on each read from their matching string
 * setting; having no setter, they are neither loaded nor saved. Because both directions work by
 * reflection, adding a settable property also adds a stored setting.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace MiniERP.App_Helper
{
    /// <summary>
    /// 软件配置
    /// </summary>
    public sealed class Config
    {
        /// <summary>
        /// Starts Load without awaiting it, so the constructor returns at once. The properties keep
        /// their default values (false, 0, null) until the server reply has been applied in a later
        /// continuation.
        /// </summary>
        private Config()
        {
            this.Load();
        }

        /// <summary>
        /// The runtime initializes this holder type once, before the first read of Instance, and
        /// that creates the single shared object. The private constructor keeps other code from
        /// making a second one.
        /// </summary>
        private class SingletonHolder
        {
            internal static readonly Config instance = new Config();
        }

        public static
        Config
        Instance
        {
            get { return SingletonHolder.instance; }
        }

        /// <summary>
        /// 启用自编号标志
        /// </summary>
        public bool EnableIdentityCode { get; set; }

        /// <summary>
        /// 打印宽度
        /// </summary>
        public float PrintWidth { get; set; }

        /// <summary>
        /// 打印单据的标题
        /// </summary>
        public string PrintTitle { get; set; }

        /// <summary>
        /// 打印单据的副标题
        /// </summary>
        public string PrintSubTitle { get; set; }

        /// <summary>
        /// 打印单据的备注
        /// </summary>
        public string PrintButtomMemo { get; set; }

        /// <summary>
        /// 打印单据的备注列表
        /// </summary>
        public List<string> PrintButtomMemoList { get { return StringHelper.StringToList(this.PrintButtomMemo, false, ";", "；", Environment.NewLine); } }

        /// <summary>
        /// 打印商品名称
        /// </summary>
        public bool PrintItemName { get; set; }

        /// <summary>
        /// 打印品牌
        /// </summary>
        public bool PrintBrand { get; set; }

        /// <summary>
        /// 打印规格型号 
        /// </summary>
        public bool PrintSpecification { get; set; }

        /// <summary>
        /// 打印型号
        /// </summary>
        public bool PrintModel { get; set; }

        /// <summary>
        /// 打印自编号
        /// </summary>
        public bool PrintIdentityCode { get; set; }

        /// <summary>
        /// 启用业务员修改销售价格标志
        /// </summary>
        public bool EnableModifyOrderSellPriceBySeller { get; set; }

        /// <summary>
        /// 启用业务员自定义打印抬头标志
        /// </summary>
        public bool EnablePrintTitleBySeller { get; set; }

        /// <summary>
        /// 销售类型
        /// </summary>
        public string OrderType { get; set; }

        /// <summary>
        /// 销售类型列表
        /// </summary>
        public List<string> OrderTypeList { get { return StringHelper.StringToList(this.OrderType, false); } }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string PaymentMethod { get; set; }

        /// <summary>
        /// 支付方式列表
        /// </summary>
        public List<string> PaymentMethodList { get { return StringHelper.StringToList(this.PaymentMethod, false); } }

        /// <summary>
        /// 欠款类型
        /// </summary>
        public string DebtType { get; set; }

        /// <summary>
        /// 欠款类型列表
        /// </summary>
        public List<string> DebtTypeList { get { return StringHelper.StringToList(this.DebtType, false); } }

        /// <summary>
        /// 单位
        /// </summary>
        public string ItemUnit { get; set; }

        /// <summary>
        /// 单位列表
        /// </summary>
        public List<string> ItemUnitList { get { return StringHelper.StringToList(this.ItemUnit, false); } }

        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// 品牌列表
        /// </summary>
        public List<string> BrandList { get { return StringHelper.StringToList(this.Brand, false); } }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string Specification { get; set; }

        /// <summary>
        /// 规格型号列表
        /// </summary>
        public List<string> SpecificationList { get { return StringHelper.StringToList(this.Specification, false); } }

        /// <summary>
        /// 操作类型
        /// </summary>
        public string InventoryType { get; set; }

        /// <summary>
        /// 操作类型列表
        /// </summary>
        public List<string> InventoryTypeList { get { return StringHelper.StringToList(this.InventoryType, false); } }

        /// <summary>
        /// 盘盈处理方式
        /// </summary>
        public bool InventoryOverHasCost { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string InventoryMemo { get; set; }

        /// <summary>
        /// 备注列表
        /// </summary>
        public List<string> InventoryMemoList { get { return StringHelper.StringToList(this.InventoryMemo, false); } }

        /// <summary>
        /// 银行名称
        /// </summary>
        public string BankName { get; set; }

        /// <summary>
        /// 银行名称列表
        /// </summary>
        public List<string> BankNameList { get { return StringHelper.StringToList(this.BankName, false); } }

        /// <summary>
        /// 省份
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 省份列表
        /// </summary>
        public List<string> ProvinceList { get { return StringHelper.StringToList(this.Province, false); } }

        /// <summary>
        /// 公司类型
        /// </summary>
        public string CompanyType { get; set; }

        /// <summary>
        /// 公司类型列表
        /// </summary>
        public List<string> CompanyTypeList { get { return StringHelper.StringToList(this.CompanyType, false); } }

        /// <summary>
        /// 打印方式
        /// </summary>
        public string PrintInfo { get; set; }

        /// <summary>
        /// 打印方式列表
        /// </summary>
        public List<string> PrintInfoList { get { return StringHelper.StringToList(this.PrintInfo, false); } }

        /// <summary>
        /// 发货信息
        /// </summary>
        public string ShippingInfo { get; set; }

        /// <summary>
        /// 发货信息列表
        /// </summary>
        public List<string> ShippingInfoList { get { return StringHelper.StringToList(this.ShippingInfo, false); } }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 客户名称列表
        /// </summary>
        public List<string> CustomerNameList { get { return StringHelper.StringToList(this.CustomerName, false); } }

        /// <summary>
        /// 订单明细备注
        /// </summary>
        public string OrderDetailMemo { get; set; }

        /// <summary>
        /// 订单明细备注
        /// </summary>
        public List<string> OrderDetailMemoList { get { return StringHelper.StringToList(this.OrderDetailMemo, false); } }

        /// <summary>
        /// 订单备注
        /// </summary>
        public string OrderMemo { get; set; }

        /// <summary>
        /// 订单备注
        /// </summary>
        public List<string> OrderMemoList { get { return StringHelper.StringToList(this.OrderMemo, false); } }
        /// <summary>
        /// 客户类别
        /// </summary>
        public string AfterSale_CustomerType { get; set; }

        /// <summary>
        /// 客户类别列表
        /// </summary>
        public List<string> AfterSale_CustomerTypeList { get { return StringHelper.StringToList(this.AfterSale_CustomerType, false); } }

        /// <summary>
        /// 状态
        /// </summary>
        public string AfterSale_Status { get; set; }

        /// <summary>
        /// 状态列表
        /// </summary>
        public List<string> AfterSale_StatusList { get { return StringHelper.StringToList(this.AfterSale_Status, false); } }

        /// <summary>
        /// 初步检查
        /// </summary>
        public string AfterSale_InitialSurvey { get; set; }

        /// <summary>
        /// 初步检查列表
        /// </summary>
        public List<string> AfterSale_InitialSurveyList { get { return StringHelper.StringToList(this.AfterSale_InitialSurvey, false); } }

        /// <summary>
        /// 故障信息
        /// </summary>
        public string AfterSale_FaultInfo { get; set; }

        /// <summary>
        /// 故障信息列表
        /// </summary>
        public List<string> AfterSale_FaultInfoList { get { return StringHelper.StringToList(this.AfterSale_FaultInfo, false); } }

        /// <summary>
        /// 附件
        /// </summary>
        public string AfterSale_Accessories { get; set; }

        /// <summary>
        /// 附件列表
        /// </summary>
        public List<string> AfterSale_AccessoriesList { get { return StringHelper.StringToList(this.AfterSale_Accessories, false); } }

        #region "handlers methods"
        /// <summary>
        /// 事件使用的委托，用于处理事件
        /// </summary>
        private static EventHandler<EventArgs> go;

        /// <summary>
        /// 事件
        /// </summary>
        public static event EventHandler<EventArgs> Changed
        {
            // Handlers are kept in the static go field. Because the field is static, a subscribed
            // handler and its target stay reachable until the handler is removed.
            add { go += value; }
            remove { go -= value; }
        }
        #endregion

        /// <summary>
        /// 载入
        /// </summary>
        public async Task Load()
        {
            //从api中获取信息
            var list = await LoadSettings();
            //保存结果到settings
            IDictionary<string, PropertyInfo> propDict = this.GetSettingsTypePropertyDict();

            // Each server entry is applied on its own. Names with no matching property are
            // skipped, so the server may hold settings this class does not declare.
            foreach (var property in list)
            {
                string name = property.ConfigName;
                PropertyInfo pi = null;
                // The dictionary ignores case, so an entry named "printwidth" still sets
                // PrintWidth.
                if (propDict.TryGetValue(name, out pi))
                {
                    // A conversion error is swallowed for that entry only, and the remaining
                    // entries still load. For example, an empty value for PrintWidth makes
                    // Convert.ChangeType throw, so the width keeps its previous value (0 on first
                    // load).
                    try
                    {
                        // Getter-only properties, such as the list properties and Instance, are
                        // skipped even when the server sends a matching name.
                        if (pi.CanWrite)
                        {
                            string value = property.ConfigValue;
                            Type propertyType = pi.PropertyType;
                            if (propertyType.IsEnum)
                            {
                                // Enum.Parse accepts either a member name, matched with case, or a
                                // numeric string.
                                pi.SetValue(this, Enum.Parse(propertyType, value), null);
                            }
                            else if (propertyType.Name == "Color")
                            {
                                //客户端默认保存的是 颜色的名称 换成html 格式 需要转换下
                                pi.SetValue(this, System.Drawing.ColorTranslator.FromHtml(value), null);
                            }
                            else
                            {
                                // Uses the current culture, the same one the ToString in Save
                                // uses, so text written and read under one culture round-trips.
                                // PrintWidth 58.5 is saved as "58.5" under a culture with a
                                // decimal point and read back as 58.5f, and a bool is saved as
                                // "True" or "False" and parsed back by the same conversion.
                                pi.SetValue(this, Convert.ChangeType(value, propertyType, CultureInfo.CurrentCulture), null);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 触发事件:
        /// </summary>
        private static void OnChanged()
        {
            // The event is static and has no owning object, so it is raised with a null sender and
            // empty arguments.
            if (go != null) { go(null, new EventArgs()); };
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public async Task Save()
        {
            //保存结果到settings
            List<MiniERP.Models.Config> propertyList = new List<Models.Config>();
            Type type = this.GetType();
            // GetProperties with no flags returns public instance and static properties, so
            // Instance is visited here too; the CanWrite test drops it along with the getter-only
            // list properties.
            foreach (PropertyInfo pf in type.GetProperties())
            {
                if (pf.CanWrite)
                {
                    object pfValue = pf.GetValue(this, null);
                    string tempvar = string.Empty;
                    // Null, int.MinValue and float.MinValue are all written as empty text. Equals
                    // compares boxed values including their type, so the int test only matches an
                    // int property and the float test only a float property.
                    if (pfValue == null)
                    {
                        tempvar = string.Empty;
                    }
                    else if (pfValue.Equals(int.MinValue))
                    {
                        tempvar = string.Empty;
                    }
                    else if (pfValue.Equals(float.MinValue))
                    {
                        tempvar = string.Empty;
                    }
                    else if (pf.PropertyType.Name == "Color")
                    {
                        var color = (Color)pfValue;
                        if (color.IsEmpty)
                        {
                            tempvar = string.Empty;
                        }
                        else
                        {
                            // Writes #RRGGBB in hex and drops the alpha channel. For example,
                            // R=255, G=0, B=128 gives "#FF0080", which ColorTranslator.FromHtml in
                            // Load reads back as an opaque colour with those components.
                            tempvar = string.Format("#{0}{1}{2}", color.R.ToString("X2"), color.G.ToString("X2"), color.B.ToString("X2"));
                        }
                    }
                    else
                    {
                        // Strings pass through unchanged; numbers and bools are formatted with the
                        // current culture, which Load relies on when it parses them back.
                        tempvar = pfValue.ToString();
                    }
                    string configValue = tempvar;

                    // The name is the property name exactly as declared. Every settable property
                    // is sent on each save, whether it changed or not.
                    propertyList.Add(new MiniERP.Models.Config { ConfigName = pf.Name, ConfigValue = configValue });
                }
            }

            //保存结果到settings 并持久化到数据库
            await SetSettings(propertyList);
            //触发变更事件
            OnChanged();
        }

        /// <summary>
        /// 从服务器载入系统配置
        /// </summary>
        /// <returns></returns>
        private async Task<List<MiniERP.Models.Config>> LoadSettings()
        {
            //从数据库中获取
            return await ApiHelper.GetAsync<List<MiniERP.Models.Config>>("api/Configs/Get", false);
        }

        /// <summary>
        /// 保存系统配置到服务器上
        /// </summary>
        /// <param name="list"></param>
        private async Task SetSettings(List<MiniERP.Models.Config> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("settings");
            }

            //保存到数据库中，失败时抛给 Save 的调用者
            var response = await ApiHelper.PostAsync<List<MiniERP.Models.Config>>(list, "api/Configs/BatchUpdate", false);
            // A non-success status throws HttpRequestException, which leaves Save before OnChanged
            // runs. Subscribers therefore hear only about saves the server accepted.
            response.EnsureSuccessStatusCode();
        }

        private IDictionary<string, PropertyInfo> GetSettingsTypePropertyDict()
        {
            Type type = this.GetType();

            // Keys ignore case so server names match whatever their casing. Because entries are
            // set through the indexer, two property names that differ only by case would not
            // throw; the later one would replace the earlier.
            Dictionary<string, PropertyInfo> dict = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (var type1 in type.GetProperties())
            {
                dict[type1.Name] = type1;
            }
            return dict;
        }
    }
}
