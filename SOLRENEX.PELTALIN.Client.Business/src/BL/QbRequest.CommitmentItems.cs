namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    using DataSets;
    using SOLRENEX.PELTALIN.Client.Business.Common;
    using System;
    using System.Data;
    using System.Linq;
    using System.Xml.Linq;
    public partial class QbRequest
    {
        /// <summary>
        /// Every child of each ItemQueryRs becomes an Item row, whatever its requestID. A row that
        /// fails is logged and not added.
        /// </summary>
        private void PopulateItemTableItemsForCommitments()
        {
            var items = _responseElement.Descendants().Elements("ItemQueryRs").Elements();
            var itemListId = "";
            foreach (XElement element in items)
            {
                try
                {
                    DataRow itemRow = _dataSet.Tables[_dataSet.Item.TableName].NewRow();
                    itemListId = element.Element("ListID")?.SafeValue();
                    itemRow["ListID"] = element.Element("ListID")?.SafeValue();
                    itemRow["Name"] = element.Element("Name")?.SafeValue();
                    itemRow["TimeCreated"] = element.Element("TimeCreated")?.SafeValue();
                    itemRow["TimeModified"] = element.Element("TimeModified")?.SafeValue();
                    // Type is the element name before "Ret", so ItemServiceRet gives ItemService.
                    // A name without "Ret" makes IndexOf return -1 and Substring throw, and that
                    // item is logged and skipped.
                    itemRow["Type"] = element.Name.ToString().Substring(0, element.Name.ToString().IndexOf("Ret"));
                    itemRow["FullName"] = element.Element("FullName")?.SafeValue();

                    // Only the branch that is present gives a ListID, and the column for the
                    // absent branch is null.
                    itemRow["SalesOrPurchaseAccountRefListID"] = element
                                                                        .Element("SalesOrPurchase")
                                                                        ?.Element("AccountRef")
                                                                        ?.SafeChildValue("ListID");
                    itemRow["SalesAndPurchaseExpenseAccountRefListID"] = element
                                                                        .Element("SalesAndPurchase")
                                                                        ?.Element("ExpenseAccountRef")
                                                                        ?.SafeChildValue("ListID");                    
                    _dataSet.Tables[_dataSet.Item.TableName].Rows.Add(itemRow);
                }
                catch (Exception itemEx)
                {
                    EnvironmentStorageLogger.Instance.Info($"Error in PopulateItemTableItemsForCommitments method while reading ItemQueryRs and writing into Item table. " +
                        $"Item ListID: {itemListId} Error description -  {itemEx.Message} ");
                }
            }
        }
    }
}
