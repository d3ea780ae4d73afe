namespace NRActivationServer {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MiraTro Activation ServerSoap", Namespace="https://licensing.vendor.example/activation")]
    public partial class MiraTroActivationServer : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private LicenseCultureSoapHeader licenseCultureSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback CheckProductKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNewProductKeyOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
            
        /// <remarks/>
        public MiraTroActivationServer() {
            this.Url = global::NRActivationServer.Properties.Settings.Default.MiraTro_NRActivationServer_MiraTro_x0020_Activation_x0020_Server;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public LicenseCultureSoapHeader LicenseCultureSoapHeaderValue {
            get {
                return this.licenseCultureSoapHeaderValueField;
            }
            set {
                this.licenseCultureSoapHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event CheckProductKeyCompletedEventHandler CheckProductKeyCompleted;
        
        /// <remarks/>
        public event GetNewProductKeyCompletedEventHandler GetNewProductKeyCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("LicenseCultureSoapHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.vendor.example/activation/CheckProductKey", RequestNamespace="https://licensing.vendor.example/activation", ResponseNamespace="https://licensing.vendor.example/activation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckProductKey(string ProductKey, string ProfileHash, string Username, string email, string product, string productVersion) {
            object[] results = this.Invoke("CheckProductKey", new object[] {
                        ProductKey,
                        ProfileHash,
                        Username,
                        email,
                        product,
                        productVersion});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckProductKeyAsync(string ProductKey, string ProfileHash, string Username, string email, string product, string productVersion) {
            this.CheckProductKeyAsync(ProductKey, ProfileHash, Username, email, product, productVersion, null);
        }
        
        /// <remarks/>
        public void CheckProductKeyAsync(string ProductKey, string ProfileHash, string Username, string email, string product, string productVersion, object userState) {
            if ((this.CheckProductKeyOperationCompleted == null)) {
                this.CheckProductKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckProductKeyOperationCompleted);
            }
            this.InvokeAsync("CheckProductKey", new object[] {
                        ProductKey,
                        ProfileHash,
                        Username,
                        email,
                        product,
                        productVersion}, this.CheckProductKeyOperationCompleted, userState);
        }
        
        private void OnCheckProductKeyOperationCompleted(object arg) {
            if ((this.CheckProductKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckProductKeyCompleted(this, new CheckProductKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("LicenseCultureSoapHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.vendor.example/activation/GetNewProductKey", RequestNamespace="https://licensing.vendor.example/activation", ResponseNamespace="https://licensing.vendor.example/activation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNewProductKey(string password, string fullname, string email, string productName, string productVersion) {
            object[] results = this.Invoke("GetNewProductKey", new object[] {
                        password,
                        fullname,
                        email,
                        productName,
                        productVersion});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetNewProductKeyAsync(string password, string fullname, string email, string productName, string productVersion) {
            this.GetNewProductKeyAsync(password, fullname, email, productName, productVersion, null);
        }
        
        /// <remarks/>
        public void GetNewProductKeyAsync(string password, string fullname, string email, string productName, string productVersion, object userState) {
            if ((this.GetNewProductKeyOperationCompleted == null)) {
                this.GetNewProductKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNewProductKeyOperationCompleted);
            }
            this.InvokeAsync("GetNewProductKey", new object[] {
                        password,
                        fullname,
                        email,
                        productName,
                        productVersion}, this.GetNewProductKeyOperationCompleted, userState);
        }
        
        private void OnGetNewProductKeyOperationCompleted(object arg) {
            if ((this.GetNewProductKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNewProductKeyCompleted(this, new GetNewProductKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.vendor.example/activation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://licensing.vendor.example/activation", IsNullable=false)]
    public partial class LicenseCultureSoapHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string cultureNameField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <remarks/>
        public string CultureName {
            get {
                return this.cultureNameField;
            }
            set {
                this.cultureNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckProductKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CheckProductKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetNewProductKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetNewProductKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void CheckProductKeyCompletedEventHandler(object sender, CheckProductKeyCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetNewProductKeyCompletedEventHandler(object sender, GetNewProductKeyCompletedEventArgs e);
}
