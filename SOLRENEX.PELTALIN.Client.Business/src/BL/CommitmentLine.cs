/*
 * Holds one commitment export row as an ordered string array. The array can come from a raw array,
 * a generic DataRow, a typed commitment row or a column collection, which gives header names.
 * CommitmentWriter reads LineArray to join and write the fields. AddAt and the static helpers fill
 * positions by index and skip any index outside the array.
 */
using System;
using System.Data;
using SOLRENEX.PELTALIN.Client.Business.DataSets;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public class CommitmentLine
    {
        #region Properties
        private string[] _array;
        internal string[] LineArray
        {
            // Returns the live array, not a copy, so whoever edits it changes this line.
            get { return _array; }
        }
        #endregion

        #region Constructors
        public CommitmentLine(string[] array)
        {
            // Copied so that later edits to the caller's array do not reach this line.
            _array = new string[array.Length];
            array.CopyTo(_array, 0);
        }

        public CommitmentLine(DataRow row)
        {
            _array = new string[row.Table.Columns.Count];

            for (var i = 0; i < row.Table.Columns.Count; i++)
            {
                // A DBNull cell turns into an empty string through ToString.
                AddAt(i, row[i].ToString());
            }
        }
        public CommitmentLine(QBDataSet.CommitmentOutputRow row)
        {
            // This order sets the output column order and matches the 23 header names that
            // CommitmentWriter.WriteHeaderRow writes.
            _array = new[] {

                row.CompanyNumber, 
                row.PODate,
                row.PONumber,
                row.AccountingUnit,
                row.IRDate,
                row.IRNumber,
                row.Vendor, row.POMemo,
                row.PODueDate,
                row.PODeliveryDate,
                row.Quantity,
                row.QuantityReceived, row.QuantityBackOrdered, row.POFullAmount, row.Item, row.ItemDescription,
                row.ItemType, row.Class, row.TransactionAmount, row.ExchangeRate, row.Account, row.IncomeAccount, row.TransactionCurrency
            };
        }

        public CommitmentLine(DataColumnCollection columns)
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
            // Out-of-range indexes are dropped without error: on a 3-field line, AddAt(5, x)
            // changes nothing.
            if (index >= 0 && index < _array.Length)
            {
                _array[index] = value;
            }
        }


        /// <summary>
        /// Out ref the CommitmentLine and then add Row to CommitmentLine
        /// </summary>
        public static void AddRowToLine(ref CommitmentLine line, DataRow row)
        {
            // A row with more columns than the line loses the extra values; a row with fewer
            // columns leaves the trailing entries as they were.
            for (var i = 0; i < row.Table.Columns.Count; i++)
            {
                AddValueToLine(ref line, i, row[i].ToString());
            }
        }

        public static void AddValueToLine(ref CommitmentLine line, int index, string value)
        {
            line.AddAt(index, value);
        }
    }
}
