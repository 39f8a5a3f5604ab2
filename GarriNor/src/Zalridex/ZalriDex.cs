namespace GarriNor.Zalridex {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ZalriDexBinding", Namespace="urn:ZalriDex")]
    public class ZalriDex : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private Auth authValueField;
        
        private System.Threading.SendOrPostCallback searchOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchAlbaranOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchCloudOCROperationCompleted;
        
        private System.Threading.SendOrPostCallback searchInboxOperationCompleted;
        
        private System.Threading.SendOrPostCallback getWarehouseOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAccountingEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAttachedsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordsDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordsDocumentByEntityOperationCompleted;
        
        private System.Threading.SendOrPostCallback fileHasKeywordsOperationCompleted;
        
        private System.Threading.SendOrPostCallback addKeywordsDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback editKeywordsDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteKeywordsDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordValueBySearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLastModifiedDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback getArchivedFilePathByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback getArchivedFilePathOperationCompleted;
        
        private System.Threading.SendOrPostCallback getZalriDexBaseURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback getZalriDexLocalURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback DigitalmailEnabledOperationCompleted;
        
        private System.Threading.SendOrPostCallback isClientCloudTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFileCloudAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNewFileCloudAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback getContainerCloudAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback renameFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback copyFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback relateFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFilesToExportOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFileRealPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback getScanPathsOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsAdminOperationCompleted;
        
        private System.Threading.SendOrPostCallback TokenrequestOperationCompleted;
        
        private System.Threading.SendOrPostCallback fileExistsOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public ZalriDex() {
            this.Url = global::GarriNor.Properties.Settings.Default.GarriNor_Zalridex_ZalriDex1;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public Auth AuthValue {
            get {
                return this.authValueField;
            }
            set {
                this.authValueField = value;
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
        public event searchCompletedEventHandler searchCompleted;
        
        /// <remarks/>
        public event searchAlbaranCompletedEventHandler searchAlbaranCompleted;
        
        /// <remarks/>
        public event searchCloudOCRCompletedEventHandler searchCloudOCRCompleted;
        
        /// <remarks/>
        public event searchInboxCompletedEventHandler searchInboxCompleted;
        
        /// <remarks/>
        public event getWarehouseCompletedEventHandler getWarehouseCompleted;
        
        /// <remarks/>
        public event getAccountingEmailCompletedEventHandler getAccountingEmailCompleted;
        
        /// <remarks/>
        public event getAttachedsCompletedEventHandler getAttachedsCompleted;
        
        /// <remarks/>
        public event getKeywordsDocumentCompletedEventHandler getKeywordsDocumentCompleted;
        
        /// <remarks/>
        public event getKeywordsDocumentByEntityCompletedEventHandler getKeywordsDocumentByEntityCompleted;
        
        /// <remarks/>
        public event fileHasKeywordsCompletedEventHandler fileHasKeywordsCompleted;
        
        /// <remarks/>
        public event addKeywordsDocumentCompletedEventHandler addKeywordsDocumentCompleted;
        
        /// <remarks/>
        public event editKeywordsDocumentCompletedEventHandler editKeywordsDocumentCompleted;
        
        /// <remarks/>
        public event deleteKeywordsDocumentCompletedEventHandler deleteKeywordsDocumentCompleted;
        
        /// <remarks/>
        public event getKeywordValueBySearchCompletedEventHandler getKeywordValueBySearchCompleted;
        
        /// <remarks/>
        public event getLastModifiedDateCompletedEventHandler getLastModifiedDateCompleted;
        
        /// <remarks/>
        public event getArchivedFilePathByNameCompletedEventHandler getArchivedFilePathByNameCompleted;
        
        /// <remarks/>
        public event getArchivedFilePathCompletedEventHandler getArchivedFilePathCompleted;
        
        /// <remarks/>
        public event getZalriDexBaseURLCompletedEventHandler getZalriDexBaseURLCompleted;
        
        /// <remarks/>
        public event getZalriDexLocalURLCompletedEventHandler getZalriDexLocalURLCompleted;
        
        /// <remarks/>
        public event DigitalmailEnabledCompletedEventHandler DigitalmailEnabledCompleted;
        
        /// <remarks/>
        public event isClientCloudTypeCompletedEventHandler isClientCloudTypeCompleted;
        
        /// <remarks/>
        public event getFileCloudAccessCompletedEventHandler getFileCloudAccessCompleted;
        
        /// <remarks/>
        public event getNewFileCloudAccessCompletedEventHandler getNewFileCloudAccessCompleted;
        
        /// <remarks/>
        public event getContainerCloudAccessCompletedEventHandler getContainerCloudAccessCompleted;
        
        /// <remarks/>
        public event renameFileCompletedEventHandler renameFileCompleted;
        
        /// <remarks/>
        public event copyFileCompletedEventHandler copyFileCompleted;
        
        /// <remarks/>
        public event relateFileCompletedEventHandler relateFileCompleted;
        
        /// <remarks/>
        public event getFilesToExportCompletedEventHandler getFilesToExportCompleted;
        
        /// <remarks/>
        public event getFileRealPathCompletedEventHandler getFileRealPathCompleted;
        
        /// <remarks/>
        public event getScanPathsCompletedEventHandler getScanPathsCompleted;
        
        /// <remarks/>
        public event IsAdminCompletedEventHandler IsAdminCompleted;
        
        /// <remarks/>
        public event TokenrequestCompletedEventHandler TokenrequestCompleted;
        
        /// <remarks/>
        public event fileExistsCompletedEventHandler fileExistsCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("searchResponse")]
        public string search(string xml) {
            object[] results = this.Invoke("search", new object[] {
                        xml});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void searchAsync(string xml) {
            this.searchAsync(xml, null);
        }
        
        /// <remarks/>
        public void searchAsync(string xml, object userState) {
            if ((this.searchOperationCompleted == null)) {
                this.searchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchOperationCompleted);
            }
            this.InvokeAsync("search", new object[] {
                        xml}, this.searchOperationCompleted, userState);
        }
        
        private void OnsearchOperationCompleted(object arg) {
            if ((this.searchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchCompleted(this, new searchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("searchAlbaranResponse")]
        public string searchAlbaran(string xml, bool paas) {
            object[] results = this.Invoke("searchAlbaran", new object[] {
                        xml,
                        paas});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void searchAlbaranAsync(string xml, bool paas) {
            this.searchAlbaranAsync(xml, paas, null);
        }
        
        /// <remarks/>
        public void searchAlbaranAsync(string xml, bool paas, object userState) {
            if ((this.searchAlbaranOperationCompleted == null)) {
                this.searchAlbaranOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchAlbaranOperationCompleted);
            }
            this.InvokeAsync("searchAlbaran", new object[] {
                        xml,
                        paas}, this.searchAlbaranOperationCompleted, userState);
        }
        
        private void OnsearchAlbaranOperationCompleted(object arg) {
            if ((this.searchAlbaranCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchAlbaranCompleted(this, new searchAlbaranCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("searchCloudOCRResponse")]
        public string searchCloudOCR(string xml) {
            object[] results = this.Invoke("searchCloudOCR", new object[] {
                        xml});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void searchCloudOCRAsync(string xml) {
            this.searchCloudOCRAsync(xml, null);
        }
        
        /// <remarks/>
        public void searchCloudOCRAsync(string xml, object userState) {
            if ((this.searchCloudOCROperationCompleted == null)) {
                this.searchCloudOCROperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchCloudOCROperationCompleted);
            }
            this.InvokeAsync("searchCloudOCR", new object[] {
                        xml}, this.searchCloudOCROperationCompleted, userState);
        }
        
        private void OnsearchCloudOCROperationCompleted(object arg) {
            if ((this.searchCloudOCRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchCloudOCRCompleted(this, new searchCloudOCRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("searchInboxResponse")]
        public string searchInbox(string inboxPath, int page, int max) {
            object[] results = this.Invoke("searchInbox", new object[] {
                        inboxPath,
                        page,
                        max});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void searchInboxAsync(string inboxPath, int page, int max) {
            this.searchInboxAsync(inboxPath, page, max, null);
        }
        
        /// <remarks/>
        public void searchInboxAsync(string inboxPath, int page, int max, object userState) {
            if ((this.searchInboxOperationCompleted == null)) {
                this.searchInboxOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchInboxOperationCompleted);
            }
            this.InvokeAsync("searchInbox", new object[] {
                        inboxPath,
                        page,
                        max}, this.searchInboxOperationCompleted, userState);
        }
        
        private void OnsearchInboxOperationCompleted(object arg) {
            if ((this.searchInboxCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchInboxCompleted(this, new searchInboxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getWarehouseResponse")]
        public string getWarehouse() {
            object[] results = this.Invoke("getWarehouse", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getWarehouseAsync() {
            this.getWarehouseAsync(null);
        }
        
        /// <remarks/>
        public void getWarehouseAsync(object userState) {
            if ((this.getWarehouseOperationCompleted == null)) {
                this.getWarehouseOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetWarehouseOperationCompleted);
            }
            this.InvokeAsync("getWarehouse", new object[0], this.getWarehouseOperationCompleted, userState);
        }
        
        private void OngetWarehouseOperationCompleted(object arg) {
            if ((this.getWarehouseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getWarehouseCompleted(this, new getWarehouseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getAccountingEmailResponse")]
        public string getAccountingEmail() {
            object[] results = this.Invoke("getAccountingEmail", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getAccountingEmailAsync() {
            this.getAccountingEmailAsync(null);
        }
        
        /// <remarks/>
        public void getAccountingEmailAsync(object userState) {
            if ((this.getAccountingEmailOperationCompleted == null)) {
                this.getAccountingEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAccountingEmailOperationCompleted);
            }
            this.InvokeAsync("getAccountingEmail", new object[0], this.getAccountingEmailOperationCompleted, userState);
        }
        
        private void OngetAccountingEmailOperationCompleted(object arg) {
            if ((this.getAccountingEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAccountingEmailCompleted(this, new getAccountingEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getAttachedsResponse")]
        public string getAttacheds(int fileId) {
            object[] results = this.Invoke("getAttacheds", new object[] {
                        fileId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getAttachedsAsync(int fileId) {
            this.getAttachedsAsync(fileId, null);
        }
        
        /// <remarks/>
        public void getAttachedsAsync(int fileId, object userState) {
            if ((this.getAttachedsOperationCompleted == null)) {
                this.getAttachedsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAttachedsOperationCompleted);
            }
            this.InvokeAsync("getAttacheds", new object[] {
                        fileId}, this.getAttachedsOperationCompleted, userState);
        }
        
        private void OngetAttachedsOperationCompleted(object arg) {
            if ((this.getAttachedsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAttachedsCompleted(this, new getAttachedsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getKeywordsDocumentResponse")]
        public string getKeywordsDocument(int fileId) {
            object[] results = this.Invoke("getKeywordsDocument", new object[] {
                        fileId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getKeywordsDocumentAsync(int fileId) {
            this.getKeywordsDocumentAsync(fileId, null);
        }
        
        /// <remarks/>
        public void getKeywordsDocumentAsync(int fileId, object userState) {
            if ((this.getKeywordsDocumentOperationCompleted == null)) {
                this.getKeywordsDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordsDocumentOperationCompleted);
            }
            this.InvokeAsync("getKeywordsDocument", new object[] {
                        fileId}, this.getKeywordsDocumentOperationCompleted, userState);
        }
        
        private void OngetKeywordsDocumentOperationCompleted(object arg) {
            if ((this.getKeywordsDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordsDocumentCompleted(this, new getKeywordsDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getKeywordsDocumentByEntityResponse")]
        public string getKeywordsDocumentByEntity(int fileId, int entityId) {
            object[] results = this.Invoke("getKeywordsDocumentByEntity", new object[] {
                        fileId,
                        entityId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getKeywordsDocumentByEntityAsync(int fileId, int entityId) {
            this.getKeywordsDocumentByEntityAsync(fileId, entityId, null);
        }
        
        /// <remarks/>
        public void getKeywordsDocumentByEntityAsync(int fileId, int entityId, object userState) {
            if ((this.getKeywordsDocumentByEntityOperationCompleted == null)) {
                this.getKeywordsDocumentByEntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordsDocumentByEntityOperationCompleted);
            }
            this.InvokeAsync("getKeywordsDocumentByEntity", new object[] {
                        fileId,
                        entityId}, this.getKeywordsDocumentByEntityOperationCompleted, userState);
        }
        
        private void OngetKeywordsDocumentByEntityOperationCompleted(object arg) {
            if ((this.getKeywordsDocumentByEntityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordsDocumentByEntityCompleted(this, new getKeywordsDocumentByEntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("fileHasKeywordsResponse")]
        public bool fileHasKeywords(int fileId) {
            object[] results = this.Invoke("fileHasKeywords", new object[] {
                        fileId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void fileHasKeywordsAsync(int fileId) {
            this.fileHasKeywordsAsync(fileId, null);
        }
        
        /// <remarks/>
        public void fileHasKeywordsAsync(int fileId, object userState) {
            if ((this.fileHasKeywordsOperationCompleted == null)) {
                this.fileHasKeywordsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfileHasKeywordsOperationCompleted);
            }
            this.InvokeAsync("fileHasKeywords", new object[] {
                        fileId}, this.fileHasKeywordsOperationCompleted, userState);
        }
        
        private void OnfileHasKeywordsOperationCompleted(object arg) {
            if ((this.fileHasKeywordsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fileHasKeywordsCompleted(this, new fileHasKeywordsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("addKeywordsDocumentResponse")]
        public bool addKeywordsDocument(int fileId, string xml) {
            object[] results = this.Invoke("addKeywordsDocument", new object[] {
                        fileId,
                        xml});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void addKeywordsDocumentAsync(int fileId, string xml) {
            this.addKeywordsDocumentAsync(fileId, xml, null);
        }
        
        /// <remarks/>
        public void addKeywordsDocumentAsync(int fileId, string xml, object userState) {
            if ((this.addKeywordsDocumentOperationCompleted == null)) {
                this.addKeywordsDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddKeywordsDocumentOperationCompleted);
            }
            this.InvokeAsync("addKeywordsDocument", new object[] {
                        fileId,
                        xml}, this.addKeywordsDocumentOperationCompleted, userState);
        }
        
        private void OnaddKeywordsDocumentOperationCompleted(object arg) {
            if ((this.addKeywordsDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addKeywordsDocumentCompleted(this, new addKeywordsDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("editKeywordsDocumentResponse")]
        public bool editKeywordsDocument(int fileId, string xml) {
            object[] results = this.Invoke("editKeywordsDocument", new object[] {
                        fileId,
                        xml});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void editKeywordsDocumentAsync(int fileId, string xml) {
            this.editKeywordsDocumentAsync(fileId, xml, null);
        }
        
        /// <remarks/>
        public void editKeywordsDocumentAsync(int fileId, string xml, object userState) {
            if ((this.editKeywordsDocumentOperationCompleted == null)) {
                this.editKeywordsDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OneditKeywordsDocumentOperationCompleted);
            }
            this.InvokeAsync("editKeywordsDocument", new object[] {
                        fileId,
                        xml}, this.editKeywordsDocumentOperationCompleted, userState);
        }
        
        private void OneditKeywordsDocumentOperationCompleted(object arg) {
            if ((this.editKeywordsDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.editKeywordsDocumentCompleted(this, new editKeywordsDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("deleteKeywordsDocumentResponse")]
        public bool deleteKeywordsDocument(int fileId) {
            object[] results = this.Invoke("deleteKeywordsDocument", new object[] {
                        fileId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void deleteKeywordsDocumentAsync(int fileId) {
            this.deleteKeywordsDocumentAsync(fileId, null);
        }
        
        /// <remarks/>
        public void deleteKeywordsDocumentAsync(int fileId, object userState) {
            if ((this.deleteKeywordsDocumentOperationCompleted == null)) {
                this.deleteKeywordsDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteKeywordsDocumentOperationCompleted);
            }
            this.InvokeAsync("deleteKeywordsDocument", new object[] {
                        fileId}, this.deleteKeywordsDocumentOperationCompleted, userState);
        }
        
        private void OndeleteKeywordsDocumentOperationCompleted(object arg) {
            if ((this.deleteKeywordsDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteKeywordsDocumentCompleted(this, new deleteKeywordsDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getKeywordValueBySearchResponse")]
        public string getKeywordValueBySearch(string xml, string KeywordName) {
            object[] results = this.Invoke("getKeywordValueBySearch", new object[] {
                        xml,
                        KeywordName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getKeywordValueBySearchAsync(string xml, string KeywordName) {
            this.getKeywordValueBySearchAsync(xml, KeywordName, null);
        }
        
        /// <remarks/>
        public void getKeywordValueBySearchAsync(string xml, string KeywordName, object userState) {
            if ((this.getKeywordValueBySearchOperationCompleted == null)) {
                this.getKeywordValueBySearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordValueBySearchOperationCompleted);
            }
            this.InvokeAsync("getKeywordValueBySearch", new object[] {
                        xml,
                        KeywordName}, this.getKeywordValueBySearchOperationCompleted, userState);
        }
        
        private void OngetKeywordValueBySearchOperationCompleted(object arg) {
            if ((this.getKeywordValueBySearchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordValueBySearchCompleted(this, new getKeywordValueBySearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getLastModifiedDateResponse")]
        public string getLastModifiedDate(int fileId) {
            object[] results = this.Invoke("getLastModifiedDate", new object[] {
                        fileId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getLastModifiedDateAsync(int fileId) {
            this.getLastModifiedDateAsync(fileId, null);
        }
        
        /// <remarks/>
        public void getLastModifiedDateAsync(int fileId, object userState) {
            if ((this.getLastModifiedDateOperationCompleted == null)) {
                this.getLastModifiedDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLastModifiedDateOperationCompleted);
            }
            this.InvokeAsync("getLastModifiedDate", new object[] {
                        fileId}, this.getLastModifiedDateOperationCompleted, userState);
        }
        
        private void OngetLastModifiedDateOperationCompleted(object arg) {
            if ((this.getLastModifiedDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLastModifiedDateCompleted(this, new getLastModifiedDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getArchivedFilePathByNameResponse")]
        public string getArchivedFilePathByName(string name) {
            object[] results = this.Invoke("getArchivedFilePathByName", new object[] {
                        name});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getArchivedFilePathByNameAsync(string name) {
            this.getArchivedFilePathByNameAsync(name, null);
        }
        
        /// <remarks/>
        public void getArchivedFilePathByNameAsync(string name, object userState) {
            if ((this.getArchivedFilePathByNameOperationCompleted == null)) {
                this.getArchivedFilePathByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetArchivedFilePathByNameOperationCompleted);
            }
            this.InvokeAsync("getArchivedFilePathByName", new object[] {
                        name}, this.getArchivedFilePathByNameOperationCompleted, userState);
        }
        
        private void OngetArchivedFilePathByNameOperationCompleted(object arg) {
            if ((this.getArchivedFilePathByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getArchivedFilePathByNameCompleted(this, new getArchivedFilePathByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getArchivedFilePathResponse")]
        public string getArchivedFilePath(int id) {
            object[] results = this.Invoke("getArchivedFilePath", new object[] {
                        id});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getArchivedFilePathAsync(int id) {
            this.getArchivedFilePathAsync(id, null);
        }
        
        /// <remarks/>
        public void getArchivedFilePathAsync(int id, object userState) {
            if ((this.getArchivedFilePathOperationCompleted == null)) {
                this.getArchivedFilePathOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetArchivedFilePathOperationCompleted);
            }
            this.InvokeAsync("getArchivedFilePath", new object[] {
                        id}, this.getArchivedFilePathOperationCompleted, userState);
        }
        
        private void OngetArchivedFilePathOperationCompleted(object arg) {
            if ((this.getArchivedFilePathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getArchivedFilePathCompleted(this, new getArchivedFilePathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getZalriDexBaseURLResponse")]
        public string getZalriDexBaseURL() {
            object[] results = this.Invoke("getZalriDexBaseURL", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getZalriDexBaseURLAsync() {
            this.getZalriDexBaseURLAsync(null);
        }
        
        /// <remarks/>
        public void getZalriDexBaseURLAsync(object userState) {
            if ((this.getZalriDexBaseURLOperationCompleted == null)) {
                this.getZalriDexBaseURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetZalriDexBaseURLOperationCompleted);
            }
            this.InvokeAsync("getZalriDexBaseURL", new object[0], this.getZalriDexBaseURLOperationCompleted, userState);
        }
        
        private void OngetZalriDexBaseURLOperationCompleted(object arg) {
            if ((this.getZalriDexBaseURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getZalriDexBaseURLCompleted(this, new getZalriDexBaseURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getZalriDexLocalURLResponse")]
        public string getZalriDexLocalURL() {
            object[] results = this.Invoke("getZalriDexLocalURL", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getZalriDexLocalURLAsync() {
            this.getZalriDexLocalURLAsync(null);
        }
        
        /// <remarks/>
        public void getZalriDexLocalURLAsync(object userState) {
            if ((this.getZalriDexLocalURLOperationCompleted == null)) {
                this.getZalriDexLocalURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetZalriDexLocalURLOperationCompleted);
            }
            this.InvokeAsync("getZalriDexLocalURL", new object[0], this.getZalriDexLocalURLOperationCompleted, userState);
        }
        
        private void OngetZalriDexLocalURLOperationCompleted(object arg) {
            if ((this.getZalriDexLocalURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getZalriDexLocalURLCompleted(this, new getZalriDexLocalURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("DigitalmailEnabledResponse")]
        public bool DigitalmailEnabled() {
            object[] results = this.Invoke("DigitalmailEnabled", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DigitalmailEnabledAsync() {
            this.DigitalmailEnabledAsync(null);
        }
        
        /// <remarks/>
        public void DigitalmailEnabledAsync(object userState) {
            if ((this.DigitalmailEnabledOperationCompleted == null)) {
                this.DigitalmailEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDigitalmailEnabledOperationCompleted);
            }
            this.InvokeAsync("DigitalmailEnabled", new object[0], this.DigitalmailEnabledOperationCompleted, userState);
        }
        
        private void OnDigitalmailEnabledOperationCompleted(object arg) {
            if ((this.DigitalmailEnabledCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DigitalmailEnabledCompleted(this, new DigitalmailEnabledCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("isClientCloudTypeResponse")]
        public bool isClientCloudType() {
            object[] results = this.Invoke("isClientCloudType", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void isClientCloudTypeAsync() {
            this.isClientCloudTypeAsync(null);
        }
        
        /// <remarks/>
        public void isClientCloudTypeAsync(object userState) {
            if ((this.isClientCloudTypeOperationCompleted == null)) {
                this.isClientCloudTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnisClientCloudTypeOperationCompleted);
            }
            this.InvokeAsync("isClientCloudType", new object[0], this.isClientCloudTypeOperationCompleted, userState);
        }
        
        private void OnisClientCloudTypeOperationCompleted(object arg) {
            if ((this.isClientCloudTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.isClientCloudTypeCompleted(this, new isClientCloudTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getFileCloudAccessResponse")]
        public string getFileCloudAccess(int fileId, int cid) {
            object[] results = this.Invoke("getFileCloudAccess", new object[] {
                        fileId,
                        cid});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getFileCloudAccessAsync(int fileId, int cid) {
            this.getFileCloudAccessAsync(fileId, cid, null);
        }
        
        /// <remarks/>
        public void getFileCloudAccessAsync(int fileId, int cid, object userState) {
            if ((this.getFileCloudAccessOperationCompleted == null)) {
                this.getFileCloudAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFileCloudAccessOperationCompleted);
            }
            this.InvokeAsync("getFileCloudAccess", new object[] {
                        fileId,
                        cid}, this.getFileCloudAccessOperationCompleted, userState);
        }
        
        private void OngetFileCloudAccessOperationCompleted(object arg) {
            if ((this.getFileCloudAccessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFileCloudAccessCompleted(this, new getFileCloudAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getNewFileCloudAccessResponse")]
        public string getNewFileCloudAccess(int fileId) {
            object[] results = this.Invoke("getNewFileCloudAccess", new object[] {
                        fileId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getNewFileCloudAccessAsync(int fileId) {
            this.getNewFileCloudAccessAsync(fileId, null);
        }
        
        /// <remarks/>
        public void getNewFileCloudAccessAsync(int fileId, object userState) {
            if ((this.getNewFileCloudAccessOperationCompleted == null)) {
                this.getNewFileCloudAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNewFileCloudAccessOperationCompleted);
            }
            this.InvokeAsync("getNewFileCloudAccess", new object[] {
                        fileId}, this.getNewFileCloudAccessOperationCompleted, userState);
        }
        
        private void OngetNewFileCloudAccessOperationCompleted(object arg) {
            if ((this.getNewFileCloudAccessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getNewFileCloudAccessCompleted(this, new getNewFileCloudAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getContainerCloudAccessResponse")]
        public string getContainerCloudAccess() {
            object[] results = this.Invoke("getContainerCloudAccess", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getContainerCloudAccessAsync() {
            this.getContainerCloudAccessAsync(null);
        }
        
        /// <remarks/>
        public void getContainerCloudAccessAsync(object userState) {
            if ((this.getContainerCloudAccessOperationCompleted == null)) {
                this.getContainerCloudAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetContainerCloudAccessOperationCompleted);
            }
            this.InvokeAsync("getContainerCloudAccess", new object[0], this.getContainerCloudAccessOperationCompleted, userState);
        }
        
        private void OngetContainerCloudAccessOperationCompleted(object arg) {
            if ((this.getContainerCloudAccessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getContainerCloudAccessCompleted(this, new getContainerCloudAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("renameFileResponse")]
        public bool renameFile(string src, string dst) {
            object[] results = this.Invoke("renameFile", new object[] {
                        src,
                        dst});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void renameFileAsync(string src, string dst) {
            this.renameFileAsync(src, dst, null);
        }
        
        /// <remarks/>
        public void renameFileAsync(string src, string dst, object userState) {
            if ((this.renameFileOperationCompleted == null)) {
                this.renameFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrenameFileOperationCompleted);
            }
            this.InvokeAsync("renameFile", new object[] {
                        src,
                        dst}, this.renameFileOperationCompleted, userState);
        }
        
        private void OnrenameFileOperationCompleted(object arg) {
            if ((this.renameFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.renameFileCompleted(this, new renameFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("copyFileResponse")]
        public bool copyFile(string src, string dst) {
            object[] results = this.Invoke("copyFile", new object[] {
                        src,
                        dst});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void copyFileAsync(string src, string dst) {
            this.copyFileAsync(src, dst, null);
        }
        
        /// <remarks/>
        public void copyFileAsync(string src, string dst, object userState) {
            if ((this.copyFileOperationCompleted == null)) {
                this.copyFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OncopyFileOperationCompleted);
            }
            this.InvokeAsync("copyFile", new object[] {
                        src,
                        dst}, this.copyFileOperationCompleted, userState);
        }
        
        private void OncopyFileOperationCompleted(object arg) {
            if ((this.copyFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.copyFileCompleted(this, new copyFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("relateFileResponse")]
        public bool relateFile(string idFile, string strIdsFile) {
            object[] results = this.Invoke("relateFile", new object[] {
                        idFile,
                        strIdsFile});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void relateFileAsync(string idFile, string strIdsFile) {
            this.relateFileAsync(idFile, strIdsFile, null);
        }
        
        /// <remarks/>
        public void relateFileAsync(string idFile, string strIdsFile, object userState) {
            if ((this.relateFileOperationCompleted == null)) {
                this.relateFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrelateFileOperationCompleted);
            }
            this.InvokeAsync("relateFile", new object[] {
                        idFile,
                        strIdsFile}, this.relateFileOperationCompleted, userState);
        }
        
        private void OnrelateFileOperationCompleted(object arg) {
            if ((this.relateFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.relateFileCompleted(this, new relateFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("getFilesToExportResponse")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] getFilesToExport(string task_id) {
            object[] results = this.Invoke("getFilesToExport", new object[] {
                        task_id});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void getFilesToExportAsync(string task_id) {
            this.getFilesToExportAsync(task_id, null);
        }
        
        /// <remarks/>
        public void getFilesToExportAsync(string task_id, object userState) {
            if ((this.getFilesToExportOperationCompleted == null)) {
                this.getFilesToExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFilesToExportOperationCompleted);
            }
            this.InvokeAsync("getFilesToExport", new object[] {
                        task_id}, this.getFilesToExportOperationCompleted, userState);
        }
        
        private void OngetFilesToExportOperationCompleted(object arg) {
            if ((this.getFilesToExportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFilesToExportCompleted(this, new getFilesToExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getFileRealPathResponse")]
        public string getFileRealPath(int fileId, int entity, string created) {
            object[] results = this.Invoke("getFileRealPath", new object[] {
                        fileId,
                        entity,
                        created});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getFileRealPathAsync(int fileId, int entity, string created) {
            this.getFileRealPathAsync(fileId, entity, created, null);
        }
        
        /// <remarks/>
        public void getFileRealPathAsync(int fileId, int entity, string created, object userState) {
            if ((this.getFileRealPathOperationCompleted == null)) {
                this.getFileRealPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFileRealPathOperationCompleted);
            }
            this.InvokeAsync("getFileRealPath", new object[] {
                        fileId,
                        entity,
                        created}, this.getFileRealPathOperationCompleted, userState);
        }
        
        private void OngetFileRealPathOperationCompleted(object arg) {
            if ((this.getFileRealPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFileRealPathCompleted(this, new getFileRealPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getScanPathsResponse")]
        public string getScanPaths() {
            object[] results = this.Invoke("getScanPaths", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getScanPathsAsync() {
            this.getScanPathsAsync(null);
        }
        
        /// <remarks/>
        public void getScanPathsAsync(object userState) {
            if ((this.getScanPathsOperationCompleted == null)) {
                this.getScanPathsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetScanPathsOperationCompleted);
            }
            this.InvokeAsync("getScanPaths", new object[0], this.getScanPathsOperationCompleted, userState);
        }
        
        private void OngetScanPathsOperationCompleted(object arg) {
            if ((this.getScanPathsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScanPathsCompleted(this, new getScanPathsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("IsAdminResponse")]
        public bool IsAdmin() {
            object[] results = this.Invoke("IsAdmin", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsAdminAsync() {
            this.IsAdminAsync(null);
        }
        
        /// <remarks/>
        public void IsAdminAsync(object userState) {
            if ((this.IsAdminOperationCompleted == null)) {
                this.IsAdminOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsAdminOperationCompleted);
            }
            this.InvokeAsync("IsAdmin", new object[0], this.IsAdminOperationCompleted, userState);
        }
        
        private void OnIsAdminOperationCompleted(object arg) {
            if ((this.IsAdminCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsAdminCompleted(this, new IsAdminCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("TokenrequestResponse")]
        public string Tokenrequest() {
            object[] results = this.Invoke("Tokenrequest", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TokenrequestAsync() {
            this.TokenrequestAsync(null);
        }
        
        /// <remarks/>
        public void TokenrequestAsync(object userState) {
            if ((this.TokenrequestOperationCompleted == null)) {
                this.TokenrequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTokenrequestOperationCompleted);
            }
            this.InvokeAsync("Tokenrequest", new object[0], this.TokenrequestOperationCompleted, userState);
        }
        
        private void OnTokenrequestOperationCompleted(object arg) {
            if ((this.TokenrequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TokenrequestCompleted(this, new TokenrequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthValue")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ZalriDexAction", RequestNamespace="urn:ZalriDex", ResponseNamespace="urn:ZalriDex", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("fileExistsResponse")]
        public int fileExists(string entity, string category, string type, string subtype, int year, string fileName) {
            object[] results = this.Invoke("fileExists", new object[] {
                        entity,
                        category,
                        type,
                        subtype,
                        year,
                        fileName});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void fileExistsAsync(string entity, string category, string type, string subtype, int year, string fileName) {
            this.fileExistsAsync(entity, category, type, subtype, year, fileName, null);
        }
        
        /// <remarks/>
        public void fileExistsAsync(string entity, string category, string type, string subtype, int year, string fileName, object userState) {
            if ((this.fileExistsOperationCompleted == null)) {
                this.fileExistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfileExistsOperationCompleted);
            }
            this.InvokeAsync("fileExists", new object[] {
                        entity,
                        category,
                        type,
                        subtype,
                        year,
                        fileName}, this.fileExistsOperationCompleted, userState);
        }
        
        private void OnfileExistsOperationCompleted(object arg) {
            if ((this.fileExistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fileExistsCompleted(this, new fileExistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
