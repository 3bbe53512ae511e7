namespace Esta14.wActE23 {
    using System.Diagnostics;
    using System.Web.Services;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.9149")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ActE23Soap", Namespace="http://localhost/ActE23/")]
    public class ActE23 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback wKeyEnabledOperationCompleted;
        
        private System.Threading.SendOrPostCallback wKeyIssuedOperationCompleted;
        
        private System.Threading.SendOrPostCallback wLimitOverOperationCompleted;
        
        private System.Threading.SendOrPostCallback wGetActCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback actOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public ActE23() {
            this.Url = global::Esta14.Properties.Settings.Default.Esta_wActE23_ActE23;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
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
        public event wKeyEnabledCompletedEventHandler wKeyEnabledCompleted;
        
        /// <remarks/>
        public event wKeyIssuedCompletedEventHandler wKeyIssuedCompleted;
        
        /// <remarks/>
        public event wLimitOverCompletedEventHandler wLimitOverCompleted;
        
        /// <remarks/>
        public event wGetActCodeCompletedEventHandler wGetActCodeCompleted;
        
        /// <remarks/>
        public event actCompletedEventHandler actCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/ActE23/wKeyEnabled", RequestNamespace="http://localhost/ActE23/", ResponseNamespace="http://localhost/ActE23/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool wKeyEnabled(string pkeyNo) {
            object[] results = this.Invoke("wKeyEnabled", new object[] {
                        pkeyNo});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void wKeyEnabledAsync(string pkeyNo) {
            this.wKeyEnabledAsync(pkeyNo, null);
        }
        
        /// <remarks/>
        public void wKeyEnabledAsync(string pkeyNo, object userState) {
            if ((this.wKeyEnabledOperationCompleted == null)) {
                this.wKeyEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnwKeyEnabledOperationCompleted);
            }
            this.InvokeAsync("wKeyEnabled", new object[] {
                        pkeyNo}, this.wKeyEnabledOperationCompleted, userState);
        }
        
        private void OnwKeyEnabledOperationCompleted(object arg) {
            if ((this.wKeyEnabledCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wKeyEnabledCompleted(this, new wKeyEnabledCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/ActE23/wKeyIssued", RequestNamespace="http://localhost/ActE23/", ResponseNamespace="http://localhost/ActE23/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool wKeyIssued(string pkeyNo) {
            object[] results = this.Invoke("wKeyIssued", new object[] {
                        pkeyNo});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void wKeyIssuedAsync(string pkeyNo) {
            this.wKeyIssuedAsync(pkeyNo, null);
        }
        
        /// <remarks/>
        public void wKeyIssuedAsync(string pkeyNo, object userState) {
            if ((this.wKeyIssuedOperationCompleted == null)) {
                this.wKeyIssuedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnwKeyIssuedOperationCompleted);
            }
            this.InvokeAsync("wKeyIssued", new object[] {
                        pkeyNo}, this.wKeyIssuedOperationCompleted, userState);
        }
        
        private void OnwKeyIssuedOperationCompleted(object arg) {
            if ((this.wKeyIssuedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wKeyIssuedCompleted(this, new wKeyIssuedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/ActE23/wLimitOver", RequestNamespace="http://localhost/ActE23/", ResponseNamespace="http://localhost/ActE23/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool wLimitOver(string pkeyNo) {
            object[] results = this.Invoke("wLimitOver", new object[] {
                        pkeyNo});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void wLimitOverAsync(string pkeyNo) {
            this.wLimitOverAsync(pkeyNo, null);
        }
        
        /// <remarks/>
        public void wLimitOverAsync(string pkeyNo, object userState) {
            if ((this.wLimitOverOperationCompleted == null)) {
                this.wLimitOverOperationCompleted = new System.Threading.SendOrPostCallback(this.OnwLimitOverOperationCompleted);
            }
            this.InvokeAsync("wLimitOver", new object[] {
                        pkeyNo}, this.wLimitOverOperationCompleted, userState);
        }
        
        private void OnwLimitOverOperationCompleted(object arg) {
            if ((this.wLimitOverCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wLimitOverCompleted(this, new wLimitOverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/ActE23/wGetActCode", RequestNamespace="http://localhost/ActE23/", ResponseNamespace="http://localhost/ActE23/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string wGetActCode(string pkeyNo, string puserCode) {
            object[] results = this.Invoke("wGetActCode", new object[] {
                        pkeyNo,
                        puserCode});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void wGetActCodeAsync(string pkeyNo, string puserCode) {
            this.wGetActCodeAsync(pkeyNo, puserCode, null);
        }
        
        /// <remarks/>
        public void wGetActCodeAsync(string pkeyNo, string puserCode, object userState) {
            if ((this.wGetActCodeOperationCompleted == null)) {
                this.wGetActCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnwGetActCodeOperationCompleted);
            }
            this.InvokeAsync("wGetActCode", new object[] {
                        pkeyNo,
                        puserCode}, this.wGetActCodeOperationCompleted, userState);
        }
        
        private void OnwGetActCodeOperationCompleted(object arg) {
            if ((this.wGetActCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wGetActCodeCompleted(this, new wGetActCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/ActE23/act", RequestNamespace="http://localhost/ActE23/", ResponseNamespace="http://localhost/ActE23/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string act(string pkeyNo, string puserCode, string pname, string paddress1, string pcity, string pphone, string pfax, string pemail1, string pemail2, string pDD, string pMM, string pYY, string pI) {
            object[] results = this.Invoke("act", new object[] {
                        pkeyNo,
                        puserCode,
                        pname,
                        paddress1,
                        pcity,
                        pphone,
                        pfax,
                        pemail1,
                        pemail2,
                        pDD,
                        pMM,
                        pYY,
                        pI});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void actAsync(string pkeyNo, string puserCode, string pname, string paddress1, string pcity, string pphone, string pfax, string pemail1, string pemail2, string pDD, string pMM, string pYY, string pI) {
            this.actAsync(pkeyNo, puserCode, pname, paddress1, pcity, pphone, pfax, pemail1, pemail2, pDD, pMM, pYY, pI, null);
        }
        
        /// <remarks/>
        public void actAsync(string pkeyNo, string puserCode, string pname, string paddress1, string pcity, string pphone, string pfax, string pemail1, string pemail2, string pDD, string pMM, string pYY, string pI, object userState) {
            if ((this.actOperationCompleted == null)) {
                this.actOperationCompleted = new System.Threading.SendOrPostCallback(this.OnactOperationCompleted);
            }
            this.InvokeAsync("act", new object[] {
                        pkeyNo,
                        puserCode,
                        pname,
                        paddress1,
                        pcity,
                        pphone,
                        pfax,
                        pemail1,
                        pemail2,
                        pDD,
                        pMM,
                        pYY,
                        pI}, this.actOperationCompleted, userState);
        }
        
        private void OnactOperationCompleted(object arg) {
            if ((this.actCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.actCompleted(this, new actCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
}
