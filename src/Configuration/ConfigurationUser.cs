/*
 * Keeps a user's settings in two parts: an XmlConfigurationUser that round-trips through the
 * Config XML string, and two plain values set from outside. ShowDialog edits a copy of the XML
 * part together with the plain values and writes them back only when the dialog returns OK.
 */
namespace SytaNor.Sms.Configuration
{
    using System;
    using System.Windows.Forms;
    using System.Xml;
    using SytaNor.Sms.Tools;
    using SytaNor.Sms.UI;

    /// <summary>
    /// Konfigurace uživatele: nastavení z XML hostitele (Configuration, Config) a nastavení
    /// z tabulky configsms (SmsFromEbooking, MaxAutonomSms), která plní persistor.
    /// </summary>
    public class ConfigurationUser
    {
        private const string ROOT = "configuration";

        /// <summary>
        /// Readonly and never replaced; the Config setter and ShowDialog copy values into it
        /// instead.
        /// </summary>
        private readonly XmlConfigurationUser configuration = new XmlConfigurationUser();
        /// <summary>
        /// Not part of the Config XML; they stay false and 0 until set.
        /// </summary>
        private bool smsFromEbooking = false;
        private int maxAutonomSms = 0;

        /// <summary>
        /// Vždy tatáž instance; Config ji mění na místě, protože si ji obrazovky drží.
        /// </summary>
        public XmlConfigurationUser Configuration
        {
            get { return this.configuration; }
        }

        /// <summary>
        /// Celé XML konfigurace s kořenem configuration.
        /// </summary>
        public string Config
        {
            get
            {
                // A fresh document is built on each read, such as
                // <configuration><Login>…</Login>…</configuration>, with the elements in WriteTo's
                // order.
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement(ROOT);
                doc.AppendChild(root);
                this.configuration.WriteTo(root);
                return doc.OuterXml;
            }
            set
            {
                // XmlResolver is null so no external resources are fetched while loading; the root
                // element's name is not checked, and malformed XML throws from LoadXml before
                // anything changes.
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                doc.LoadXml(value);
                this.configuration.ReadFrom(doc.DocumentElement);
            }
        }

        public bool SmsFromEbooking
        {
            get { return this.smsFromEbooking; }
            set { this.smsFromEbooking = value; }
        }

        public int MaxAutonomSms
        {
            get { return this.maxAutonomSms; }
            set { this.maxAutonomSms = value; }
        }

        /// <summary>
        /// Otevře dialog nastavení nad pracovní kopií; hodnoty převezme až po OK. Do databáze
        /// nezapisuje, to dělají volající.
        /// </summary>
        public DialogResult ShowDialog(int dlgOwnerHandle, bool admin, bool smsFromEbookingEnabled)
        {
            TraceHelper.WriteLine(this, "+", "ShowDialog", string.Format("{0}|{1}", admin, smsFromEbookingEnabled));

            DialogResult result;
            // The dialog edits this copy, so any result other than OK leaves configuration
            // untouched.
            XmlConfigurationUser workingCopy = new XmlConfigurationUser();
            workingCopy.CopyFrom(this.configuration);
            using (ConfigFrm configFrm = new ConfigFrm(this.configuration.Language))
            {
                configFrm.ctrConfig.XmlConfiguration = workingCopy;
                configFrm.ctrConfig.SmsFromEbooking = this.smsFromEbooking;
                configFrm.ctrConfig.SmsFromEbookingEnabled = smsFromEbookingEnabled;
                configFrm.ctrConfig.MaxAutonomSms = this.maxAutonomSms;
                // The admin flag controls both the password button and the send-time picker.
                configFrm.ctrConfig.ChangePasswordEnabled = admin;
                configFrm.ctrConfig.ChangeSendTimePlanSmsEnabled = admin;

                result = configFrm.ShowDialog(UIHelper.WindowFromHandle(new IntPtr(dlgOwnerHandle)));
                if (result == DialogResult.OK)
                {
                    this.configuration.CopyFrom(configFrm.ctrConfig.XmlConfiguration);
                    this.smsFromEbooking = configFrm.ctrConfig.SmsFromEbooking;
                    this.maxAutonomSms = configFrm.ctrConfig.MaxAutonomSms;
                }
            }

            TraceHelper.WriteLine(this, "-", "ShowDialog", result.ToString());
            // Callers decide from the result whether to store the changes.
            return result;
        }
    }
}
