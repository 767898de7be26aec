/*
 * Holds the warehouse and category lists fetched from the API in static properties. LoadResources
 * awaits the config load, then the warehouse list, then the category list, one after another. Each
 * getter returns null until its list has been loaded.
 */
using MiniERP.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MiniERP.App_Helper
{
    public class Resources
    {
        public async static Task LoadResources()
        {
            await Config.Instance.Load();
            await Resources.LoadWarehouseList();
            await Resources.LoadCategoryList();
        }

        public static List<Warehouse> WarehouseList { get; set; }

        public static List<Warehouse> GetWarehouseList(bool insertAll = false, string text = "全部")
        {
            if (WarehouseList == null) return null;
            // Copies the list, so inserting the placeholder below does not change the stored
            // WarehouseList.
            List<Warehouse> list = WarehouseList.ToArray().ToList();
            if (insertAll)
            {
                // The placeholder has id 0 and goes at index 0, so three stored warehouses come
                // back as four items.
                list.Insert(0, new Warehouse { WarehouseId = 0, WarehouseName = text });
            }
            return list;
        }
        public async static Task LoadWarehouseList()
        {
            var items = await ApiHelper.GetAsync<List<Warehouse>>("api/Warehouses/Get");
            // Whatever the API call returns replaces the previous list.
            WarehouseList = items;
        }
        public static List<Category> CategoryList { get; set; }

        public static List<Category> GetCategoryList(bool insertAll = false, string text = "全部")
        {
            if (CategoryList == null) return null;
            // Copies the list, so inserting the placeholder below leaves the stored CategoryList
            // unchanged.
            List<Category> list = CategoryList.ToArray().ToList();
            if (insertAll)
            {
                list.Insert(0, new Category { CategoryId = 0, CategoryName = text });
            }
            return list;
        }
        public async static Task LoadCategoryList()
        {
            var items = await ApiHelper.GetAsync<List<Category>>("api/Categories/Get");
            CategoryList = items;
        }
    }
}
