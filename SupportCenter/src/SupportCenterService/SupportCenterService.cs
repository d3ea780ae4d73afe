namespace SupportCenter.SupportCenterService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <summary>
    /// Client of the support-center web service. The appSettings key SupportCenterServiceUrl,
    /// when set, points it at another address (e.g. a local replacement server).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SupportCenterServiceSoap", Namespace="http://webservice.calnerio.com/supportcenter")]
    public partial class SupportCenterService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private const string DefaultUrl = "http://webservice.calnerio.com/supportcenter/SupportCenterService.asmx";
        
        // Read before the SOAP base class first runs: under Mono it then sets up the web
        // configuration, which in a second AppDomain no longer shows the program's appSettings.
        private static readonly string ConfiguredUrl = System.Configuration.ConfigurationManager.AppSettings["SupportCenterServiceUrl"];
        
        private System.Threading.SendOrPostCallback AuthenticateOperationCompleted;
        
        private System.Threading.SendOrPostCallback BeginUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppendFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback EndUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryConfigsOperationCompleted;
        
        /// <remarks/>
        public SupportCenterService() {
            this.Url = string.IsNullOrEmpty(ConfiguredUrl) ? DefaultUrl : ConfiguredUrl;
        }
        
        /// <remarks/>
        public event AuthenticateCompletedEventHandler AuthenticateCompleted;
        
        /// <remarks/>
        public event BeginUploadCompletedEventHandler BeginUploadCompleted;
        
        /// <remarks/>
        public event UploadFileCompletedEventHandler UploadFileCompleted;
        
        /// <remarks/>
        public event AppendFileCompletedEventHandler AppendFileCompleted;
        
        /// <remarks/>
        public event EndUploadCompletedEventHandler EndUploadCompleted;
        
        /// <remarks/>
        public event QueryConfigsCompletedEventHandler QueryConfigsCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.calnerio.com/supportcenter/Authenticate", RequestNamespace="http://webservice.calnerio.com/supportcenter", ResponseNamespace="http://webservice.calnerio.com/supportcenter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Authenticate(string prodcutName, string productVersion, string email, string password) {
            this.Invoke("Authenticate", new object[] {
                        prodcutName,
                        productVersion,
                        email,
                        password});
        }
        
        /// <remarks/>
        public void AuthenticateAsync(string prodcutName, string productVersion, string email, string password) {
            this.AuthenticateAsync(prodcutName, productVersion, email, password, null);
        }
        
        /// <remarks/>
        public void AuthenticateAsync(string prodcutName, string productVersion, string email, string password, object userState) {
            if ((this.AuthenticateOperationCompleted == null)) {
                this.AuthenticateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuthenticateOperationCompleted);
            }
            this.InvokeAsync("Authenticate", new object[] {
                        prodcutName,
                        productVersion,
                        email,
                        password}, this.AuthenticateOperationCompleted, userState);
        }
        
        private void OnAuthenticateOperationCompleted(object arg) {
            if ((this.AuthenticateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AuthenticateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.calnerio.com/supportcenter/BeginUpload", RequestNamespace="http://webservice.calnerio.com/supportcenter", ResponseNamespace="http://webservice.calnerio.com/supportcenter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void BeginUpload() {
            this.Invoke("BeginUpload", new object[0]);
        }
        
        /// <remarks/>
        public void BeginUploadAsync() {
            this.BeginUploadAsync(null);
        }
        
        /// <remarks/>
        public void BeginUploadAsync(object userState) {
            if ((this.BeginUploadOperationCompleted == null)) {
                this.BeginUploadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginUploadOperationCompleted);
            }
            this.InvokeAsync("BeginUpload", new object[0], this.BeginUploadOperationCompleted, userState);
        }
        
        private void OnBeginUploadOperationCompleted(object arg) {
            if ((this.BeginUploadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BeginUploadCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.calnerio.com/supportcenter/UploadFile", RequestNamespace="http://webservice.calnerio.com/supportcenter", ResponseNamespace="http://webservice.calnerio.com/supportcenter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UploadFile(string fileName, long size, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] content) {
            this.Invoke("UploadFile", new object[] {
                        fileName,
                        size,
                        content});
        }
        
        /// <remarks/>
        public void UploadFileAsync(string fileName, long size, byte[] content) {
            this.UploadFileAsync(fileName, size, content, null);
        }
        
        /// <remarks/>
        public void UploadFileAsync(string fileName, long size, byte[] content, object userState) {
            if ((this.UploadFileOperationCompleted == null)) {
                this.UploadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileOperationCompleted);
            }
            this.InvokeAsync("UploadFile", new object[] {
                        fileName,
                        size,
                        content}, this.UploadFileOperationCompleted, userState);
        }
        
        private void OnUploadFileOperationCompleted(object arg) {
            if ((this.UploadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.calnerio.com/supportcenter/AppendFile", RequestNamespace="http://webservice.calnerio.com/supportcenter", ResponseNamespace="http://webservice.calnerio.com/supportcenter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AppendFile(string fileName, long offSet, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] content) {
            this.Invoke("AppendFile", new object[] {
                        fileName,
                        offSet,
                        content});
        }
        
        /// <remarks/>
        public void AppendFileAsync(string fileName, long offSet, byte[] content) {
            this.AppendFileAsync(fileName, offSet, content, null);
        }
        
        /// <remarks/>
        public void AppendFileAsync(string fileName, long offSet, byte[] content, object userState) {
            if ((this.AppendFileOperationCompleted == null)) {
                this.AppendFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppendFileOperationCompleted);
            }
            this.InvokeAsync("AppendFile", new object[] {
                        fileName,
                        offSet,
                        content}, this.AppendFileOperationCompleted, userState);
        }
        
        private void OnAppendFileOperationCompleted(object arg) {
            if ((this.AppendFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AppendFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.calnerio.com/supportcenter/EndUpload", RequestNamespace="http://webservice.calnerio.com/supportcenter", ResponseNamespace="http://webservice.calnerio.com/supportcenter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EndUpload() {
            this.Invoke("EndUpload", new object[0]);
        }
        
        /// <remarks/>
        public void EndUploadAsync() {
            this.EndUploadAsync(null);
        }
        
        /// <remarks/>
        public void EndUploadAsync(object userState) {
            if ((this.EndUploadOperationCompleted == null)) {
                this.EndUploadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEndUploadOperationCompleted);
            }
            this.InvokeAsync("EndUpload", new object[0], this.EndUploadOperationCompleted, userState);
        }
        
        private void OnEndUploadOperationCompleted(object arg) {
            if ((this.EndUploadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EndUploadCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.calnerio.com/supportcenter/QueryConfigs", RequestNamespace="http://webservice.calnerio.com/supportcenter", ResponseNamespace="http://webservice.calnerio.com/supportcenter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ConfigInfo[] QueryConfigs() {
            object[] results = this.Invoke("QueryConfigs", new object[0]);
            return ((ConfigInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryConfigsAsync() {
            this.QueryConfigsAsync(null);
        }
        
        /// <remarks/>
        public void QueryConfigsAsync(object userState) {
            if ((this.QueryConfigsOperationCompleted == null)) {
                this.QueryConfigsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigsOperationCompleted);
            }
            this.InvokeAsync("QueryConfigs", new object[0], this.QueryConfigsOperationCompleted, userState);
        }
        
        private void OnQueryConfigsOperationCompleted(object arg) {
            if ((this.QueryConfigsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryConfigsCompleted(this, new QueryConfigsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class QueryConfigsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal QueryConfigsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ConfigInfo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ConfigInfo[])(this.results[0]));
            }
        }
    }
}
