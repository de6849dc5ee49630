namespace SytaNor.Sms {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizerException {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizerException() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SytaNor.Sms.LocalizerException", typeof(LocalizerException).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ARGUMENT_DENTIST_UNKNOWN_ID {
            get {
                return ResourceManager.GetString("ARGUMENT_DENTIST_UNKNOWN_ID", resourceCulture);
            }
        }
        
        internal static string ARGUMENT_INVALID_PARAMETER {
            get {
                return ResourceManager.GetString("ARGUMENT_INVALID_PARAMETER", resourceCulture);
            }
        }
        
        internal static string ARGUMENT_MUST_BE_ZERO {
            get {
                return ResourceManager.GetString("ARGUMENT_MUST_BE_ZERO", resourceCulture);
            }
        }
        
        internal static string ARGUMENT_NOVALID_USERID {
            get {
                return ResourceManager.GetString("ARGUMENT_NOVALID_USERID", resourceCulture);
            }
        }
        
        internal static string BAD_PRODUCTNAME {
            get {
                return ResourceManager.GetString("BAD_PRODUCTNAME", resourceCulture);
            }
        }
        
        internal static string CGM_ERROR_RESPONSE {
            get {
                return ResourceManager.GetString("CGM_ERROR_RESPONSE", resourceCulture);
            }
        }
        
        internal static string COMMUNICATION_FAILED {
            get {
                return ResourceManager.GetString("COMMUNICATION_FAILED", resourceCulture);
            }
        }
        
        internal static string CONFIG_NOT_FILLED {
            get {
                return ResourceManager.GetString("CONFIG_NOT_FILLED", resourceCulture);
            }
        }
        
        internal static string DB_ISNT_UPTODATE {
            get {
                return ResourceManager.GetString("DB_ISNT_UPTODATE", resourceCulture);
            }
        }
        
        internal static string EMPTY_SMS_LIST {
            get {
                return ResourceManager.GetString("EMPTY_SMS_LIST", resourceCulture);
            }
        }
        
        internal static string EMPTYGUID {
            get {
                return ResourceManager.GetString("EMPTYGUID", resourceCulture);
            }
        }
        
        internal static string ERROR_CONVERT_DATE {
            get {
                return ResourceManager.GetString("ERROR_CONVERT_DATE", resourceCulture);
            }
        }
        
        internal static string ERROR_FORMBORDERSTYLE {
            get {
                return ResourceManager.GetString("ERROR_FORMBORDERSTYLE", resourceCulture);
            }
        }
        
        internal static string ERROR_SCHEME_MANIFEST {
            get {
                return ResourceManager.GetString("ERROR_SCHEME_MANIFEST", resourceCulture);
            }
        }
        
        internal static string ERROR_WEB_CONNECTION {
            get {
                return ResourceManager.GetString("ERROR_WEB_CONNECTION", resourceCulture);
            }
        }
        
        internal static string IDAMBULANCE_EMPTY {
            get {
                return ResourceManager.GetString("IDAMBULANCE_EMPTY", resourceCulture);
            }
        }
        
        internal static string INITDOC_BAD_FORMAT {
            get {
                return ResourceManager.GetString("INITDOC_BAD_FORMAT", resourceCulture);
            }
        }
        
        internal static string INITDOC_NOT_ELEMENT {
            get {
                return ResourceManager.GetString("INITDOC_NOT_ELEMENT", resourceCulture);
            }
        }
        
        internal static string INVALID_FORMAT_SORT_STRING {
            get {
                return ResourceManager.GetString("INVALID_FORMAT_SORT_STRING", resourceCulture);
            }
        }
        
        internal static string INVALID_PROPERTY_SORT_STRING {
            get {
                return ResourceManager.GetString("INVALID_PROPERTY_SORT_STRING", resourceCulture);
            }
        }
        
        internal static string INVALIDOPERATION_BEFORE_LOAD_CONF {
            get {
                return ResourceManager.GetString("INVALIDOPERATION_BEFORE_LOAD_CONF", resourceCulture);
            }
        }
        
        internal static string INVALIDOPERATION_BEFORE_LOGINNAME {
            get {
                return ResourceManager.GetString("INVALIDOPERATION_BEFORE_LOGINNAME", resourceCulture);
            }
        }
        
        internal static string INVALIDOPERATION_BEFORE_OPEN_DB {
            get {
                return ResourceManager.GetString("INVALIDOPERATION_BEFORE_OPEN_DB", resourceCulture);
            }
        }
        
        internal static string INVALIDOPERATION_EMPTY_APPFILTER {
            get {
                return ResourceManager.GetString("INVALIDOPERATION_EMPTY_APPFILTER", resourceCulture);
            }
        }
        
        internal static string INVALIDOPERATION_LOST_THREAD_ID {
            get {
                return ResourceManager.GetString("INVALIDOPERATION_LOST_THREAD_ID", resourceCulture);
            }
        }
        
        internal static string LIST_MESSEGES_NOT_SEND {
            get {
                return ResourceManager.GetString("LIST_MESSEGES_NOT_SEND", resourceCulture);
            }
        }
        
        internal static string NOLOAD_FRAZE_IN_DB {
            get {
                return ResourceManager.GetString("NOLOAD_FRAZE_IN_DB", resourceCulture);
            }
        }
        
        internal static string NOLOAD_SMS_IN_DB {
            get {
                return ResourceManager.GetString("NOLOAD_SMS_IN_DB", resourceCulture);
            }
        }
        
        internal static string NOT_ACCESS_DATA {
            get {
                return ResourceManager.GetString("NOT_ACCESS_DATA", resourceCulture);
            }
        }
        
        internal static string NOT_LOAD_DB {
            get {
                return ResourceManager.GetString("NOT_LOAD_DB", resourceCulture);
            }
        }
        
        internal static string NOT_LOAD_LIB {
            get {
                return ResourceManager.GetString("NOT_LOAD_LIB", resourceCulture);
            }
        }
        
        internal static string NOT_SUPPORTED_CALL_METOD {
            get {
                return ResourceManager.GetString("NOT_SUPPORTED_CALL_METOD", resourceCulture);
            }
        }
        
        internal static string NULLREFERENCE_APPLICATIONFILTER {
            get {
                return ResourceManager.GetString("NULLREFERENCE_APPLICATIONFILTER", resourceCulture);
            }
        }
        
        internal static string NULLREFERENCE_RESPONSE_IS_EMPTY {
            get {
                return ResourceManager.GetString("NULLREFERENCE_RESPONSE_IS_EMPTY", resourceCulture);
            }
        }
        
        internal static string O2_SMS_NOT_SEND {
            get {
                return ResourceManager.GetString("O2_SMS_NOT_SEND", resourceCulture);
            }
        }
        
        internal static string OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("OUT_OF_RANGE", resourceCulture);
            }
        }
        
        internal static string OUT_RANGE_MAXIMUM_ZOOM {
            get {
                return ResourceManager.GetString("OUT_RANGE_MAXIMUM_ZOOM", resourceCulture);
            }
        }
        
        internal static string OUT_RANGE_MINIMUM_ZOOM {
            get {
                return ResourceManager.GetString("OUT_RANGE_MINIMUM_ZOOM", resourceCulture);
            }
        }
        
        internal static string PERSISTOR_NOT_CREATED {
            get {
                return ResourceManager.GetString("PERSISTOR_NOT_CREATED", resourceCulture);
            }
        }
        
        internal static string PERSISTOR_NOT_INITIALIZED {
            get {
                return ResourceManager.GetString("PERSISTOR_NOT_INITIALIZED", resourceCulture);
            }
        }
        
        internal static string PRODUCTNAME_PROPERTY {
            get {
                return ResourceManager.GetString("PRODUCTNAME_PROPERTY", resourceCulture);
            }
        }
        
        internal static string WEB_COMMUNICATION_FAILED {
            get {
                return ResourceManager.GetString("WEB_COMMUNICATION_FAILED", resourceCulture);
            }
        }
        
        internal static string WEB_ERROR {
            get {
                return ResourceManager.GetString("WEB_ERROR", resourceCulture);
            }
        }
        
        internal static string WEB_NOT_CONNECTED {
            get {
                return ResourceManager.GetString("WEB_NOT_CONNECTED", resourceCulture);
            }
        }
        
        internal static string WEB_NOT_RESPONSE {
            get {
                return ResourceManager.GetString("WEB_NOT_RESPONSE", resourceCulture);
            }
        }
        
        internal static string WEB_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("WEB_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        internal static string WNETCONNECTION_ERROR {
            get {
                return ResourceManager.GetString("WNETCONNECTION_ERROR", resourceCulture);
            }
        }
        
        internal static string XML_ANY_ATRIBUT {
            get {
                return ResourceManager.GetString("XML_ANY_ATRIBUT", resourceCulture);
            }
        }
        
        internal static string XML_ANY_ELEMENT {
            get {
                return ResourceManager.GetString("XML_ANY_ELEMENT", resourceCulture);
            }
        }
        
        internal static string XML_COLLECTION_DORUCENY_NOT_CREATED {
            get {
                return ResourceManager.GetString("XML_COLLECTION_DORUCENY_NOT_CREATED", resourceCulture);
            }
        }
        
        internal static string XML_EMPTY {
            get {
                return ResourceManager.GetString("XML_EMPTY", resourceCulture);
            }
        }
        
        internal static string XML_EMPTY_ATRIBUT {
            get {
                return ResourceManager.GetString("XML_EMPTY_ATRIBUT", resourceCulture);
            }
        }
        
        internal static string XML_ERROR_ATRIBUT {
            get {
                return ResourceManager.GetString("XML_ERROR_ATRIBUT", resourceCulture);
            }
        }
        
        internal static string XML_ERROR_ATRIBUT_BAD_VALUE {
            get {
                return ResourceManager.GetString("XML_ERROR_ATRIBUT_BAD_VALUE", resourceCulture);
            }
        }
        
        internal static string XML_HEAD_DORUCENKY_NOT_CREATED {
            get {
                return ResourceManager.GetString("XML_HEAD_DORUCENKY_NOT_CREATED", resourceCulture);
            }
        }
        
        internal static string XML_HEAD_SEZNAMSMS_NOT_CREATED {
            get {
                return ResourceManager.GetString("XML_HEAD_SEZNAMSMS_NOT_CREATED", resourceCulture);
            }
        }
        
        internal static string XML_MUST_NOT_BE_ATRIBUT {
            get {
                return ResourceManager.GetString("XML_MUST_NOT_BE_ATRIBUT", resourceCulture);
            }
        }
        
        internal static string XML_MUST_NOT_BE_ELEMENT {
            get {
                return ResourceManager.GetString("XML_MUST_NOT_BE_ELEMENT", resourceCulture);
            }
        }
        
        internal static string XML_NOT_READ_RESPONSE {
            get {
                return ResourceManager.GetString("XML_NOT_READ_RESPONSE", resourceCulture);
            }
        }
        
        internal static string XML_NOVALID {
            get {
                return ResourceManager.GetString("XML_NOVALID", resourceCulture);
            }
        }
        
        internal static string XML_NULL_ATRIBUT {
            get {
                return ResourceManager.GetString("XML_NULL_ATRIBUT", resourceCulture);
            }
        }
        
        internal static string XML_NULL_ELEMENT {
            get {
                return ResourceManager.GetString("XML_NULL_ELEMENT", resourceCulture);
            }
        }
    }
}
