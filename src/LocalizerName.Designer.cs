namespace SytaNor.Sms {
    /// <summary>
    ///   Třída rozhraní pro prostředk zdroj silného typování, pro vyhledávání místního prostředí atd.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizerName {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizerName() {
        }
        
        /// <summary>
        ///   Vrací ukládání do mezipaměti třídy ResourceManager používané touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SytaNor.Sms.LocalizerName", typeof(LocalizerName).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepisuje vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí této třídy pro silné typování prostředku.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string EMPTY {
            get {
                return ResourceManager.GetString("EMPTY", resourceCulture);
            }
        }
        
        internal static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        internal static string ERROR_RESOURCE_STRING {
            get {
                return ResourceManager.GetString("ERROR_RESOURCE_STRING", resourceCulture);
            }
        }
        
        internal static string FOOTER_TEXT {
            get {
                return ResourceManager.GetString("FOOTER_TEXT", resourceCulture);
            }
        }
        
        internal static string GRID_FIND_OF_NAME {
            get {
                return ResourceManager.GetString("GRID_FIND_OF_NAME", resourceCulture);
            }
        }
        
        internal static string GRID_FIND_OF_VALUE {
            get {
                return ResourceManager.GetString("GRID_FIND_OF_VALUE", resourceCulture);
            }
        }
        
        internal static string INFORMATION_ABOUT_PRODUCT {
            get {
                return ResourceManager.GetString("INFORMATION_ABOUT_PRODUCT", resourceCulture);
            }
        }
        
        internal static string INTERNATIONAL_PREFIX {
            get {
                return ResourceManager.GetString("INTERNATIONAL_PREFIX", resourceCulture);
            }
        }
        
        internal static string ISSUER_CN_ {
            get {
                return ResourceManager.GetString("ISSUER_CN_", resourceCulture);
            }
        }
        
        internal static string MANY_TO_LONG_FOR_LOG {
            get {
                return ResourceManager.GetString("MANY_TO_LONG_FOR_LOG", resourceCulture);
            }
        }
        
        internal static string MENA {
            get {
                return ResourceManager.GetString("MENA", resourceCulture);
            }
        }
        
        internal static string NO_CERTIFICATE_SELECTED {
            get {
                return ResourceManager.GetString("NO_CERTIFICATE_SELECTED", resourceCulture);
            }
        }
        
        internal static string NOT_AFTER_ {
            get {
                return ResourceManager.GetString("NOT_AFTER_", resourceCulture);
            }
        }
        
        internal static string PRODUCT_NAME_FOR_ADAM {
            get {
                return ResourceManager.GetString("PRODUCT_NAME_FOR_ADAM", resourceCulture);
            }
        }
        
        internal static string PRODUCT_NAME_FOR_AMICUS {
            get {
                return ResourceManager.GetString("PRODUCT_NAME_FOR_AMICUS", resourceCulture);
            }
        }
        
        internal static string PRODUCT_NAME_FOR_DENTIST {
            get {
                return ResourceManager.GetString("PRODUCT_NAME_FOR_DENTIST", resourceCulture);
            }
        }
        
        internal static string PRODUCT_NAME_FOR_MEDICUS {
            get {
                return ResourceManager.GetString("PRODUCT_NAME_FOR_MEDICUS", resourceCulture);
            }
        }
        
        internal static string PRODUCT_NAME_FOR_PCDENT {
            get {
                return ResourceManager.GetString("PRODUCT_NAME_FOR_PCDENT", resourceCulture);
            }
        }
        
        internal static string PRODUCT_NAME_FOR_PCDOKTOR {
            get {
                return ResourceManager.GetString("PRODUCT_NAME_FOR_PCDOKTOR", resourceCulture);
            }
        }
        
        internal static string QUESTION_FRAZE {
            get {
                return ResourceManager.GetString("QUESTION_FRAZE", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_BAD_ID {
            get {
                return ResourceManager.GetString("SMS_STATUS_BAD_ID", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_BAD_NUMBER {
            get {
                return ResourceManager.GetString("SMS_STATUS_BAD_NUMBER", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_DELETED_TEXT {
            get {
                return ResourceManager.GetString("SMS_STATUS_DELETED_TEXT", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_EXPIRED {
            get {
                return ResourceManager.GetString("SMS_STATUS_EXPIRED", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_FORMAT_NUMBER {
            get {
                return ResourceManager.GetString("SMS_STATUS_FORMAT_NUMBER", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_INCOMPLETE_WAIT {
            get {
                return ResourceManager.GetString("SMS_STATUS_INCOMPLETE_WAIT", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_LONG_TEXT {
            get {
                return ResourceManager.GetString("SMS_STATUS_LONG_TEXT", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_NOT_DELIVERED {
            get {
                return ResourceManager.GetString("SMS_STATUS_NOT_DELIVERED", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_OCCURRED {
            get {
                return ResourceManager.GetString("SMS_STATUS_OCCURRED", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_OK {
            get {
                return ResourceManager.GetString("SMS_STATUS_OK", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_OTHER_ERROR {
            get {
                return ResourceManager.GetString("SMS_STATUS_OTHER_ERROR", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_PARTLY_I {
            get {
                return ResourceManager.GetString("SMS_STATUS_PARTLY_I", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_PARTLY_II {
            get {
                return ResourceManager.GetString("SMS_STATUS_PARTLY_II", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_PARTLY_UNKNOWN {
            get {
                return ResourceManager.GetString("SMS_STATUS_PARTLY_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_PERMANENTLY_UNKNOWN {
            get {
                return ResourceManager.GetString("SMS_STATUS_PERMANENTLY_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_SEERVER_ERROR {
            get {
                return ResourceManager.GetString("SMS_STATUS_SEERVER_ERROR", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_UNKNOWN {
            get {
                return ResourceManager.GetString("SMS_STATUS_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string SMS_STATUS_WAITING {
            get {
                return ResourceManager.GetString("SMS_STATUS_WAITING", resourceCulture);
            }
        }
        
        internal static string SUBJECT_CN_ {
            get {
                return ResourceManager.GetString("SUBJECT_CN_", resourceCulture);
            }
        }
        
        internal static string SUBSTRING_ANY {
            get {
                return ResourceManager.GetString("SUBSTRING_ANY", resourceCulture);
            }
        }
        
        internal static string SUBSTRING_CURRENT {
            get {
                return ResourceManager.GetString("SUBSTRING_CURRENT", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_STANDARD_MESSAGE {
            get {
                return ResourceManager.GetString("TOOLTIP_STANDARD_MESSAGE", resourceCulture);
            }
        }
        
        internal static string USER_ADMIN {
            get {
                return ResourceManager.GetString("USER_ADMIN", resourceCulture);
            }
        }
        
        internal static string USER_USER {
            get {
                return ResourceManager.GetString("USER_USER", resourceCulture);
            }
        }
    }
}
