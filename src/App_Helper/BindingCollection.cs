/*
 * Adds sorting to a BindingList, so a bound grid can sort by clicking a column header.
 * ApplySortCore reorders the items by the chosen property's value and raises a single Reset. The
 * three fields remember the current sort so the grid can query it. A null list becomes an empty
 * one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace MiniERP.App_Helper
{
    /// <summary>
    /// 可排序的绑定集合：点击表格列头按该列排序
    /// </summary>
    public class BindingCollection<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        public BindingCollection(List<T> list)
            : base(list ?? new List<T>())
        {
        }

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return isSorted; } }
        protected override PropertyDescriptor SortPropertyCore { get { return sortProperty; } }
        protected override ListSortDirection SortDirectionCore { get { return sortDirection; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // OrderBy is stable, so rows with equal values keep their relative order. Values are
            // compared as objects through the default comparer.
            var sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(x => prop.GetValue(x)).ToList()
                : Items.OrderByDescending(x => prop.GetValue(x)).ToList();
            // Writing to Items directly skips the per-item change events; the Reset below
            // refreshes bound controls once.
            Items.Clear();
            foreach (var item in sorted) Items.Add(item);
            isSorted = true;
            sortProperty = prop;
            sortDirection = direction;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Only the flag is cleared; the items keep their last sorted order.
            isSorted = false;
        }
    }
}
