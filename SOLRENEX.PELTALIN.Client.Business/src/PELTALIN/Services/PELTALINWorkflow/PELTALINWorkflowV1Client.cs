#pragma warning disable 1591

namespace SOLRENEX.PELTALIN.Client.Business.PELTALIN.Services.PELTALINWorkflow {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StartFDCWorkflow", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class StartFDCWorkflowRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int platformID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime periodStartDateTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime periodEndDateTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string companyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string emailAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public System.Uri dataFileUri;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public bool shouldCommitToLawson;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string filePathOnClient;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string clientCulture;
        
        public StartFDCWorkflowRequest() {
        }
        
        public StartFDCWorkflowRequest(
                    int platformID, 
                    System.DateTime periodStartDateTime, 
                    System.DateTime periodEndDateTime, 
                    string companyName, 
                    string emailAddress, 
                    System.Uri dataFileUri, 
                    bool shouldCommitToLawson, 
                    string filePathOnClient, 
                    string clientCulture) {
            this.platformID = platformID;
            this.periodStartDateTime = periodStartDateTime;
            this.periodEndDateTime = periodEndDateTime;
            this.companyName = companyName;
            this.emailAddress = emailAddress;
            this.dataFileUri = dataFileUri;
            this.shouldCommitToLawson = shouldCommitToLawson;
            this.filePathOnClient = filePathOnClient;
            this.clientCulture = clientCulture;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class StartFDCWorkflowResponse {
        
        public StartFDCWorkflowResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PELTALINWorkflowV1Client : System.ServiceModel.ClientBase<IFFIWorkflowV1>, IFFIWorkflowV1 {
        
        private System.ServiceModel.ClientBase<IFFIWorkflowV1>.BeginOperationDelegate OnBeginContinueWorkflowWithWarningsDelegate;
        
        private System.ServiceModel.ClientBase<IFFIWorkflowV1>.EndOperationDelegate OnEndContinueWorkflowWithWarningsDelegate;
        
        private System.Threading.SendOrPostCallback OnContinueWorkflowWithWarningsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IFFIWorkflowV1>.BeginOperationDelegate OnBeginStartFDCWorkflowDelegate;
        
        private System.ServiceModel.ClientBase<IFFIWorkflowV1>.EndOperationDelegate OnEndStartFDCWorkflowDelegate;
        
        private System.Threading.SendOrPostCallback OnStartFDCWorkflowCompletedDelegate;
        
        public PELTALINWorkflowV1Client() {
        }
        
        public PELTALINWorkflowV1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PELTALINWorkflowV1Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PELTALINWorkflowV1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PELTALINWorkflowV1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ContinueWorkflowWithWarningsCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> StartFDCWorkflowCompleted;
        
        public void ContinueWorkflowWithWarnings(int dataFileID, string emailAddress, bool IgnoreValidationWarnings, string dataFileCorrelationToken) {
            base.Channel.ContinueWorkflowWithWarnings(dataFileID, emailAddress, IgnoreValidationWarnings, dataFileCorrelationToken);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginContinueWorkflowWithWarnings(int dataFileID, string emailAddress, bool IgnoreValidationWarnings, string dataFileCorrelationToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginContinueWorkflowWithWarnings(dataFileID, emailAddress, IgnoreValidationWarnings, dataFileCorrelationToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndContinueWorkflowWithWarnings(System.IAsyncResult result) {
            base.Channel.EndContinueWorkflowWithWarnings(result);
        }
        
        private System.IAsyncResult OnBeginContinueWorkflowWithWarnings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int dataFileID = ((int)(inValues[0]));
            string emailAddress = ((string)(inValues[1]));
            bool IgnoreValidationWarnings = ((bool)(inValues[2]));
            string dataFileCorrelationToken = ((string)(inValues[3]));
            return this.BeginContinueWorkflowWithWarnings(dataFileID, emailAddress, IgnoreValidationWarnings, dataFileCorrelationToken, callback, asyncState);
        }
        
        private object[] OnEndContinueWorkflowWithWarnings(System.IAsyncResult result) {
            this.EndContinueWorkflowWithWarnings(result);
            return null;
        }
        
        private void OnContinueWorkflowWithWarningsCompleted(object state) {
            if ((this.ContinueWorkflowWithWarningsCompleted != null)) {
                System.ServiceModel.ClientBase<IFFIWorkflowV1>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IFFIWorkflowV1>.InvokeAsyncCompletedEventArgs)(state));
                this.ContinueWorkflowWithWarningsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ContinueWorkflowWithWarningsAsync(int dataFileID, string emailAddress, bool IgnoreValidationWarnings, string dataFileCorrelationToken) {
            this.ContinueWorkflowWithWarningsAsync(dataFileID, emailAddress, IgnoreValidationWarnings, dataFileCorrelationToken, null);
        }
        
        public void ContinueWorkflowWithWarningsAsync(int dataFileID, string emailAddress, bool IgnoreValidationWarnings, string dataFileCorrelationToken, object userState) {
            if ((this.OnBeginContinueWorkflowWithWarningsDelegate == null)) {
                this.OnBeginContinueWorkflowWithWarningsDelegate = new System.ServiceModel.ClientBase<IFFIWorkflowV1>.BeginOperationDelegate(this.OnBeginContinueWorkflowWithWarnings);
            }
            if ((this.OnEndContinueWorkflowWithWarningsDelegate == null)) {
                this.OnEndContinueWorkflowWithWarningsDelegate = new System.ServiceModel.ClientBase<IFFIWorkflowV1>.EndOperationDelegate(this.OnEndContinueWorkflowWithWarnings);
            }
            if ((this.OnContinueWorkflowWithWarningsCompletedDelegate == null)) {
                this.OnContinueWorkflowWithWarningsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnContinueWorkflowWithWarningsCompleted);
            }
            base.InvokeAsync(this.OnBeginContinueWorkflowWithWarningsDelegate, new object[] {
                        dataFileID,
                        emailAddress,
                        IgnoreValidationWarnings,
                        dataFileCorrelationToken}, this.OnEndContinueWorkflowWithWarningsDelegate, this.OnContinueWorkflowWithWarningsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StartFDCWorkflowResponse IFFIWorkflowV1.StartFDCWorkflow(StartFDCWorkflowRequest request) {
            return base.Channel.StartFDCWorkflow(request);
        }
        
        public void StartFDCWorkflow(
                    int platformID, 
                    System.DateTime periodStartDateTime, 
                    System.DateTime periodEndDateTime, 
                    string companyName, 
                    string emailAddress, 
                    System.Uri dataFileUri, 
                    bool shouldCommitToLawson, 
                    string filePathOnClient, 
                    string clientCulture) {
            StartFDCWorkflowRequest inValue = new StartFDCWorkflowRequest();
            inValue.platformID = platformID;
            inValue.periodStartDateTime = periodStartDateTime;
            inValue.periodEndDateTime = periodEndDateTime;
            inValue.companyName = companyName;
            inValue.emailAddress = emailAddress;
            inValue.dataFileUri = dataFileUri;
            inValue.shouldCommitToLawson = shouldCommitToLawson;
            inValue.filePathOnClient = filePathOnClient;
            inValue.clientCulture = clientCulture;
            StartFDCWorkflowResponse retVal = ((IFFIWorkflowV1)(this)).StartFDCWorkflow(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IFFIWorkflowV1.BeginStartFDCWorkflow(StartFDCWorkflowRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStartFDCWorkflow(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginStartFDCWorkflow(
                    int platformID, 
                    System.DateTime periodStartDateTime, 
                    System.DateTime periodEndDateTime, 
                    string companyName, 
                    string emailAddress, 
                    System.Uri dataFileUri, 
                    bool shouldCommitToLawson, 
                    string filePathOnClient, 
                    string clientCulture, 
                    System.AsyncCallback callback, 
                    object asyncState) {
            StartFDCWorkflowRequest inValue = new StartFDCWorkflowRequest();
            inValue.platformID = platformID;
            inValue.periodStartDateTime = periodStartDateTime;
            inValue.periodEndDateTime = periodEndDateTime;
            inValue.companyName = companyName;
            inValue.emailAddress = emailAddress;
            inValue.dataFileUri = dataFileUri;
            inValue.shouldCommitToLawson = shouldCommitToLawson;
            inValue.filePathOnClient = filePathOnClient;
            inValue.clientCulture = clientCulture;
            return ((IFFIWorkflowV1)(this)).BeginStartFDCWorkflow(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StartFDCWorkflowResponse IFFIWorkflowV1.EndStartFDCWorkflow(System.IAsyncResult result) {
            return base.Channel.EndStartFDCWorkflow(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndStartFDCWorkflow(System.IAsyncResult result) {
            StartFDCWorkflowResponse retVal = ((IFFIWorkflowV1)(this)).EndStartFDCWorkflow(result);
        }
        
        private System.IAsyncResult OnBeginStartFDCWorkflow(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int platformID = ((int)(inValues[0]));
            System.DateTime periodStartDateTime = ((System.DateTime)(inValues[1]));
            System.DateTime periodEndDateTime = ((System.DateTime)(inValues[2]));
            string companyName = ((string)(inValues[3]));
            string emailAddress = ((string)(inValues[4]));
            System.Uri dataFileUri = ((System.Uri)(inValues[5]));
            bool shouldCommitToLawson = ((bool)(inValues[6]));
            string filePathOnClient = ((string)(inValues[7]));
            string clientCulture = ((string)(inValues[8]));
            return this.BeginStartFDCWorkflow(platformID, periodStartDateTime, periodEndDateTime, companyName, emailAddress, dataFileUri, shouldCommitToLawson, filePathOnClient, clientCulture, callback, asyncState);
        }
        
        private object[] OnEndStartFDCWorkflow(System.IAsyncResult result) {
            this.EndStartFDCWorkflow(result);
            return null;
        }
        
        private void OnStartFDCWorkflowCompleted(object state) {
            if ((this.StartFDCWorkflowCompleted != null)) {
                System.ServiceModel.ClientBase<IFFIWorkflowV1>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IFFIWorkflowV1>.InvokeAsyncCompletedEventArgs)(state));
                this.StartFDCWorkflowCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void StartFDCWorkflowAsync(
                    int platformID, 
                    System.DateTime periodStartDateTime, 
                    System.DateTime periodEndDateTime, 
                    string companyName, 
                    string emailAddress, 
                    System.Uri dataFileUri, 
                    bool shouldCommitToLawson, 
                    string filePathOnClient, 
                    string clientCulture) {
            this.StartFDCWorkflowAsync(platformID, periodStartDateTime, periodEndDateTime, companyName, emailAddress, dataFileUri, shouldCommitToLawson, filePathOnClient, clientCulture, null);
        }
        
        public void StartFDCWorkflowAsync(
                    int platformID, 
                    System.DateTime periodStartDateTime, 
                    System.DateTime periodEndDateTime, 
                    string companyName, 
                    string emailAddress, 
                    System.Uri dataFileUri, 
                    bool shouldCommitToLawson, 
                    string filePathOnClient, 
                    string clientCulture, 
                    object userState) {
            if ((this.OnBeginStartFDCWorkflowDelegate == null)) {
                this.OnBeginStartFDCWorkflowDelegate = new System.ServiceModel.ClientBase<IFFIWorkflowV1>.BeginOperationDelegate(this.OnBeginStartFDCWorkflow);
            }
            if ((this.OnEndStartFDCWorkflowDelegate == null)) {
                this.OnEndStartFDCWorkflowDelegate = new System.ServiceModel.ClientBase<IFFIWorkflowV1>.EndOperationDelegate(this.OnEndStartFDCWorkflow);
            }
            if ((this.OnStartFDCWorkflowCompletedDelegate == null)) {
                this.OnStartFDCWorkflowCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnStartFDCWorkflowCompleted);
            }
            base.InvokeAsync(this.OnBeginStartFDCWorkflowDelegate, new object[] {
                        platformID,
                        periodStartDateTime,
                        periodEndDateTime,
                        companyName,
                        emailAddress,
                        dataFileUri,
                        shouldCommitToLawson,
                        filePathOnClient,
                        clientCulture}, this.OnEndStartFDCWorkflowDelegate, this.OnStartFDCWorkflowCompletedDelegate, userState);
        }
    }
}

#pragma warning restore 1591
