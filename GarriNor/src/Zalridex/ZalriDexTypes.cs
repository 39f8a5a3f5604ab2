namespace GarriNor.Zalridex {
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// The SOAP header with the credentials the service checks.
    /// </summary>
    [XmlType(Namespace="urn:ZalriDex")]
    [XmlRoot(Namespace="urn:ZalriDex", IsNullable=false)]
    public class Auth : SoapHeader {
        /// <summary>
        /// XmlSerializer writes each public field as a child element named after the field in
        /// urn:ZalriDex. Renaming a field or changing its case changes what the service receives.
        /// </summary>
        public string clientname;
        public string username;
        public string password;
        /// <summary>
        /// A field left null is left out of the header rather than sent as an empty element.
        /// </summary>
        public string product;
    }

    /// <summary>
    /// Handlers receive the args type declared below it. Reading Result inside a handler throws
    /// when the call failed or was cancelled, so test Error and Cancelled first.
    /// </summary>
    public delegate void searchCompletedEventHandler(object sender, searchCompletedEventArgs e);

    /// <summary>
    /// Outcome of one asynchronous search call. The results array holds the call's return values in
    /// order; this operation returns one, read from index 0.
    /// </summary>
    public class searchCompletedEventArgs : AsyncCompletedEventArgs {
        /// <summary>
        /// Set once in the constructor and never replaced here. The array is stored as given, not
        /// copied, so its elements stay shared with whoever created it.
        /// </summary>
        private object[] results;

        /// <summary>
        /// Internal, so only code in this assembly creates these args.
        /// </summary>
        internal searchCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                // Throws TargetInvocationException wrapping Error when the call failed, or
                // InvalidOperationException when it was cancelled. Either way the array is never
                // indexed for a call that did not complete.
                this.RaiseExceptionIfNecessary();
                // A null string passes through as null. Any other type in the slot throws
                // InvalidCastException.
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void searchAlbaranCompletedEventHandler(object sender, searchAlbaranCompletedEventArgs e);

    /// <summary>
    /// Same layout as searchCompletedEventArgs: one string result at index 0, guarded by the same
    /// check.
    /// </summary>
    public class searchAlbaranCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal searchAlbaranCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void searchCloudOCRCompletedEventHandler(object sender, searchCloudOCRCompletedEventArgs e);

    public class searchCloudOCRCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal searchCloudOCRCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void searchInboxCompletedEventHandler(object sender, searchInboxCompletedEventArgs e);

    public class searchInboxCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal searchInboxCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getWarehouseCompletedEventHandler(object sender, getWarehouseCompletedEventArgs e);

    public class getWarehouseCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getWarehouseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getAccountingEmailCompletedEventHandler(object sender, getAccountingEmailCompletedEventArgs e);

    public class getAccountingEmailCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getAccountingEmailCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getAttachedsCompletedEventHandler(object sender, getAttachedsCompletedEventArgs e);

    public class getAttachedsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getAttachedsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getKeywordsDocumentCompletedEventHandler(object sender, getKeywordsDocumentCompletedEventArgs e);

    public class getKeywordsDocumentCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getKeywordsDocumentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getKeywordsDocumentByEntityCompletedEventHandler(object sender, getKeywordsDocumentByEntityCompletedEventArgs e);

    public class getKeywordsDocumentByEntityCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getKeywordsDocumentByEntityCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void fileHasKeywordsCompletedEventHandler(object sender, fileHasKeywordsCompletedEventArgs e);

    /// <summary>
    /// The first of the bool results; the rules on its Result apply to every bool result in this
    /// file.
    /// </summary>
    public class fileHasKeywordsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal fileHasKeywordsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Unlike a string result, a bool cannot come back null. A null slot throws
        /// NullReferenceException on unboxing rather than reading as false.
        /// </summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Only a boxed bool unboxes here. An int or a string in the slot throws
                // InvalidCastException.
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void addKeywordsDocumentCompletedEventHandler(object sender, addKeywordsDocumentCompletedEventArgs e);

    public class addKeywordsDocumentCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal addKeywordsDocumentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Follows the same unboxing rule as fileHasKeywords, as do the edit and delete results
        /// below.
        /// </summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void editKeywordsDocumentCompletedEventHandler(object sender, editKeywordsDocumentCompletedEventArgs e);

    public class editKeywordsDocumentCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal editKeywordsDocumentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void deleteKeywordsDocumentCompletedEventHandler(object sender, deleteKeywordsDocumentCompletedEventArgs e);

    public class deleteKeywordsDocumentCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal deleteKeywordsDocumentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void getKeywordValueBySearchCompletedEventHandler(object sender, getKeywordValueBySearchCompletedEventArgs e);

    public class getKeywordValueBySearchCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getKeywordValueBySearchCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getLastModifiedDateCompletedEventHandler(object sender, getLastModifiedDateCompletedEventArgs e);

    public class getLastModifiedDateCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getLastModifiedDateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getArchivedFilePathByNameCompletedEventHandler(object sender, getArchivedFilePathByNameCompletedEventArgs e);

    public class getArchivedFilePathByNameCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getArchivedFilePathByNameCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getArchivedFilePathCompletedEventHandler(object sender, getArchivedFilePathCompletedEventArgs e);

    public class getArchivedFilePathCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getArchivedFilePathCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getZalriDexBaseURLCompletedEventHandler(object sender, getZalriDexBaseURLCompletedEventArgs e);

    public class getZalriDexBaseURLCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getZalriDexBaseURLCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// The URL comes back as text exactly as the service sent it. Nothing here parses it or
        /// checks that it is well formed.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getZalriDexLocalURLCompletedEventHandler(object sender, getZalriDexLocalURLCompletedEventArgs e);

    public class getZalriDexLocalURLCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getZalriDexLocalURLCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void DigitalmailEnabledCompletedEventHandler(object sender, DigitalmailEnabledCompletedEventArgs e);

    public class DigitalmailEnabledCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal DigitalmailEnabledCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// A failed or cancelled call throws here instead of reading as false, so the caller that
        /// catches it decides what an unknown answer means.
        /// </summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void isClientCloudTypeCompletedEventHandler(object sender, isClientCloudTypeCompletedEventArgs e);

    public class isClientCloudTypeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal isClientCloudTypeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// The same applies here: an error surfaces as an exception, never as a plain false.
        /// </summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void getFileCloudAccessCompletedEventHandler(object sender, getFileCloudAccessCompletedEventArgs e);

    public class getFileCloudAccessCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getFileCloudAccessCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getNewFileCloudAccessCompletedEventHandler(object sender, getNewFileCloudAccessCompletedEventArgs e);

    public class getNewFileCloudAccessCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getNewFileCloudAccessCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getContainerCloudAccessCompletedEventHandler(object sender, getContainerCloudAccessCompletedEventArgs e);

    public class getContainerCloudAccessCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getContainerCloudAccessCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void renameFileCompletedEventHandler(object sender, renameFileCompletedEventArgs e);

    public class renameFileCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal renameFileCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Like the other bool results, an unboxed null slot throws here rather than reporting that
        /// the rename did not happen.
        /// </summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void copyFileCompletedEventHandler(object sender, copyFileCompletedEventArgs e);

    public class copyFileCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal copyFileCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void relateFileCompletedEventHandler(object sender, relateFileCompletedEventArgs e);

    public class relateFileCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal relateFileCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void getFilesToExportCompletedEventHandler(object sender, getFilesToExportCompletedEventArgs e);

    public class getFilesToExportCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getFilesToExportCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// The array is handed out as stored, not copied. A change made through one read of Result
        /// is seen by every later read.
        /// </summary>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null slot gives a null array, not an empty one, so check for null before
                // iterating.
                return ((string[])(this.results[0]));
            }
        }
    }

    public delegate void getFileRealPathCompletedEventHandler(object sender, getFileRealPathCompletedEventArgs e);

    public class getFileRealPathCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getFileRealPathCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void getScanPathsCompletedEventHandler(object sender, getScanPathsCompletedEventArgs e);

    public class getScanPathsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal getScanPathsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void IsAdminCompletedEventHandler(object sender, IsAdminCompletedEventArgs e);

    public class IsAdminCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal IsAdminCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// A failed or cancelled call throws rather than returning false, so an error while reading
        /// admin status never passes as a plain "no".
        /// </summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public delegate void TokenrequestCompletedEventHandler(object sender, TokenrequestCompletedEventArgs e);

    public class TokenrequestCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal TokenrequestCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// The result may be null; nothing in this class checks it before it is handed out.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public delegate void fileExistsCompletedEventHandler(object sender, fileExistsCompletedEventArgs e);

    public class fileExistsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal fileExistsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Result is an int rather than a bool, so its values are not limited to two. A null slot
        /// throws NullReferenceException on unboxing.
        /// </summary>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
}
