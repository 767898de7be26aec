/*
 * Four plain data classes for categories, configuration pairs, client error reports and identity
 * codes, each made only of auto-properties with no validation or logic.
 */
namespace MiniERP.Models
{
    /// <summary>
    /// 商品类别，ParentId 为 0 的是顶级类别
    /// </summary>
    public class Category
    {
        public int CategoryId { get; set; }
        public int ParentId { get; set; }
        public string CategoryName { get; set; }
        public string ItemPrefix { get; set; }
        public string Memo { get; set; }
    }

    /// <summary>
    /// 系统配置项
    /// </summary>
    public class Config
    {
        public string ConfigName { get; set; }
        /// <summary>
        /// Every value is held as a string whatever the setting means, so callers parse it
        /// themselves.
        /// </summary>
        public string ConfigValue { get; set; }
    }

    /// <summary>
    /// 客户端错误日志
    /// </summary>
    public class Error
    {
        public string Message { get; set; }
        public string ExceptionType { get; set; }
        public string ExceptionMessage { get; set; }
        public string StackTrace { get; set; }
    }

    /// <summary>
    /// 串码
    /// </summary>
    public class Identity
    {
        public string IdentityCode { get; set; }
        public string WrapCode { get; set; }
    }
}
