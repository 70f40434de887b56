namespace SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.DataFileInfo
{
    /// <summary>
    /// The fault detail the data file service declares on its operations.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "PeltalinFaultDetail", Namespace = "http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.FaultContracts")]
    public class PeltalinFaultDetail
    {
    }

    /// <summary>
    /// The result of the service's DownloadDataFileFromBlobStorage operation.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "DownloadDataFileResult", Namespace = "http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.DataContracts")]
    public class DownloadDataFileResult
    {
    }

    /// <summary>
    /// The result of the service's MapDownloadedDataFile operation.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "MapDataFileResult", Namespace = "http://schemas.datacontract.org/2004/07/SOLRENEX.PELTALIN.Server.Interfaces.Services.v1.DataContracts")]
    public class MapDataFileResult
    {
    }
}
