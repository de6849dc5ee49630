using System;
using System.Collections.Generic;
using System.ComponentModel;
using SytaNor.Sms.Tools.UI.Common;

namespace SytaNor.Sms.Tools.Collections
{
    /// <summary>
    /// A bindable, sortable list that a designer can host as a grid's data source. The sort can
    /// also be read and set as text, "Property ASC" or "Property DESC".
    /// </summary>
    public class SortedCollection<T> : ComponentBase<T>
    {
        /// <summary>
        /// The current sort as "Property ASC|DESC", or an empty string when the list is not
        /// sorted. Setting a value sorts the list again, even when it is the current one; an empty
        /// value removes the sort.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Sort
        {
            get
            {
                if (!IsSortedCore)
                    return string.Empty;

                return SortPropertyCore.Name + (SortDirectionCore == ListSortDirection.Ascending ? " ASC" : " DESC");
            }
            set
            {
                string[] parts = (value ?? string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    RemoveSortCore();
                    return;
                }

                ListSortDirection direction = ListSortDirection.Ascending;
                if (parts.Length > 1 && string.Equals(parts[1], "DESC", StringComparison.OrdinalIgnoreCase))
                    direction = ListSortDirection.Descending;

                // The properties of the items themselves, since T is mostly an interface.
                PropertyDescriptorCollection properties = (Count > 0) ? TypeDescriptor.GetProperties(this[0]) : TypeDescriptor.GetProperties(typeof(T));
                // An unknown property removes the sort.
                ApplySortCore(properties.Find(parts[0], true), direction);
            }
        }

        /// <summary>
        /// Adds the items with one list reset instead of one event per item, keeping the current
        /// sort.
        /// </summary>
        public void FillFromArray(IEnumerable<T> items)
        {
            bool raiseListChangedEvents = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                foreach (T item in items)
                {
                    Add(item);
                }
            }
            finally
            {
                RaiseListChangedEvents = raiseListChangedEvents;
            }

            // Sorting resets the bindings itself.
            if (IsSortedCore)
                ApplySortCore(SortPropertyCore, SortDirectionCore);
            else
                ResetBindings();
        }
    }
}
