/*
 * Holds the module enum; GetQuantityAndPrice checks for InventoryAdd to label its price field.
 */
namespace MiniERP.App_Helper
{
    public class EnumHelper
    {
        /// <summary>
        /// 功能模块
        /// </summary>
        public enum FunctionModule
        {
            InventoryAdd
        }
    }
}
