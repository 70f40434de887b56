/*
 * Carries one company's bill data: its name, lists of transaction numbers, IDs, account numbers,
 * items, classes and amounts, and the period start and end kept as strings.
 */
using System.Collections.Generic;

namespace SOLRENEX.PELTALIN.Client.Business.BL
{
	public class BillTypeEntry
	{
        public string CompanyName { get; set; }
        public List<string> TransactionNumbers { get; set; }
        public List<string> TransactionIDs { get; set; }
        public List<string> AccountNumbers { get; set; }
        public List<string> Items { get; set; }
        public List<string> Classes { get; set; }
        public List<string> Amounts { get; set; }
        public string PeriodStartDateTime { get; set; }
        public string PeriodEndDateTime { get; set; }
	}
}
