/*
 * Holds a company name, currency codes, decimal sell rates and an integer as-of date.
 */
namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public class CurrencyValueData
    {
        public string companyName { get; set; }
        public string[] fromCodes { get; set; }
        public decimal[] sellRates { get; set; } 
        public int asOfDate { get; set; }   
    }
}
