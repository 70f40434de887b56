using System;
using System.Data;

namespace SOLRENEX.PELTALIN.Client.Business.DataSets
{
    /// <summary>
    /// Base of the hand-written typed DataSets: typed getters that never throw on an empty cell (Str
    /// gives null, Txt gives "", Val gives the type's default) and helpers that build tables and rows.
    /// </summary>
    public abstract class TypedDataSet : DataSet
    {
        protected static string Str(DataRow row, string column) => row.IsNull(column) ? null : (string)row[column];
        protected static string Txt(DataRow row, string column) => row.IsNull(column) ? "" : (string)row[column];
        protected static T Val<T>(DataRow row, string column) where T : struct => row.IsNull(column) ? default(T) : (T)row[column];

        protected static void AddColumns(DataTable table, Type type, params string[] names)
        {
            foreach (var name in names)
                table.Columns.Add(name, type);
        }

        /// <summary>Adds a row of the values in column order; a null value leaves its cell empty.</summary>
        protected static TRow AddRow<TRow>(DataTable table, params object[] values) where TRow : DataRow
        {
            var row = (TRow)table.NewRow();
            row.ItemArray = values;
            table.Rows.Add(row);
            return row;
        }
    }
}
