/*
 * Pairs a company name with the path of its QB file.
 */
namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public class QbFileInfo
    {
        public string CompanyName { get; set; }

        public string QbFilePath { get; set; }
    }
}
