/*
 * A BindingList of T that a grid can bind to and sort, and that a designer can host as a
 * component. Column descriptors always come from T. Sorting reorders the underlying items in place
 * and raises one Reset. IComponent is implemented explicitly, with a stored site and a Disposed
 * event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SytaNor.Sms.Tools.UI.Common
{
    public class ComponentBase<T> : BindingList<T>, IComponent, ITypedList
    {

        #region ITypedList support

        /// <summary>
        /// A grid binds its columns to the properties of T, whatever type the items have. Under
        /// Mono a grid bound while the list was empty would otherwise read each column by the
        /// position of its property in T from the items' own type, i.e. from another property.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return TypeDescriptor.GetProperties(typeof(T));
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }

        #endregion

        #region BindingList sorting support

        PropertyDescriptor _sortProperty;
        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        ListSortDirection _sortDirection;
        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }

        protected override bool IsSortedCore
        {
            // Sorted state rests only on the stored property; RemoveSortCore clears it but leaves
            // the items in their sorted order.
            get { return (_sortProperty != null); }
        }

        protected override void RemoveSortCore()
        {
            _sortProperty = null;
        }

        protected override void ApplySortCore(
            PropertyDescriptor prop,
            ListSortDirection direction)
        {

            if (prop == null)
            {
                RemoveSortCore();
                return;
            }

            // The items are sorted in a copy and written back through Items, which raises no
            // per-item change events; the single Reset at the end tells bound controls to reload.
            // Array.Sort is not stable, so items with equal keys may change their relative order.
            T[] items = new T[Items.Count];

            Items.CopyTo(items, 0);

            Array.Sort(items, delegate(T x, T y)
            {
                int result = CompareItems(x, y, prop);

                if (direction != ListSortDirection.Ascending)
                {
                    // Descending order is produced by negating each comparison result.
                    return -result;
                }

                return result;
            });

            Items.Clear();

            for (int i = 0; i < items.Length; i++)
            {
                Items.Insert(i, items[i]);
            }

            _sortProperty = prop;
            _sortDirection = direction;

            OnListChanged(new ListChangedEventArgs(
                ListChangedType.Reset, 0));
        }

        private int CompareItems(
            T x, T y,
            PropertyDescriptor prop)
        {
            // Null items and null property values sort before all others. For example, values 3,
            // null and 1 sort ascending to null, 1, 3 and descending to 3, 1, null.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            Object xValue = prop.GetValue(x);
            Object yValue = prop.GetValue(y);

            if (xValue == null)
            {
                if (yValue == null)
                {
                    return 0;
                }
                return -1;
            }

            if (yValue == null)
            {
                return 1;
            }

            // When the value is IComparable, CompareTo receives the other value as an object, so
            // both values must be of a type it accepts; other values are compared by their
            // ToString text.
            IComparable xComparable = xValue as IComparable;

            if (xComparable != null)
            {
                return xComparable.CompareTo(yValue);
            }

            return xValue.ToString().CompareTo(yValue.ToString());
        }

        #endregion

        #region IComponent implementation
        //-------------------- IComponent Members

        event EventHandler _disposed;

        event EventHandler IComponent.Disposed
        {
            add
            {
                _disposed += value;
            }

            remove
            {
                _disposed -= value;
            }
        }

        ISite _site;

        ISite IComponent.Site
        {
            get
            {
                return _site;
            }

            set
            {
                _site = value;
            }
        }

        void IDisposable.Dispose()
        {
            // Dispose only raises Disposed; the list and its items are kept.
            this.OnDisposed(EventArgs.Empty);
        }
        private void OnDisposed(EventArgs e)
        {
            if (_disposed != null)
                _disposed(this, e);
        }
        #endregion
    }
}
