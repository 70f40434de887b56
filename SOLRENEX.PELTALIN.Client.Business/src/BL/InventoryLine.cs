/*
 * Holds one inventory export row as an ordered string array. The array can be built from a raw
 * array, a generic DataRow, a typed inventory row or a column collection, which gives header
 * names. InventoryWriter reads LineArray to format and write the fields. AddAt and the static
 * helpers set values by position and ignore indexes outside the array.
 */
using System;
using System.Data;
using SOLRENEX.PELTALIN.Client.Business.DataSets;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public class InventoryLine
    {
        #region Properties
        private string[] _array;
        internal string[] LineArray
        {
            // The array itself is exposed, so changes made through it alter this line.
            get { return _array; }
        }
        #endregion

        #region Constructors
        public InventoryLine(string[] array)
        {
            // Copied so that the caller's array and this line do not share storage.
            _array = new string[array.Length];
            array.CopyTo(_array, 0);
        }

        public InventoryLine(DataRow row)
        {
            _array = new string[row.Table.Columns.Count];

            for (var i = 0; i < row.Table.Columns.Count; i++)
            {
                // ToString on a DBNull cell gives an empty string.
                AddAt(i, row[i].ToString());
            }
        }
        public InventoryLine(QBDataSet.InventoryOutputRow row)
        {
            // The 17 values follow the same order as the header names in
            // InventoryWriter.WriteHeaderRow; keep the two lists in step.
            _array = new[] { 
                row.TxnID,
                row.Account,
                row.TxnNumber,
                row.TxnType, 
                row.InventorySite,
                row.Date, 
                row.RefNumber, 
                row.Rep,
                row.Name, 
                row.Item, 
                row.ItemDesc, 
                row.CustomFields,
                row.Class, 
                row.Quantity, 
                row.Amount, 
                row.TransactionCurrency,
                row.Company
                
            };
        }

        public InventoryLine(DataColumnCollection columns)
        {
            _array = new string[columns.Count];

            for (var i = 0; i < columns.Count; i++)
            {
                AddAt(i, columns[i].ColumnName);
            }
        }
        #endregion


        /// <summary>
        /// Add a value to the specified index.
        /// </summary>
        public void AddAt(int index, string value)
        {
            // An index outside 0 to Length-1 is ignored: on a 17-field line, AddAt(17, x) does
            // nothing.
            if (index >= 0 && index < _array.Length)
            {
                _array[index] = value;
            }
        }


        /// <summary>
        /// Out ref the InventoryLine and then add Row to InventoryLine
        /// </summary>
        public static void AddRowToLine(ref InventoryLine line, DataRow row)
        {
            // Columns past the line's length are dropped; if the row is shorter, the remaining
            // entries are left unchanged.
            for (var i = 0; i < row.Table.Columns.Count; i++)
            {
                AddValueToLine(ref line, i, row[i].ToString());
            }
        }

        public static void AddValueToLine(ref InventoryLine line, int index, string value)
        {
            line.AddAt(index, value);
        }
    }
}
