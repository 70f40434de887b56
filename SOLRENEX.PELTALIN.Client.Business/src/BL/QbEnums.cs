namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    /// <summary>
    /// The qbXML request elements; each member's name is the element name (Extensions.Name()).
    /// </summary>
    public enum QBXmlQueryType
    {
        AccountQueryRq,
        CompanyQueryRq,
        HostQueryRq,
        CustomDetailReportQueryRq,
        GeneralDetailReportQueryRq,
        InvoiceQueryRq,
        ItemReceiptQueryRq,
        InventoryAdjustmentQueryRq,
        CreditMemoQueryRq,
        BuildAssemblyQueryRq,
        TransferInventoryQueryRq,
        CurrencyQueryRq,
        PurchaseOrderQueryRq,
        ItemQueryRq,
        OpenPOHeaderRq,
        OpenPODetailByJobRq,
        ItemInventoryQueryRq,
        ItemInventoryAssemblyQueryRq,
        TransactionQueryRq
    }

    /// <summary>
    /// Account fields asked for in the account query.
    /// </summary>
    public enum AccountFields
    {
        AccountNumber,
        AccountType,
        ListID,
        Sublevel,
        ParentRef,
        FullName
    }

    /// <summary>
    /// Company fields asked for in the company query.
    /// </summary>
    public enum CompanyFields
    {
        CompanyName
    }

    /// <summary>
    /// The IncludeColumn values of the detail reports; QuickBooks echoes them as the columns' ColType.
    /// </summary>
    public enum DetailReportFields
    {
        Account,
        Date,
        Class,
        Memo,
        Amount,
        RefNumber,
        Name,
        SourceName,
        ModifiedTime,
        TxnNumber,
        TxnID,
        TxnType,
        Currency,
        ExchangeRate,
        Item,
        ItemDesc,
        Quantity
    }
}
