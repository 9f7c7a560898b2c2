// Stand-in for the Behsaman library (outside code, not in the project): the extension methods
// that the project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using StringCorrection;

namespace Behsaman
{
    public static class ExtensionMethods
    {
        /// <summary>Text as the Amoozyar database stores it (Arabic forms of ye and kaf).</summary>
        public static string Serialize(this string text)
        {
            return TextTools.CorrectChars(text);
        }

        /// <summary>Text stored in the Amoozyar database as the program shows it.</summary>
        public static string Deserialize(this string text)
        {
            return TextTools.RecorrectChars(text);
        }

        /// <summary>Text read from a Dana database with the standard Persian letters.</summary>
        public static string GetStandardFarsiCharcaters(this string text)
        {
            return TextTools.RecorrectChars(text);
        }

        /// <summary>Serializes every text property of the entity in place and returns it.</summary>
        public static T Serialize<T>(this T entity) where T : class
        {
            return ConvertTexts(entity, Serialize);
        }

        /// <summary>Deserializes every text property of each entity in place.</summary>
        public static IEnumerable<T> Deserialize<T>(this IEnumerable<T> entities) where T : class
        {
            List<T> list = entities.ToList();
            foreach (T entity in list)
                ConvertTexts(entity, Deserialize);
            return list;
        }

        private static T ConvertTexts<T>(T entity, Func<string, string> convert) where T : class
        {
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                if (property.PropertyType == typeof(string) && property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    property.SetValue(entity, convert((string)property.GetValue(entity)));
            }
            return entity;
        }

        /// <summary>One column for each property, of the property's type; null values become DBNull.</summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> items)
        {
            PropertyInfo[] properties = typeof(T).GetProperties();
            DataTable table = new DataTable(typeof(T).Name);
            foreach (PropertyInfo property in properties)
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            foreach (T item in items)
                table.Rows.Add(properties.Select(p => p.GetValue(item) ?? DBNull.Value).ToArray());
            return table;
        }

        /// <summary>A list for binding that a grid can sort by any column.</summary>
        public static object ToSortableList<T>(this IEnumerable<T> items)
        {
            return new SortableBindingList<T>(items.ToList());
        }

        public static PersianDate ToPersianDate(this DateTime date)
        {
            return new PersianDate(date);
        }
    }

    public class SortableBindingList<T> : BindingList<T>
    {
        private bool sorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        public SortableBindingList(IList<T> items) : base(items)
        {
        }

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return sorted; } }
        protected override PropertyDescriptor SortPropertyCore { get { return sortProperty; } }
        protected override ListSortDirection SortDirectionCore { get { return sortDirection; } }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            List<T> items = Items.ToList();
            items.Sort((a, b) => Comparer<object>.Default.Compare(property.GetValue(a), property.GetValue(b)) * (direction == ListSortDirection.Ascending ? 1 : -1));
            Items.Clear();
            foreach (T item in items)
                Items.Add(item);
            sorted = true;
            sortProperty = property;
            sortDirection = direction;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            sorted = false;
        }
    }
}
