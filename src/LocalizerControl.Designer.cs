namespace SytaNor.Sms {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizerControl {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizerControl() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SytaNor.Sms.LocalizerControl", typeof(LocalizerControl).Assembly);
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
        
        internal static string ACOUNTNAME {
            get {
                return ResourceManager.GetString("ACOUNTNAME", resourceCulture);
            }
        }
        
        internal static string CHANGE_PASSWORD {
            get {
                return ResourceManager.GetString("CHANGE_PASSWORD", resourceCulture);
            }
        }
        
        internal static string COL_ZNAKU {
            get {
                return ResourceManager.GetString("COL_ZNAKU", resourceCulture);
            }
        }
        
        internal static string CREDIT_CANNOT_DETERMINED {
            get {
                return ResourceManager.GetString("CREDIT_CANNOT_DETERMINED", resourceCulture);
            }
        }
        
        internal static string CREDIT_COLLECTED {
            get {
                return ResourceManager.GetString("CREDIT_COLLECTED", resourceCulture);
            }
        }
        
        internal static string CREDIT_EXPIRATION {
            get {
                return ResourceManager.GetString("CREDIT_EXPIRATION", resourceCulture);
            }
        }
        
        internal static string CREDIT_EXPIRED {
            get {
                return ResourceManager.GetString("CREDIT_EXPIRED", resourceCulture);
            }
        }
        
        internal static string CREDIT_INFO_PREPAID {
            get {
                return ResourceManager.GetString("CREDIT_INFO_PREPAID", resourceCulture);
            }
        }
        
        internal static string CREDIT_TARIF_CUSTOMERS {
            get {
                return ResourceManager.GetString("CREDIT_TARIF_CUSTOMERS", resourceCulture);
            }
        }
        
        internal static string CREDIT_WILL_EXPIRE {
            get {
                return ResourceManager.GetString("CREDIT_WILL_EXPIRE", resourceCulture);
            }
        }
        
        internal static string DELETED_MESSAGE_TOOLTIP {
            get {
                return ResourceManager.GetString("DELETED_MESSAGE_TOOLTIP", resourceCulture);
            }
        }
        
        internal static string DELIVERYDATE_DELETED {
            get {
                return ResourceManager.GetString("DELIVERYDATE_DELETED", resourceCulture);
            }
        }
        
        internal static string DELIVERYDATE_DORUCENO {
            get {
                return ResourceManager.GetString("DELIVERYDATE_DORUCENO", resourceCulture);
            }
        }
        
        internal static string FORMCAPTION_REPLAN {
            get {
                return ResourceManager.GetString("FORMCAPTION_REPLAN", resourceCulture);
            }
        }
        
        internal static string FORMCAPTION_USERFILTERNAPLANOVANE {
            get {
                return ResourceManager.GetString("FORMCAPTION_USERFILTERNAPLANOVANE", resourceCulture);
            }
        }
        
        internal static string INFO_COUNT_FOR_SEND {
            get {
                return ResourceManager.GetString("INFO_COUNT_FOR_SEND", resourceCulture);
            }
        }
        
        internal static string NEW_ANY_SMS {
            get {
                return ResourceManager.GetString("NEW_ANY_SMS", resourceCulture);
            }
        }
        
        internal static string NEW_ONE_SMS {
            get {
                return ResourceManager.GetString("NEW_ONE_SMS", resourceCulture);
            }
        }
        
        internal static string NUMBER_OF_RECEIVED_SMS {
            get {
                return ResourceManager.GetString("NUMBER_OF_RECEIVED_SMS", resourceCulture);
            }
        }
        
        internal static string NUMBER_OF_SEND_RECEIVED_SMS {
            get {
                return ResourceManager.GetString("NUMBER_OF_SEND_RECEIVED_SMS", resourceCulture);
            }
        }
        
        internal static string NUMBER_OF_SEND_RECEIVED_SMS_TOOLTIP {
            get {
                return ResourceManager.GetString("NUMBER_OF_SEND_RECEIVED_SMS_TOOLTIP", resourceCulture);
            }
        }
        
        internal static string O2_CREDIT_INFO {
            get {
                return ResourceManager.GetString("O2_CREDIT_INFO", resourceCulture);
            }
        }
        
        internal static string SEND_PLANED {
            get {
                return ResourceManager.GetString("SEND_PLANED", resourceCulture);
            }
        }
        
        internal static string SEND_TODAY {
            get {
                return ResourceManager.GetString("SEND_TODAY", resourceCulture);
            }
        }
        
        internal static string SESTAVNAPLANOVAEODESLANI_NOW {
            get {
                return ResourceManager.GetString("SESTAVNAPLANOVAEODESLANI_NOW", resourceCulture);
            }
        }
        
        internal static string SESTAVNAPLANOVAEODESLANI_TODAY {
            get {
                return ResourceManager.GetString("SESTAVNAPLANOVAEODESLANI_TODAY", resourceCulture);
            }
        }
        
        internal static string TODAY_SEND {
            get {
                return ResourceManager.GetString("TODAY_SEND", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_BAD_FORMAT {
            get {
                return ResourceManager.GetString("TOOLTIP_BAD_FORMAT", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_BAD_FORMAT_OR_FOREIGN_NUMBER {
            get {
                return ResourceManager.GetString("TOOLTIP_BAD_FORMAT_OR_FOREIGN_NUMBER", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_MESSAGE_IN_PLANER {
            get {
                return ResourceManager.GetString("TOOLTIP_MESSAGE_IN_PLANER", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_NOSEND {
            get {
                return ResourceManager.GetString("TOOLTIP_NOSEND", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_NOSENDING {
            get {
                return ResourceManager.GetString("TOOLTIP_NOSENDING", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_READY {
            get {
                return ResourceManager.GetString("TOOLTIP_READY", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_SMS_IS_EMPTY {
            get {
                return ResourceManager.GetString("TOOLTIP_SMS_IS_EMPTY", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_STANDARD_MESSAGE {
            get {
                return ResourceManager.GetString("TOOLTIP_STANDARD_MESSAGE", resourceCulture);
            }
        }
    }
}
