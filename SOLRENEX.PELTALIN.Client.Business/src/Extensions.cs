/*
 * Helpers for enums, XML and DataTables. The SafeValue methods read a missing node as an empty
 * string and replace each double quote with two single quotes. The sequence overloads of
 * ToDataTable and ToStream wrap the elements under a Root element and reuse the single-element
 * versions. CopyToDataTable copies row values into a new typed table.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Xml.Linq;

namespace SOLRENEX.PELTALIN.Client.Business
{
    public static class Extensions
    {
        public static string Name(this Enum entity)
        {
            // Returns null when the value matches no named member, such as a combined flags value.
            return Enum.GetName(entity.GetType(), entity);
        }
        public static string SafeValue(this XAttribute attribute)
        {
            return attribute == null ? "" : attribute.Value.Replace("\"", "''");
        }
        public static string SafeValue(this XElement element)
        {
            return element == null ? "" : element.Value.Replace("\"", "''");
        }
        public static string SafeChildValue(this XElement element, string childName)
        {
            // A missing element and a missing child both yield an empty string.
            return element == null ? "" : element.Element(childName) == null ? "" : element.Element(childName).Value.Replace("\"", "''");
        }
        public static DataTable ToDataTable(this XElement element)
        {
            DataSet ds = new DataSet();
            // ReadXml infers the schema from the element's children, so only the first inferred
            // table is returned; other inferred tables are dropped, and with none inferred the
            // table is empty.
            ds.ReadXml(new System.IO.StringReader(element.ToString()));
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }
        public static DataTable ToDataTable(this System.Collections.Generic.IEnumerable<XElement> elements)
        {
            // Wrapping the elements in one Root element gives ReadXml a single document root.
            return new XElement("Root", elements).ToDataTable();
        }
        public static StringReader ToStream(this XElement element)
        {
            return new System.IO.StringReader(element.ToString());
        }
        public static StringReader ToStream(this System.Collections.Generic.IEnumerable<XElement> elements)
        {
            return new XElement("Root", elements).ToStream();
        }
        /// <summary>
        /// Copies the given rows to a new datatable
        /// </summary>
        public static TTable CopyToDataTable<TRow, TTable>(this System.Collections.Generic.IEnumerable<TRow> rows)
            where TRow : DataRow
            where TTable : DataTable, new()
        {
            TTable newDataTable = new TTable();
            foreach (var row in rows)
            {
                var newDataRow = newDataTable.NewRow();
                // Values go into a fresh array and are matched to columns by position, so the new
                // table needs at least as many columns, in the same order.
                var itemArray = new object[row.ItemArray.Length];
                row.ItemArray.CopyTo(itemArray, 0);

                newDataRow.ItemArray = itemArray;
                newDataTable.Rows.Add(newDataRow);
            }
            return newDataTable;
        }
    }
}
