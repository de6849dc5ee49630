namespace SytaNor.Sms {
    /// <summary>
    ///   Třída rozhraní pro prostředk zdroj silného typování, pro vyhledávání místního prostředí atd.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizerMessage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizerMessage() {
        }
        
        /// <summary>
        ///   Vrací ukládání do mezipaměti třídy ResourceManager používané touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SytaNor.Sms.LocalizerMessage", typeof(LocalizerMessage).Assembly);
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
        
        internal static string AND_MORE {
            get {
                return ResourceManager.GetString("AND_MORE", resourceCulture);
            }
        }
        
        internal static string BAD_FORMAT_OR_FOREIGN_NUMBER {
            get {
                return ResourceManager.GetString("BAD_FORMAT_OR_FOREIGN_NUMBER", resourceCulture);
            }
        }
        
        internal static string BAD_FORMAT_PHONENUMBER {
            get {
                return ResourceManager.GetString("BAD_FORMAT_PHONENUMBER", resourceCulture);
            }
        }
        
        internal static string BAD_PRODUCTNAME {
            get {
                return ResourceManager.GetString("BAD_PRODUCTNAME", resourceCulture);
            }
        }
        
        internal static string BAD_USERNAME {
            get {
                return ResourceManager.GetString("BAD_USERNAME", resourceCulture);
            }
        }
        
        internal static string CERTIFICATE_MUST_BE {
            get {
                return ResourceManager.GetString("CERTIFICATE_MUST_BE", resourceCulture);
            }
        }
        
        internal static string CONFIG_NOT_FILLED {
            get {
                return ResourceManager.GetString("CONFIG_NOT_FILLED", resourceCulture);
            }
        }
        
        internal static string CONFIRM_DELETE {
            get {
                return ResourceManager.GetString("CONFIRM_DELETE", resourceCulture);
            }
        }
        
        internal static string CONFIRM_EDIT {
            get {
                return ResourceManager.GetString("CONFIRM_EDIT", resourceCulture);
            }
        }
        
        internal static string CONFIRM_OVERRIDE {
            get {
                return ResourceManager.GetString("CONFIRM_OVERRIDE", resourceCulture);
            }
        }
        
        internal static string CONFIRM_OVERRIDE_ANY {
            get {
                return ResourceManager.GetString("CONFIRM_OVERRIDE_ANY", resourceCulture);
            }
        }
        
        internal static string CONFIRM_OVERRIDE_ONE {
            get {
                return ResourceManager.GetString("CONFIRM_OVERRIDE_ONE", resourceCulture);
            }
        }
        
        internal static string CONFIRM_SEND {
            get {
                return ResourceManager.GetString("CONFIRM_SEND", resourceCulture);
            }
        }
        
        internal static string DONT_EXISTS_ELEMENT {
            get {
                return ResourceManager.GetString("DONT_EXISTS_ELEMENT", resourceCulture);
            }
        }
        
        internal static string EBOOKING_DELETE_LINE2 {
            get {
                return ResourceManager.GetString("EBOOKING_DELETE_LINE2", resourceCulture);
            }
        }
        
        internal static string EBOOKING_EDITS_LINE_2 {
            get {
                return ResourceManager.GetString("EBOOKING_EDITS_LINE_2", resourceCulture);
            }
        }
        
        internal static string ERROR_FINDROW {
            get {
                return ResourceManager.GetString("ERROR_FINDROW", resourceCulture);
            }
        }
        
        internal static string ERROR_MESSAGE_CAPTION {
            get {
                return ResourceManager.GetString("ERROR_MESSAGE_CAPTION", resourceCulture);
            }
        }
        
        internal static string FAILED_FUNCTION {
            get {
                return ResourceManager.GetString("FAILED_FUNCTION", resourceCulture);
            }
        }
        
        internal static string FAILED_TAKE_OVER_SMS_EBOOKING {
            get {
                return ResourceManager.GetString("FAILED_TAKE_OVER_SMS_EBOOKING", resourceCulture);
            }
        }
        
        internal static string FRAZE_EMPTY_NAZEV {
            get {
                return ResourceManager.GetString("FRAZE_EMPTY_NAZEV", resourceCulture);
            }
        }
        
        internal static string FRAZE_EMTY_VALUE {
            get {
                return ResourceManager.GetString("FRAZE_EMTY_VALUE", resourceCulture);
            }
        }
        
        internal static string ITEM_REQUIRED {
            get {
                return ResourceManager.GetString("ITEM_REQUIRED", resourceCulture);
            }
        }
        
        internal static string MISSINGVALUE_PASSWORD {
            get {
                return ResourceManager.GetString("MISSINGVALUE_PASSWORD", resourceCulture);
            }
        }
        
        internal static string MISSINGVALUE_USERNAME {
            get {
                return ResourceManager.GetString("MISSINGVALUE_USERNAME", resourceCulture);
            }
        }
        
        internal static string NOT_SELECTED_SMS {
            get {
                return ResourceManager.GetString("NOT_SELECTED_SMS", resourceCulture);
            }
        }
        
        internal static string NOT_SEND_ALL_SMS {
            get {
                return ResourceManager.GetString("NOT_SEND_ALL_SMS", resourceCulture);
            }
        }
        
        internal static string O2_CONNECTION_REFUSED {
            get {
                return ResourceManager.GetString("O2_CONNECTION_REFUSED", resourceCulture);
            }
        }
        
        internal static string O2_MESSAGE_CAPTION {
            get {
                return ResourceManager.GetString("O2_MESSAGE_CAPTION", resourceCulture);
            }
        }
        
        internal static string O2_NOT_SELECT_SMS {
            get {
                return ResourceManager.GetString("O2_NOT_SELECT_SMS", resourceCulture);
            }
        }
        
        internal static string O2_NOT_SEND_SMS {
            get {
                return ResourceManager.GetString("O2_NOT_SEND_SMS", resourceCulture);
            }
        }
        
        internal static string PRODUCT_VERSION_0 {
            get {
                return ResourceManager.GetString("PRODUCT_VERSION_0", resourceCulture);
            }
        }
        
        internal static string PRODUCT_VERSION_1 {
            get {
                return ResourceManager.GetString("PRODUCT_VERSION_1", resourceCulture);
            }
        }
        
        internal static string QUESTION_DELETE_ANY {
            get {
                return ResourceManager.GetString("QUESTION_DELETE_ANY", resourceCulture);
            }
        }
        
        internal static string QUESTION_MESSAGE {
            get {
                return ResourceManager.GetString("QUESTION_MESSAGE", resourceCulture);
            }
        }
        
        internal static string QUESTION_MESSAGE_CAPTION {
            get {
                return ResourceManager.GetString("QUESTION_MESSAGE_CAPTION", resourceCulture);
            }
        }
        
        internal static string SELECT_ANY_SMS {
            get {
                return ResourceManager.GetString("SELECT_ANY_SMS", resourceCulture);
            }
        }
        
        internal static string SERVER_REJECTED {
            get {
                return ResourceManager.GetString("SERVER_REJECTED", resourceCulture);
            }
        }
        
        internal static string SHOW_CHANGE_PASSWORD {
            get {
                return ResourceManager.GetString("SHOW_CHANGE_PASSWORD", resourceCulture);
            }
        }
        
        internal static string SHOW_CHANGE_SMS_TEXT {
            get {
                return ResourceManager.GetString("SHOW_CHANGE_SMS_TEXT", resourceCulture);
            }
        }
        
        internal static string SHOW_DUPLICITY_WARNING {
            get {
                return ResourceManager.GetString("SHOW_DUPLICITY_WARNING", resourceCulture);
            }
        }
        
        internal static string SHOW_EXPIRED_WARNING {
            get {
                return ResourceManager.GetString("SHOW_EXPIRED_WARNING", resourceCulture);
            }
        }
        
        internal static string SHOW_NOSENDANY_BEFORE14DAYS {
            get {
                return ResourceManager.GetString("SHOW_NOSENDANY_BEFORE14DAYS", resourceCulture);
            }
        }
        
        internal static string SHOW_NOSENDANY_EMPTYPHONENUMBER {
            get {
                return ResourceManager.GetString("SHOW_NOSENDANY_EMPTYPHONENUMBER", resourceCulture);
            }
        }
        
        internal static string SMS_ANY_TIED_EBOOKING {
            get {
                return ResourceManager.GetString("SMS_ANY_TIED_EBOOKING", resourceCulture);
            }
        }
        
        internal static string SMS_NOT_PLANED {
            get {
                return ResourceManager.GetString("SMS_NOT_PLANED", resourceCulture);
            }
        }
        
        internal static string SMS_PLANED_OTHER {
            get {
                return ResourceManager.GetString("SMS_PLANED_OTHER", resourceCulture);
            }
        }
        
        internal static string SMS_THEASE_PLANED_AT_EBOOKING {
            get {
                return ResourceManager.GetString("SMS_THEASE_PLANED_AT_EBOOKING", resourceCulture);
            }
        }
        
        internal static string SMS_THEASE_TIED_EBOOKING {
            get {
                return ResourceManager.GetString("SMS_THEASE_TIED_EBOOKING", resourceCulture);
            }
        }
        
        internal static string SMS_THIS_PLANED_AT_EBOOKING {
            get {
                return ResourceManager.GetString("SMS_THIS_PLANED_AT_EBOOKING", resourceCulture);
            }
        }
        
        internal static string SMS_THIS_TIED_EBOOKING {
            get {
                return ResourceManager.GetString("SMS_THIS_TIED_EBOOKING", resourceCulture);
            }
        }
        
        internal static string WARINING_OVERRIDE_TEXT {
            get {
                return ResourceManager.GetString("WARINING_OVERRIDE_TEXT", resourceCulture);
            }
        }
        
        internal static string WARNING_BEFORE_PASSWORD {
            get {
                return ResourceManager.GetString("WARNING_BEFORE_PASSWORD", resourceCulture);
            }
        }
        
        internal static string WARNING_CREDIT_AMOUNT_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("WARNING_CREDIT_AMOUNT_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        internal static string WARNING_DIFF_PASS {
            get {
                return ResourceManager.GetString("WARNING_DIFF_PASS", resourceCulture);
            }
        }
        
        internal static string WARNING_EBOOKING_DELETE {
            get {
                return ResourceManager.GetString("WARNING_EBOOKING_DELETE", resourceCulture);
            }
        }
        
        internal static string WARNING_EBOOKING_EDIT {
            get {
                return ResourceManager.GetString("WARNING_EBOOKING_EDIT", resourceCulture);
            }
        }
        
        internal static string WARNING_ERROR_HASH {
            get {
                return ResourceManager.GetString("WARNING_ERROR_HASH", resourceCulture);
            }
        }
        
        internal static string WARNING_FILTR_DATUM_MATCH_DO {
            get {
                return ResourceManager.GetString("WARNING_FILTR_DATUM_MATCH_DO", resourceCulture);
            }
        }
        
        internal static string WARNING_FILTR_DATUM_MATCH_OD {
            get {
                return ResourceManager.GetString("WARNING_FILTR_DATUM_MATCH_OD", resourceCulture);
            }
        }
        
        internal static string WARNING_HIDDEN_SMS_ANY {
            get {
                return ResourceManager.GetString("WARNING_HIDDEN_SMS_ANY", resourceCulture);
            }
        }
        
        internal static string WARNING_HIDDEN_SMS_ONE {
            get {
                return ResourceManager.GetString("WARNING_HIDDEN_SMS_ONE", resourceCulture);
            }
        }
        
        internal static string WARNING_LONG_ACCOUNT {
            get {
                return ResourceManager.GetString("WARNING_LONG_ACCOUNT", resourceCulture);
            }
        }
        
        internal static string WARNING_LONG_TIMEPERIOD {
            get {
                return ResourceManager.GetString("WARNING_LONG_TIMEPERIOD", resourceCulture);
            }
        }
        
        internal static string WARNING_MESSAGE_CAPTION {
            get {
                return ResourceManager.GetString("WARNING_MESSAGE_CAPTION", resourceCulture);
            }
        }
        
        internal static string WARNING_SMS_SEND_MORE_THEN_CREDIT {
            get {
                return ResourceManager.GetString("WARNING_SMS_SEND_MORE_THEN_CREDIT", resourceCulture);
            }
        }
    }
}
