/*
 * Holds one transaction output row as an ordered string array. The array can be built from a raw
 * array, a generic DataRow, a typed output row or a column collection, which gives header names.
 * AddAt and the static helpers write values by index and ignore positions outside the array.
 * Consumers read the array through LineArray.
 */
using System;
using System.Data;
using SOLRENEX.PELTALIN.Client.Business.DataSets;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public class OutputLine
    {
        #region Properties
        private string[] _array;
        internal string[] LineArray
        {
            // Returns the backing array directly, so edits made through it change the line.
            get { return _array; }
        }
        #endregion

        #region Constructors
        public OutputLine(string[] array)
        {
            // Copied so that the line keeps its own storage apart from the caller's array.
            _array = new string[array.Length];
            array.CopyTo(_array, 0);
        }

        public OutputLine(DataRow row)
        {
            _array = new string[row.Table.Columns.Count];

            for (var i = 0; i < row.Table.Columns.Count; i++)
            {
                // A DBNull cell is stored as an empty string, since that is what its ToString
                // returns.
                AddAt(i, row[i].ToString());
            }
        }
        public OutputLine(QBDataSet.OutputRow row)
        {
            // Fixes the 26-field output order; Sequence and IsBackpost are converted with
            // ToString, while the other fields are used as strings directly.
            _array = new[] { 
                row.Sequence.ToString(),
                row.CompanyName,
                row.Date, 
                row.Class, 
                row.Memo, 
                row.Amount, 
                row.RefNumber, 
                row.Name,
                row.SourceName, 
                row.ModifiedTime, 
                row.TxnNumber, 
                row.TxnID, 
                row.TxnType,
                row.AccountNumber, 
                row.AccountType, 
                row.ListID, 
                row.Sublevel, 
                row.AccountFullName,
                row.RollupAccountNumber, 
                row.RollupAccountType, 
                row.RollupSublevel, 
                row.IsBackpost.ToString(), 
                row.Currency,
                row.ExchangeRate,
                row.Item,
                row.ItemType
            };
        }

        public OutputLine(DataColumnCollection columns)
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
            // Out-of-range writes are silently ignored: on a 26-field line, AddAt(-1, x) and
            // AddAt(26, x) change nothing.
            if (index >= 0 && index < _array.Length)
            {
                _array[index] = value;
            }
        }


        /// <summary>
        /// Out ref the OutputLine and then add Row to OutputLine
        /// </summary>
        public static void AddRowToLine(ref OutputLine line, DataRow row)
        {
            // Extra columns beyond the line's length are dropped, and when the row is shorter the
            // trailing entries keep their old values.
            for (var i = 0; i < row.Table.Columns.Count; i++)
            {
                AddValueToLine(ref line, i, row[i].ToString());
            }
        }

        public static void AddValueToLine(ref OutputLine line, int index, string value)
        {
            line.AddAt(index, value);
        }
    }
}
