/*
 * Bundles the inputs for filling a QBDataSet: the data set itself, a QB file value, a reporting
 * period and a last-modified transaction date. All values are set only through a constructor and
 * exposed through getters, so they stay fixed afterwards.
 */
using SOLRENEX.PELTALIN.Client.Business.DataSets;
using System;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
	public class PopulateQuickBooksDataSetParameters
	{
		/// <summary>
		/// Sets only the data set; QBFile stays null and the three dates stay DateTime.MinValue.
		/// </summary>
		public PopulateQuickBooksDataSetParameters(QBDataSet dataSet)
		{
			_qbDataSet = dataSet;
		}

		/// <summary>
		/// The arguments are stored as given; nothing checks that periodStartDate is before
		/// periodEndDate or that qbFile is non-null.
		/// </summary>
		public PopulateQuickBooksDataSetParameters(QBDataSet dataSet, string qbFile, DateTime periodStartDate, DateTime periodEndDate, DateTime lastModifiedTxnDate )
		{
			_qbDataSet = dataSet;
			_qbFile = qbFile;
			_periodStartDate = periodStartDate;
			_periodEndDate = periodEndDate;
			_lastModifiedTransactionDate = lastModifiedTxnDate;
		}

		private QBDataSet _qbDataSet;
		public QBDataSet DataSet
		{
			get { return _qbDataSet; }
		}

		private string _qbFile;
		public string QBFile
		{
			get { return _qbFile; }
		}

		private DateTime _periodStartDate;
		public DateTime PeriodStartDate
		{
			get { return _periodStartDate; }
		}

		private DateTime _periodEndDate;
		public DateTime PeriodEndDate
		{
			get { return _periodEndDate; }
		}

		private DateTime _lastModifiedTransactionDate;
		public DateTime LastModifiedTransactionDate
		{
			get { return _lastModifiedTransactionDate; }
		}
	}

}
