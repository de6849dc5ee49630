/*
 * Holds one user's settings, turns them into child elements of a given root and reads them back.
 * WriteTo emits each setting as text in a fixed order; ReadFrom parses the elements into a fresh
 * instance and only then copies it over this one with CopyFrom, which callers also use to make
 * working copies. Valid checks that Url, Login and Password are filled.
 */
namespace SytaNor.Sms.Configuration
{
    using System;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// Nastavení uživatele, která hostitelský program drží v XML (Starter.ConfigXML); každé
    /// nastavení je jeden element pod kořenem configuration.
    /// </summary>
    public class XmlConfigurationUser
    {
        /// <summary>
        /// These initial values are the defaults ReadFrom uses for any missing element, since it
        /// starts from a new instance.
        /// </summary>
        private string login = "";
        private string password = "";
        private string url = "";
        private SmsProvider provider = SmsProvider.NONE;
        private SmsEnviroment enviroment = SmsEnviroment.CZ;
        private GuiEnviroment language = GuiEnviroment.CZ;
        private string footer = "";
        private bool diacriticsSupported = false;
        private string phoneNumberMo = "";
        private bool receiveAllowed = false;
        private TimeSpan sendTimePlanSms = TimeSpan.Zero;

        /// <summary>
        /// The Login, Password, Url and PhoneNumberMo setters turn null into an empty string;
        /// Footer stores null as given.
        /// </summary>
        public string Login { get { return this.login; } set { this.login = value ?? ""; } }
        public string Password { get { return this.password; } set { this.password = value ?? ""; } }
        public string Url { get { return this.url; } set { this.url = value ?? ""; } }
        public SmsProvider Provider { get { return this.provider; } set { this.provider = value; } }
        public SmsEnviroment Enviroment { get { return this.enviroment; } set { this.enviroment = value; } }
        public GuiEnviroment Language { get { return this.language; } set { this.language = value; } }
        public string Footer { get { return this.footer; } set { this.footer = value; } }
        public bool DiacriticsSupported { get { return this.diacriticsSupported; } set { this.diacriticsSupported = value; } }
        public string PhoneNumberMo { get { return this.phoneNumberMo; } set { this.phoneNumberMo = value ?? ""; } }
        public bool ReceiveAllowed { get { return this.receiveAllowed; } set { this.receiveAllowed = value; } }
        public TimeSpan SendTimePlanSms { get { return this.sendTimePlanSms; } set { this.sendTimePlanSms = value; } }

        /// <summary>
        /// Url, Login a Password jsou povinné; message nese název prvního chybějícího.
        /// </summary>
        public bool Valid(out string message)
        {
            message = "";
            // Checked in the order Url, Login, Password: with Url set and Login empty, message is
            // Login and the result false; whitespace counts as filled.
            if (string.IsNullOrEmpty(this.url)) { message = "Url"; }
            else if (string.IsNullOrEmpty(this.login)) { message = "Login"; }
            else if (string.IsNullOrEmpty(this.password)) { message = "Password"; }
            return message.Length == 0;
        }

        /// <summary>
        /// Zapíše nastavení jako elementy pod root.
        /// </summary>
        internal void WriteTo(XmlElement root)
        {
            XmlDocument doc = root.OwnerDocument;
            // Each call appends a new child, so writing twice into one root repeats the elements;
            // null is written as empty text.
            Action<string, string> add = (name, value) => root.AppendChild(doc.CreateElement(name)).InnerText = value ?? "";
            add("Login", this.login);
            add("Password", this.password);
            add("Url", this.url);
            add("Provider", this.provider.ToString());
            add("Enviroment", this.enviroment.ToString());
            add("Language", this.language.ToString());
            add("Footer", this.footer);
            // XmlConvert writes booleans as true or false; the c format writes 7 h 30 min as
            // 07:30:00 and 1 day 2 h as 1.02:00:00, which ReadFrom parses back with the same
            // culture.
            add("DiacriticsSupported", XmlConvert.ToString(this.diacriticsSupported));
            add("PhoneNumberMo", this.phoneNumberMo);
            add("ReceiveAllowed", XmlConvert.ToString(this.receiveAllowed));
            add("SendTimePlanSms", this.sendTimePlanSms.ToString("c", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Přečte nastavení z elementů pod root; chybějící element dá výchozí hodnotu. Hodnoty se
        /// převezmou až po přečtení všech, takže chybné XML ponechá původní nastavení.
        /// </summary>
        internal void ReadFrom(XmlElement root)
        {
            XmlConfigurationUser read = new XmlConfigurationUser();
            // root[name] gives the first child element with that name; an empty element yields an
            // empty string, not null, so it counts as present.
            Func<string, string> get = name => root[name] == null ? null : root[name].InnerText;
            read.Login = get("Login") ?? read.login;
            read.Password = get("Password") ?? read.password;
            read.Url = get("Url") ?? read.url;
            // Enum names are matched ignoring case; an empty or unknown name throws
            // ArgumentException.
            if (get("Provider") != null) { read.provider = (SmsProvider)Enum.Parse(typeof(SmsProvider), get("Provider"), true); }
            if (get("Enviroment") != null) { read.enviroment = (SmsEnviroment)Enum.Parse(typeof(SmsEnviroment), get("Enviroment"), true); }
            if (get("Language") != null) { read.language = (GuiEnviroment)Enum.Parse(typeof(GuiEnviroment), get("Language"), true); }
            read.footer = get("Footer") ?? read.footer;
            // XmlConvert.ToBoolean accepts true, false, 1 and 0 with surrounding whitespace;
            // anything else throws FormatException.
            if (get("DiacriticsSupported") != null) { read.diacriticsSupported = XmlConvert.ToBoolean(get("DiacriticsSupported")); }
            read.PhoneNumberMo = get("PhoneNumberMo") ?? read.phoneNumberMo;
            if (get("ReceiveAllowed") != null) { read.receiveAllowed = XmlConvert.ToBoolean(get("ReceiveAllowed")); }
            if (get("SendTimePlanSms") != null) { read.sendTimePlanSms = TimeSpan.Parse(get("SendTimePlanSms"), CultureInfo.InvariantCulture); }
            this.CopyFrom(read);
        }

        /// <summary>
        /// Převezme všechna nastavení z jiné instance.
        /// </summary>
        internal void CopyFrom(XmlConfigurationUser other)
        {
            // Fields are assigned directly, bypassing the setters, so a null Footer is copied as
            // null.
            this.login = other.login;
            this.password = other.password;
            this.url = other.url;
            this.provider = other.provider;
            this.enviroment = other.enviroment;
            this.language = other.language;
            this.footer = other.footer;
            this.diacriticsSupported = other.diacriticsSupported;
            this.phoneNumberMo = other.phoneNumberMo;
            this.receiveAllowed = other.receiveAllowed;
            this.sendTimePlanSms = other.sendTimePlanSms;
        }
    }
}
