/*
 * Holds one SMS message with its user and patient data, phone number, text, validity window,
 * footer settings and send state. Instances are built from a SOAP XML element, from parallel
 * column-name and value arrays such as a database row, or from explicit values, and every
 * constructor calls fillMissingProperties to supply a creation time and a new id and to normalise
 * the phone number. An instance is written out as an XML DataItem for SOAP, as a row in the queue
 * table or as a row in the archive table, with column names taken from the SQL helper's enums. The
 * length and part-count properties append the footer and hand the result to the static counters of
 * the base class, and the validity filter and plan-string builder serve the planning grid. Static
 * helpers show localised dialogs about messages tied to eBooking and return the user's choice.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;

using SytaNor.Sms.Configuration;
using SytaNor.Sms.Tools;

using SytaNor.Sms.StoreSms;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.PlanSms;

namespace SytaNor.Sms.SendSms {
    /// <summary>
    /// The fixed GuidAttribute gives the class a stable COM identity, and changing the value
    /// changes that identity for any COM client.
    /// </summary>
    [Guid("A86725E5-36E1-4F6B-9C41-073CD06138CC")]
    public class MessageSms : CommonSms, IGridSendSms, IGridPlanSms {

        /// <summary>
        /// User and patient fields start as empty strings or zero, so the Trim and ToString calls
        /// in the XML and save methods have a value when a source omits the attribute or column.
        /// </summary>
        private string nameUser = "";
        /// <summary>
        /// The int.TryParse calls in the constructors write 0 here when the text does not parse, so
        /// an unparseable id ends up as 0, not as the previous value.
        /// </summary>
        private int idUser = 0;
        private int idPac = 0;
        private string insurancePac = "";
        private string forenamePac = "";
        private string surnamePac = "";

        /// <summary>
        /// A failed DateTime.TryParse in a constructor overwrites this with DateTime.MinValue, and
        /// fillMissingProperties then puts DateTime.Now back.
        /// </summary>
        private DateTime dateTime = DateTime.Now;
        /// <summary>
        /// Every value goes through ControlMobileTermStatic, both in fillMissingProperties and in
        /// the MobileTerm setter, and the save methods also strip spaces before writing, so "603
        /// 111 222" is stored as "603111222".
        /// </summary>
        private string mobileTerm = "";						//číslo telefonního mobilního operátora
        private string text = "";
        /// <summary>
        /// Stays Guid.Empty until a source supplies an id. fillMissingProperties then creates a new
        /// one, so each constructed instance carries a non-empty id.
        /// </summary>
        private Guid smsId;
        private ProtocolEnum protocol = ProtocolEnum.None;	//protokol, na kterém byl telegram zachycen a je tedy na něm odesílán
        private StatusServerEnum responseStatusServer = StatusServerEnum.None;  //stav obdržený od vybaveného IdServeru

        private bool selected;  			//označen myší

        //attributes from ConfigurationUser
        private int footerLength = 0;   //length of textFooter (+ 1 space)
        /// <summary>
        /// Trimmed footer appended after the text with one space. footerLength counts that space,
        /// so the footer "Clinic" gives 7 and an empty or whitespace-only footer gives 0.
        /// </summary>
        private string footerText = "";
        /// <summary>
        /// Passed to the static counters in CountSmsChars and CountSmsPortions, which decide the
        /// character and part counts from it.
        /// </summary>
        private bool diacriticsSupported = false;

        //validity "=" , odeslání = validity platí
        private DateTime validFrom = DateTime.MinValue;
        /// <summary>
        /// The defaults MinValue and MaxValue mean the message has no start or end limit. Both
        /// parsing constructors reset to these values when a field is missing or does not parse.
        /// </summary>
        private DateTime validTo = DateTime.MaxValue;
        /// <summary>
        /// Free-text context carried through the XML, the queue table and the archive table. It is
        /// trimmed on every write.
        /// </summary>
        private string smscontext = string.Empty;

        //specifické pro PlanSms
        private DateTime sendPlan = DateTime.MinValue;        //plánované odeslání, pokud hodnota existuje a je asi menší než za DeltaSendPlanDatetime, tak se SMS odešle, jinak se musí vrátit do aktuální fronty
        /// <summary>
        /// Only the XML constructor and SetSmsType change this; the other constructors leave
        /// Common.
        /// </summary>
        private SmsTypeEnum smsType = SmsTypeEnum.Common;

        /// <summary>
        /// These two indexes are only stored and exposed through SendArrayIndex and SendGroupIndex;
        /// nothing else in this class reads them.
        /// </summary>
        private int sendArrayIndex;
        private int sendGroupIndex;

        //specifické pro SMS eAmbulance
        private string smsIdExternal = "";
        /// <summary>
        /// Written to the archive as its integer value by SaveToDbArchiv.
        /// </summary>
        private SmsProvider idProvider = SmsProvider.KONZULTA;

        /// <summary>
        /// inAutonomMode goes only to the archive row. autonomModeDT goes to the queue row and the
        /// XML, and MinValue there means no time is set.
        /// </summary>
        private bool inAutonomMode = false;
        private DateTime autonomModeDT = DateTime.MinValue;

        //plnit v consruktoru nebo v dalších metodách
        private ConfigurationUser _configurationUser;	//lze použít i právě parametrický configuration user zadaný do prozatimního seznamu


        #region privátní plnicí metody
        /// <summary>
        /// Called by every constructor after the source fields are assigned, so it only fills gaps
        /// and does not overwrite supplied values.
        /// </summary>
        private void fillMissingProperties() {
            // MinValue shows up here both from a failed TryParse and from sources that send no
            // time at all.
            if (this.dateTime == DateTime.MinValue) {
                this.dateTime = DateTime.Now;
            }
            if (this.smsId == Guid.Empty) {
                this.smsId = Guid.NewGuid();
            }
            bool hasError = false;
            // Roaming is off for this normalisation and hasError is thrown away. Callers test
            // validity later through MobbileTermIsValid with the roaming setting they need.
            this.mobileTerm = ControlMobileTermStatic(this.mobileTerm, false, ref hasError);
        }

        /// <summary>
        /// Sets only the length from the configuration footer and leaves footerText unchanged. It
        /// trims the footer and adds 1 for the joining space.
        /// </summary>
        private void fillFooterLength(ConfigurationUser configurationUser) {
            this.footerLength = 0;
            if (string.IsNullOrWhiteSpace(configurationUser.Configuration.Footer) == false) {
                this.footerLength = configurationUser.Configuration.Footer.Trim().Length + 1;
            }
        }

        /// <summary>
        /// Resets both footer fields before reading the configuration, so a blank footer clears a
        /// previous one. Configuration must be non-null.
        /// </summary>
        private void fillFooterAttributes(ConfigurationUser configurationUser) {
            this.footerText = "";
            this.footerLength = this.footerText.Length;
            if (string.IsNullOrWhiteSpace(configurationUser.Configuration.Footer) == false) {
                this.footerText = configurationUser.Configuration.Footer.Trim();
                this.footerLength = this.footerText.Length + 1;
            }
        }

        /// <summary>
        /// Copies the diacritics flag that the character and part counters use.
        /// </summary>
        private void fillDiacriticsSupported(ConfigurationUser configurationUser) {
            this.diacriticsSupported = configurationUser.Configuration.DiacriticsSupported;
        }

        /// <summary>
        /// Zero or a negative length gives 0. A positive length gets the joining space added, so 10
        /// becomes 11.
        /// </summary>
        private void fillFooterLength(int fLength) {
            this.footerLength = 0;
            if (fLength > 0) {
                this.footerLength = fLength + 1;
            }
        }

        /// <summary>
        /// fText must not be null, because Trim is called on it directly. The ConfigurationUser
        /// constructor passes String.Empty when the footer is null for this reason.
        /// </summary>
        private void fillFooterText(string fText) {
            this.footerText = "";
            this.footerLength = this.footerText.Length;
            if (fText.Trim().Length > 0) {
                this.footerText = fText.Trim();
                this.footerLength = this.footerText.Length + 1;
            }
        }
        #endregion


        //constructor pro vytvoření ze SOAPu
        /// <summary>konstruktor je pro kontext, kdy se vytváří všechny odesílané objekt z node, kterou vrací getmessagessms, 
        /// teda plní se inicializovanými až validovanými daty</summary>
        internal MessageSms(XmlElement el, SmsTypeEnum smsTypeParameter, ConfigurationUser configurationUser, DateTime? autonomModeDT = null)
        {

            // XmlElement.GetAttribute returns an empty string for a missing attribute, so each
            // empty check skips absent attributes and leaves the field default in place.
            string s = null;

            s = el.GetAttribute("IdUser");
            if (!string.IsNullOrEmpty(s))
            {
                // Unlike the string fields, a present but non-numeric IdUser overwrites the field
                // with 0.
                int.TryParse(s.Trim(), out this.idUser);
            }

            s = el.GetAttribute("NameUser");
            if (!string.IsNullOrEmpty(s))
            {
                this.nameUser = s.Trim();
            }

            s = el.GetAttribute("IdPac");
            if (!string.IsNullOrEmpty(s))
            {
                int.TryParse(s.Trim(), out this.idPac);
            }

            s = el.GetAttribute("InsurancePac");
            if (!string.IsNullOrEmpty(s))
            {
                this.insurancePac = s.Trim();
            }

            s = el.GetAttribute("ForenamePac");
            if (!string.IsNullOrEmpty(s))
            {
                this.forenamePac = s.Trim();
            }

            s = el.GetAttribute("SurnamePac");
            if (!string.IsNullOrEmpty(s))
            {
                this.surnamePac = s.Trim();
            }

            s = el.GetAttribute("DateTime");
            if (!string.IsNullOrEmpty(s))
            {
                // An unparseable DateTime attribute leaves MinValue, which fillMissingProperties
                // replaces with the current time.
                DateTime.TryParse(s.Trim(), out this.dateTime);
            }

            s = el.GetAttribute("MobileTerm");
            if (!string.IsNullOrEmpty(s))
            {
                this.mobileTerm = s.Trim();
            }

            s = el.GetAttribute("Text");
            if (!string.IsNullOrEmpty(s))
            {
                this.text = s.Trim();
            }

            s = el.GetAttribute("SmsId");
            if (!string.IsNullOrEmpty(s))
            {
                // A malformed SmsId makes the Guid constructor throw a FormatException, which
                // stops construction. A missing one is generated later.
                this.smsId = new Guid(s.Trim());
            }
            //
            s = el.GetAttribute("ValidFrom");
            // Short-circuit: a missing attribute never reaches TryParse, and a failed parse is
            // reset to MinValue explicitly.
            if (string.IsNullOrEmpty(s) || !DateTime.TryParse(s.Trim(), out this.validFrom))
            {
                this.validFrom = DateTime.MinValue;
            }

            s = el.GetAttribute("ValidTo");
            if (string.IsNullOrEmpty(s) || !DateTime.TryParse(s.Trim(), out this.validTo))
            {
                // The reset matters here because a failed TryParse leaves MinValue. Without it, an
                // unreadable ValidTo would mean the validity ended at the earliest date instead of
                // being unbounded.
                this.validTo = DateTime.MaxValue;
            }

            s = el.GetAttribute("SmsContext");
            if (!string.IsNullOrEmpty(s))
            {
                this.smscontext = s.Trim();
            }

            // AutonomModeDT comes only from this parameter, not from the element, and null means
            // MinValue.
            this.autonomModeDT = autonomModeDT ?? DateTime.MinValue;
            
            //rest of propertiers
            this.smsType = smsTypeParameter;
            // Runs after all attributes are read, so generated defaults only fill what the element
            // lacked. The footer and diacritics then come from the configuration, and this
            // constructor alone keeps the configuration object in _configurationUser.
            this.fillMissingProperties();
            this.diacriticsSupported = configurationUser.Configuration.DiacriticsSupported;
            this.fillFooterAttributes(configurationUser);
            this._configurationUser = configurationUser;

        }

        /// <summary>konstruktor pro kontext, kdy není známy ConfigurationUser objekt ale jen jeho atributy, např. Z API SMS</summary>
        internal MessageSms(string[] colNames, object[] values, ConfigurationUser configurationUser)
            : this(
                colNames,
                values,
                (configurationUser.Configuration.Footer == null) ? String.Empty : configurationUser.Configuration.Footer,
                configurationUser.Configuration.DiacriticsSupported
            ) { }


        /// <summary>
        /// colNames and values are parallel arrays: values[i] belongs to colNames[i], so values
        /// must be at least as long as colNames. Names are compared without regard to case against
        /// the enum member names, unknown names are skipped, and a repeated name overwrites the
        /// earlier value.
        /// </summary>
        public MessageSms(string[] colNames, object[] values, string footerText, bool diacriticsSupported) {
            int colNamesIndex = 0;
            foreach (string s in colNames) {          
                if (s.ToUpper() == SytaNorSQL.EnumFronta.iduser.ToString().ToUpper()) {                    
                    // Each value is turned into text with ToString. DBNull gives an empty string,
                    // so the int falls back to 0, while a null reference would throw. Only the
                    // smscontext branch checks for null.
                    Int32.TryParse(values[colNamesIndex].ToString().Trim(), out this.idUser);
                }
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.nameuser.ToString().ToUpper()) {                    
                    this.nameUser = values[colNamesIndex].ToString().Trim();
                }              
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.idpac.ToString().ToUpper()) {	
                    Int32.TryParse(values[colNamesIndex].ToString().Trim(), out this.idPac);
                }              
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.insurancepac.ToString().ToUpper()) {                    
                    this.insurancePac = values[colNamesIndex].ToString().Trim();
                }
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.forenamepac.ToString().ToUpper()) {                    
                    this.forenamePac = values[colNamesIndex].ToString().Trim();
                }
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.surnamepac.ToString().ToUpper()) {
                    this.surnamePac = values[colNamesIndex].ToString().Trim();
                }
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.datetime.ToString().ToUpper()) { 
                    // A failed parse leaves MinValue, which fillMissingProperties later replaces
                    // with the current time.
                    DateTime.TryParse(values[colNamesIndex].ToString().Trim(), out this.dateTime);
                }
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.mobileterm.ToString().ToUpper()) {
                    this.mobileTerm = values[colNamesIndex].ToString().Trim();
                }
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.text.ToString().ToUpper()) {                    
                    this.text = values[colNamesIndex].ToString().Trim();
                }
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.smsid.ToString().ToUpper()) {                    
                    // A DBNull or malformed id becomes text that the Guid constructor rejects with
                    // a FormatException.
                    this.smsId = new Guid(values[colNamesIndex].ToString().Trim());
                }
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.validfrom.ToString().ToUpper()) {
                    // DBNull parses as nothing, so a missing start stays unbounded at MinValue.
                    if (!DateTime.TryParse(values[colNamesIndex].ToString().Trim(), out this.validFrom))    
                        this.validFrom = DateTime.MinValue;
                }
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.validto.ToString().ToUpper()) {
                    // The explicit MaxValue is needed because a failed TryParse leaves MinValue,
                    // which would make the message look expired.
                    if (!DateTime.TryParse(values[colNamesIndex].ToString().Trim(), out this.validTo)) 
                        this.validTo = DateTime.MaxValue;                   
                }
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.smscontext.ToString().ToUpper()) {
                    // The null check applies only to this column; a DBNull value still becomes an
                    // empty string.
                    if (values[colNamesIndex] != null)
                        this.smscontext = values[colNamesIndex].ToString().Trim();
                }
                else if (s.ToUpper() == SytaNorSQL.EnumFronta.autonommodedt.ToString().ToUpper()) {
                    // An empty or DBNull value gives MinValue, meaning no autonomous-mode time.
                    if (!DateTime.TryParse(values[colNamesIndex].ToString().Trim(), out this.autonomModeDT)) {
                        this.autonomModeDT = DateTime.MinValue;
                    }
                }
                //
                colNamesIndex++;
            }//foreach...
            //
            this.fillMissingProperties();
            // The footer is applied last through fillFooterText, which sets both footerText and
            // footerLength. The footerText argument must not be null.
            this.diacriticsSupported = diacriticsSupported;
            this.fillFooterText(footerText);
        }//public MessageSms(...

        /// <summary>konstruktor pro reload oznámení UZIVATEL SE VOLA ****</summary>
        internal MessageSms(int idUser, string nameUser, int idPac, string insurancePac, string forenamePac, string surnamePac, string mobileTerm, string textSms) {
            // Takes the values exactly as given, without trimming. Validity is unbounded and no
            // footer or diacritics setting is applied, so the counters see the bare text with
            // diacritics off.
            this.idUser = idUser;
            this.nameUser = nameUser;
            this.idPac = idPac;
            this.insurancePac = insurancePac;
            this.forenamePac = forenamePac;
            this.surnamePac = surnamePac;
            this.mobileTerm = mobileTerm;
            this.text = textSms;

            this.validFrom = DateTime.MinValue;
            this.validTo = DateTime.MaxValue;
            this.smscontext = string.Empty;
            this.autonomModeDT = DateTime.MinValue;

            // Still needed to generate the id and creation time, and to normalise the phone number
            // passed in.
            this.fillMissingProperties();
        }


        /// <summary>
        /// Vrací konstantní pole s názvy parametrů jako je v constructoru parametrů colNames
        /// </summary>
        internal static string[] ColnamesForConstructor() {
            // Returns the 14 column names that the column-array constructor recognises. A caller
            // building values must use the same order so that each value lines up with its name.
            return new string[]{SytaNorSQL.EnumFronta.iduser.ToString(),
                                SytaNorSQL.EnumFronta.nameuser.ToString(),
                                SytaNorSQL.EnumFronta.idpac.ToString(),
                                SytaNorSQL.EnumFronta.insurancepac.ToString(),
                                SytaNorSQL.EnumFronta.forenamepac.ToString(),
                                SytaNorSQL.EnumFronta.surnamepac.ToString(),
                                SytaNorSQL.EnumFronta.datetime.ToString(),
                                SytaNorSQL.EnumFronta.mobileterm.ToString(),
                                SytaNorSQL.EnumFronta.text.ToString(),
                                SytaNorSQL.EnumFronta.smsid.ToString(),
                                SytaNorSQL.EnumFronta.validfrom.ToString(),
                                SytaNorSQL.EnumFronta.validto.ToString(),
                                SytaNorSQL.EnumFronta.autonommodedt.ToString(),
                                SytaNorSQL.EnumFronta.smscontext.ToString()
            };
        }

        #region XmlNode CreateXmlNode(XmlDocument doc)
        /// <summary>
        /// předává data do SOAPu, bere data z instance MessageSms
        /// </summary>
        public XmlNode CreateXmlNode(XmlDocument doc) {

            // Builds a DataItem element with no namespace, and the caller must attach it to the
            // document. Attribute names match those the XML constructor reads. ValidFrom and
            // ValidTo are not written, so a reader of this node falls back to unbounded validity.
            XmlNode newItem = doc.CreateNode(XmlNodeType.Element, "DataItem", "");
            //IdUser
            XmlAttribute attribute = (XmlAttribute) doc.CreateNode(XmlNodeType.Attribute, "IdUser", "");
            attribute.Value = this.idUser.ToString();
            newItem.Attributes.Append(attribute);
            //NameUser
            attribute = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "NameUser", "");
            attribute.Value = this.nameUser.ToString();
            newItem.Attributes.Append(attribute);
            //IdPac
            attribute = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "IdPac", "");
            attribute.Value = this.idPac.ToString();
            newItem.Attributes.Append(attribute);
            //InsurancePac
            attribute = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "InsurancePac", "");
            attribute.Value = this.insurancePac.ToString();
            newItem.Attributes.Append(attribute);
            //ForenamePac
            attribute = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "ForenamePac", "");
            attribute.Value = this.forenamePac.ToString();
            newItem.Attributes.Append(attribute);
            //SurnamePac
            attribute = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "SurnamePac", "");
            attribute.Value = this.surnamePac.ToString();
            newItem.Attributes.Append(attribute);
            //Datetime
            attribute = (XmlAttribute) doc.CreateNode(XmlNodeType.Attribute, "DateTime", "");
            // The "s" sortable pattern writes yyyy-MM-ddTHH:mm:ss without fractions or zone, which
            // DateTime.TryParse in the XML constructor reads back.
            attribute.Value = this.dateTime.ToString("s");
            newItem.Attributes.Append(attribute);
            //MobileTerm
            attribute = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "MobileTerm", "");
            attribute.Value = this.mobileTerm.ToString();
            newItem.Attributes.Append(attribute);
            //Text
            attribute = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "Text", "");
            attribute.Value = this.text.ToString();
            newItem.Attributes.Append(attribute);
            //SmsId
            attribute = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "SmsId", "");
            attribute.Value = this.smsId.ToString();
            newItem.Attributes.Append(attribute);
            //SmsContext
            attribute = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "SmsContext", "");
            attribute.Value = this.smscontext.ToString();
            newItem.Attributes.Append(attribute);
            //autonomModeDT
            attribute = (XmlAttribute)doc.CreateNode(XmlNodeType.Attribute, "AutonomModeDT", "");
            // A MinValue time is written as the sortable form of MinValue, not left out.
            attribute.Value = this.autonomModeDT.ToString("s");
            newItem.Attributes.Append(attribute);

            return newItem;
        }
        #endregion

        #region SaveToDbFronta
        /// <summary>
        /// přidá záznam SMS do tblFronta1 na SQL serveru.
        /// </summary>
        internal void SaveToDbFronta(SytaNorSQL sytaNorSQL, ConfigurationUser configurationUser, ConfigurationProduct configurationProduct) {
            // Pulls the login and product identifiers out of the configuration objects and hands
            // them to the overload that writes the row.
            this.SaveToDbFronta(sytaNorSQL, configurationUser.Configuration.Login, configurationProduct.IdProduct, configurationProduct.IdDatabase, configurationProduct.IdAmbulance);
        }//public void SaveToDbFronta(SytaNorSQL sytaNorSQL...

        /// <summary>
        /// pridá záznam SMS do tblFronta1 na SQL serveru.
        /// </summary>
        internal void SaveToDbFronta(SytaNorSQL sytaNorSQL, string configurationUserLogin, string idProduct, Guid idDatabase, string idAmbulance) {
            // The trace lines mark entry with "+" and exit with "-" around the write.
            TraceHelper.WriteLine(this, "+", "SaveToDbFronta");

            // The colNames and values arrays are parallel and both hold 18 entries. Adding,
            // removing or moving a column requires the same change at the same position in values.
            string[] colNames = new string[] {	SytaNorSQL.EnumFronta.iduser.ToString(),
                                                SytaNorSQL.EnumFronta.nameuser.ToString(),
                                                SytaNorSQL.EnumFronta.idpac.ToString(),
                                                SytaNorSQL.EnumFronta.insurancepac.ToString(),
                                                SytaNorSQL.EnumFronta.forenamepac.ToString(),
                                                SytaNorSQL.EnumFronta.surnamepac.ToString(),
                                                SytaNorSQL.EnumFronta.datetime.ToString(),
                                                SytaNorSQL.EnumFronta.mobileterm.ToString(),
                                                SytaNorSQL.EnumFronta.text.ToString(),
                                                SytaNorSQL.EnumFronta.smsid.ToString(),
												SytaNorSQL.EnumFronta.serverusername.ToString(),
                                                SytaNorSQL.EnumArchiv.iddatabase.ToString(),
                                                SytaNorSQL.EnumFronta.idambulance.ToString(),
                                                SytaNorSQL.EnumFronta.idproduct.ToString(),
                                                SytaNorSQL.EnumFronta.validfrom.ToString(),
                                                SytaNorSQL.EnumFronta.validto.ToString(),
                                                SytaNorSQL.EnumFronta.autonommodedt.ToString(),
                                                SytaNorSQL.EnumFronta.smscontext.ToString()
                                            };

            // The queue row stores validity as whole days: validFrom drops its time, and validTo
            // moves to 23:59:59 of its day, so 14:30 becomes 23:59:59. For the default MaxValue
            // this stays 23:59:59 of the last day, which is still in range.
            object[] values = new object[] {	this.idUser,
                                                this.nameUser.Trim(),
                                                this.idPac,
                                                this.insurancePac.Trim(),
                                                this.forenamePac.Trim(),
                                                this.surnamePac.Trim(),
                                                this.dateTime.ToString("s"),
                                                this.mobileTerm.Trim().Replace(" ",string.Empty),
                                                this.text.Trim(),
                                                this.smsId,
                                                configurationUserLogin.Trim(),
                                                idDatabase,
                                                idAmbulance.Trim(),
                                                idProduct.Trim(),
                                                validFrom.Date.ToString("s"),
                                                validTo.Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToString("s"),
                                                autonomModeDT.ToString("s"),
                                                smscontext.Trim()
                                            };

            // The table name comes from the table enum, and the write itself is left to the SQL
            // helper.
            sytaNorSQL.SetRecord(SytaNorSQL.EnumTable.fronta.ToString(), colNames, values);

            TraceHelper.WriteLine(this, "-", "SaveToDbFronta");
        }//internal void SaveToDbFronta(...
        #endregion

        #region SaveToDbArchiv

        /// <summary>
        /// Pulls the login and product identifiers from the configuration objects, like the queue
        /// wrapper.
        /// </summary>
        internal void SaveToDbArchiv(bool deleted, SytaNorSQL sytaNorSQL, ConfigurationUser configurationUser, ConfigurationProduct configurationProduct) {
            this.SaveToDbArchiv(deleted, sytaNorSQL, configurationUser.Configuration.Login, configurationProduct.IdProduct, configurationProduct.IdDatabase, configurationProduct.IdAmbulance);
        }//internal void SaveToDbArchiv(bool deleted, SytaNorSQL sytaNorSQL...

        /// <summary>
        /// přidá záznam SMS do archívu na SQL serveru. Do archívu se ukládají SMS, i ty smazané.
        /// </summary>
        /// <param name="deleted">true = je smazaná, false = není smazaná</param>
        public void SaveToDbArchiv(bool deleted, SytaNorSQL sytaNorSQL, string configurationUserLogin, string idProduct, Guid idDatabase, string idAmbulance) {

            // Trace markers around the archive write.
            TraceHelper.WriteLine(this, "+", "SaveToDbArchiv");

            // The column list holds 25 entries, and values below must follow the same order.
            string[] colNames = new string[] {  SytaNorSQL.EnumArchiv.smsid.ToString(),
                                                SytaNorSQL.EnumArchiv.idproduct.ToString(),
                                                SytaNorSQL.EnumArchiv.iddatabase.ToString(),
                                                SytaNorSQL.EnumArchiv.idambulance.ToString(),
                                                SytaNorSQL.EnumArchiv.iduser.ToString(),
                                                SytaNorSQL.EnumArchiv.nameuser.ToString(),
                                                SytaNorSQL.EnumArchiv.idpac.ToString(),
                                                SytaNorSQL.EnumArchiv.insurancepac.ToString(),
                                                SytaNorSQL.EnumArchiv.forenamepac.ToString(),
                                                SytaNorSQL.EnumArchiv.surnamepac.ToString(),
                                                SytaNorSQL.EnumArchiv.datetime.ToString(),
                                                SytaNorSQL.EnumArchiv.mobileterm.ToString(),
                                                SytaNorSQL.EnumArchiv.text.ToString(),
                                                SytaNorSQL.EnumArchiv.serverusername.ToString(),
                                                SytaNorSQL.EnumArchiv.datetimeserver.ToString(),
                                                SytaNorSQL.EnumArchiv.statussms.ToString(),
                                                SytaNorSQL.EnumArchiv.datetimestatus.ToString(),
                                                SytaNorSQL.EnumArchiv.deleted.ToString(),
                                                SytaNorSQL.EnumArchiv.validfrom.ToString(),
                                                SytaNorSQL.EnumArchiv.validto.ToString(),
                                                SytaNorSQL.EnumArchiv.sendplan.ToString(),
                                                SytaNorSQL.EnumArchiv.smsidexternal.ToString(),
                                                SytaNorSQL.EnumArchiv.idprovider.ToString(),
                                                SytaNorSQL.EnumArchiv.inautonommode.ToString(),
                                                SytaNorSQL.EnumArchiv.smscontext.ToString()
            };

            // The archive row stamps the current time as the server time, records the delivery
            // status as NotDefined with a MinValue status time, and keeps validity exactly as
            // stored without the day rounding used for the queue. smsIdExternal must not be null,
            // because Trim is called on it.
            object[] values = new object[] {	this.smsId,
                                                idProduct.Trim(),
                                                idDatabase,
                                                idAmbulance.Trim(),
                                                this.idUser,
                                                this.nameUser.Trim(),
                                                this.idPac,
                                                this.insurancePac.Trim(),
                                                this.forenamePac.Trim(),
                                                this.surnamePac.Trim(),
                                                this.dateTime.ToString("s"),
                                                this.mobileTerm.Trim().Replace(" ", string.Empty),
                                                this.text.Trim(),
                                                configurationUserLogin.Trim(),
                                                System.DateTime.Now.ToString("s"),
                                                StatusDeliverySms.NotDefined,
                                                DateTime.MinValue.ToString("s"),
                                                deleted,
                                                this.validFrom.ToString("s"),
                                                this.validTo.ToString("s"),
                                                this.sendPlan.ToString("s"),
                                                this.smsIdExternal.Trim(),
                                                (int) this.idProvider,
                                                this.inAutonomMode,
                                                this.smscontext.Trim()
            };




            // Every call writes a new archive record, deleted or not, whose deleted flag comes
            // from the parameter.
            sytaNorSQL.SetRecord(SytaNorSQL.EnumTable.archiv.ToString(), colNames, values);


            TraceHelper.WriteLine(this, "-", "SaveToDbArchiv");
        }//public void SaveToDbArchiv(bool deleted, SytaNorSQL sytaNorSQL...
        #endregion

        #region publicke vlastnosti
        #region int CountSms (calculated value)
        /// <summary>
        /// počet SMS potřebných k odeslání sms textu
        /// </summary>
        public int CountSms {
            // Same value as CountSmsPortions, exposed under a second name.
            get {
                return this.CountSmsPortions;
            }
        }
        #endregion
        #region binding properties
        #region int AmountSmsChars
        /// <summary>
        /// počet znaků v sms (i s mezerou a footrem)
        /// </summary>
        public override string CountSmsChars {
            // Builds the same string that is sent, text plus a space plus the footer, matching
            // footerLength's extra 1. The result is formatted by CountSmsCharsStatic, which also
            // uses the diacritics flag.
            get {
                string t = this.Text.Trim();
                if (this.footerText.Length > 0) {
                    t = t + " " + this.footerText;
                }
                return CountSmsCharsStatic(t, this.diacriticsSupported);
            }
        }
        #endregion
        #region int CountSmsPortions
        /// <summary>
        /// počet SMS potřebných k odeslání sms textu
        /// </summary>
        public override int CountSmsPortions {
            // Counts parts for the text joined to the footer, so a footer can push a message into
            // one more part.
            get {
                string t = this.Text.Trim();
                if (this.footerText.Length > 0) {
                    t = t + " " + this.footerText;
                }
                return CountSmsPortionsStatic(t, this.diacriticsSupported);
            }
        }
        #endregion
        #region DateTime DateTime
        /// <summary>
        /// datum a čas generování oznámení v lokalní databázy (v době, kdy je vytvořen objekt)
        /// </summary>
        public DateTime DateTime {
            // Creation time, filled with the current time when the source gave none or an
            // unparseable one.
            get {
                return this.dateTime;
            }
        }
        #endregion
        #endregion
        #region string NameTerm (calculated value)
        /// <summary>
        /// Joins surname then forename with a single space only when both are non-blank. "Doe" and
        /// "Jane" give "Doe Jane", while a blank surname gives just "Jane".
        /// </summary>
        public string NameTerm {
            get {
                StringBuilder sb = new StringBuilder();
                sb.Append(this.surnamePac.Trim());
                if (this.surnamePac.Trim().Length > 0 && this.forenamePac.Trim().Length > 0) {
                    sb.Append(' ');
                }
                sb.Append(this.forenamePac.Trim());
                return sb.ToString();
            }
        }
        #endregion
        #region string InsurancePac
        /// <summary>
        /// číslo zdravotní pojiš?ovny pacienta (ukládá se v lokalní databázi v době, kdy je vytvořen objekt)
        /// </summary>
        public string InsurancePac {
            get {
                return this.insurancePac;
            }
        }
        #endregion
        #region string SurnamePac
        /// <summary>
        /// příjmení pacienta (ukládá se v lokalní databázi v době, kdy je vytvořen objekt)
        /// </summary>
        public string SurnamePac {
            get {
                return this.surnamePac;
            }
        }
        #endregion
        #region string ForenamePac
        /// <summary>
        /// jméno pacienta (ukládá se v lokalní databázi v době, kdy je vytvořen objekt)
        /// </summary>
        public string ForenamePac {
            get {
                return this.forenamePac;
            }
        }
        #endregion
        #region string MobileTerm
        /// <summary>
        /// telefoní číslo mobilního operátora
        /// </summary>
        public string MobileTerm {
            // Returns the number as normalised when it was last set.
            get {
                return this.mobileTerm;
            }
            // Normalises with roaming off and ignores the error flag, so an invalid number is
            // stored and only MobbileTermIsValid reports it.
            set {
                bool hasError = false;
                this.mobileTerm = ControlMobileTermStatic(value, false, ref hasError);
            }
        }
        #endregion
        #region string Text
        /// <summary>
        /// The getter trims again, so text assigned unchecked by the reload constructor still comes
        /// back trimmed. The setter throws on null.
        /// </summary>
        public string Text {
            get {
                return this.text.Trim();
            }
            set {
                this.text = value.Trim();
            }
        }
        #endregion
        #region bool Selected
        public bool Selected {
            get {
                return this.selected;
            }
            set {
                this.selected = value;
            }
        }
        #endregion
        #region bool SelectEnable(roamingIsEnabled)
        /// <summary>
        /// Pokud alespoň jedna podmínka není splněna, tak je selected setter zakázán
        /// </summary>
        internal bool SelectEnable(bool roamingIsEnabled) {
            // Allows selection only when the number passes the structural check under the given
            // roaming setting and the text is not blank.
            if (this.MobbileTermIsValid(roamingIsEnabled) && this.TextIsValid()) {
                return true;
            } else {
                return false;
            }
        }
        #endregion
        #region ProtocolEnum Protocol
        /// <summary>
        /// Plain storage for the protocol the message was received on and is sent over.
        /// </summary>
        public ProtocolEnum Protocol {
            get {
                return this.protocol;
            }
            set {
                try {
                    this.protocol = value;
                } catch { 
                }
            }
        }
        #endregion
        #region SmsIdBigBinarySerial SmsId
        /// <summary>
        /// Read-only; the id is fixed at construction.
        /// </summary>
        public Guid SmsId {
            get {
                return this.smsId;
            }
        }
        #endregion
        #region StatusServerEnum ResponseStatusServer
        /// <summary>
        /// Status reported back by the server, held here for the grid.
        /// </summary>
        public StatusServerEnum ResponseStatusServer {
            get {
                return this.responseStatusServer;
            }
            set {
                try {
                    this.responseStatusServer = value;
                } catch { 
                }
            }
        }
        #endregion
        #region int IdPac
        public int IdPac {
            get {
                return this.idPac;
            }
        }
        #endregion
        
        #region int IdUser
        internal int IdUser {
            get {
                return this.idUser;
            }
        }
        #endregion

        #region string NameUser
        internal string NameUser {
            get {
                return this.nameUser;
            }
        }
        #endregion

        #region DateTime ValidFrom
        /// <summary>
        /// ValidFrom je nejmenší platný datum pro odeslání (včetně). DateTime.Minvalue pro starší a aktuální SMS, plastný od okamžiku pridani SMS.
        /// </summary>
        public DateTime ValidFrom {
            // MinValue means the message may be sent at once.
            get {
                return this.validFrom;
            }
            set {
                this.validFrom = value;
            }
        }
        #endregion
        #region DateTime ValidTo
        /// <summary>
        /// when message send after date &gt; ValidTo then message get not send - ie outdated.
        /// </summary>
        public DateTime ValidTo {
            // MaxValue means the message never goes out of date.
            get {
                return this.validTo;
            }
            set {
                this.validTo = value;
            }
        }
        #endregion
        #region string SmsContext
        /// <summary>
        /// Both directions trim, and the setter throws on null.
        /// </summary>
        public string SmsContext {
            get {
                return this.smscontext.Trim();
            }
            set {
                this.smscontext = value.Trim();
            }
        }
        #endregion

        #region bool InAutonomMode
        /// <summary>
        /// Only written to the archive row.
        /// </summary>
        public bool InAutonomMode {
            get {
                return this.inAutonomMode;
            }
            set {
                this.inAutonomMode = value;
            }
        }
        #endregion
        #region DateTime AutonomModeDT
        /// <summary>
        /// Read-only; set by the constructors from the element parameter or the column value.
        /// </summary>
        public DateTime AutonomModeDT {
            get {
                return this.autonomModeDT;
            }
        }
        #endregion


        #region DateTime SendPlan
        /// <summary>
        /// Defaults to MinValue and is only written to the archive row.
        /// </summary>
        public DateTime SendPlan {
            get {
                return this.sendPlan;
            }
            set {
                this.sendPlan = value;
            }
        }
        #endregion
        #region string NaplanovaneOdeslaniString
        /// <summary>
        /// Formats this message's validity window through the static builder below.
        /// </summary>
        public string NaplanovaneOdeslaniString {
            get {
                return SestavNaplanovaneOdeslaniString(this.validFrom, this.validTo);
            }
        }
        #endregion
        #region SmsTypeEnum SmsType
        public SmsTypeEnum SmsType {
            get {
                return this.smsType;
            }
        }
        /// <summary>
        /// Lets a caller reclassify a message after construction, because only the XML constructor
        /// takes a type.
        /// </summary>
        public void SetSmsType(SmsTypeEnum smsTypeParameter)
        {
            this.smsType = smsTypeParameter;
        }
        #endregion
        #region string SmsIdExternal public
        /// <summary>
        /// Has no null check, but SaveToDbArchiv trims it and so needs a non-null value.
        /// </summary>
        public string SmsIdExternal {
            get {
                return this.smsIdExternal;
            }
            set { 
                this.smsIdExternal = value;
            }
        }
        #endregion
        #region SmsProvider IdProvider and IdProviderAsString
        /// <summary>
        /// id rozesílače. Každý rozesílač má jiné id. Výchozí hodnota je SmsProvider.Konzulta
        /// </summary>
        public SmsProvider IdProvider {
            // The value is written to the archive as its integer code.
            get {
                return this.idProvider;
            }
            set {
                try {
                    this.idProvider = value;
                } catch {
                }
            }
        }
        #endregion


        /// <summary>
        /// Stored for the caller's send batching; not used elsewhere in this class.
        /// </summary>
        public int SendArrayIndex {
            get { return this.sendArrayIndex; }
            set { this.sendArrayIndex = value; }
        }

        public int SendGroupIndex {
            get { return this.sendGroupIndex; }
            set { this.sendGroupIndex = value; }
        }

        #endregion


        #region public metody
        #region bool MobbileTermIsValid {get}  - zda je mobilní číslo OK
        /// <summary>
        /// testuje platnost telefoního čísla podle jeho struktury
        /// </summary>
        public bool MobbileTermIsValid(bool roamingIsEnabled) {
            // Only the error flag is used; the normalised value returned here is thrown away, so
            // the stored number does not change.
            bool hasError = false;
            CommonSms.ControlMobileTermStatic(this.mobileTerm, roamingIsEnabled, ref hasError);
            return !hasError;
        }
        #endregion

        #region public bool TextIsValid() - zda je text OK
        /// <summary>
        /// zda je obsahový text validní (není null a není prázdný)
        /// </summary>
        public bool TextIsValid()
        {
            // Text that is whitespace only counts as invalid, so "   " fails even though it is not
            // empty.
            if (string.IsNullOrEmpty(this.text) == false
                && string.IsNullOrEmpty(this.text.Trim()) == false)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region string TextWithFooter(ConfigurationUser configurationUser)
        /// <summary>
        /// Uses the footer from the given configuration, not the stored footerText. With text " Hi
        /// " and footer "Clinic" it returns "Hi Clinic", with blank text just "Clinic", and with a
        /// blank footer the untrimmed " Hi ".
        /// </summary>
        public string TextWithFooter(ConfigurationUser configurationUser) {
            string t = this.text;
            if (string.IsNullOrWhiteSpace(configurationUser.Configuration.Footer) == false) {
                t = t.Trim();
                if (string.IsNullOrWhiteSpace(t) == false) {
                    t = t + " ";
                }
            }
            return t + (configurationUser.Configuration.Footer ?? string.Empty).Trim();
        }
        #endregion

        #region IsValidFromValidTo
        /// <summary>
        /// Compares dates only, without times. The two interval cases read .Value from their
        /// bounds, so a null bound there throws InvalidOperationException. Dnes and BeforeAndActual
        /// ignore the bounds.
        /// </summary>
        internal bool IsValidFromValidTo(FiltrNaplanovaneObdobi filtrObdobi, DateTime? fromBegin, DateTime? fromEnd, DateTime? toBegin, DateTime? toEnd) {
            bool ok = true;
            //pokud obdobi se shoduje s mezí nebo dané datum je vnitř intervalu, tak to je ok
            switch (filtrObdobi) {
                case FiltrNaplanovaneObdobi.Dnes:
                    // True when today lies in the inclusive date range. Defaults of MinValue and
                    // MaxValue always pass.
                    if (this.validFrom.Date <= DateTime.Now.Date && this.validTo.Date >= DateTime.Now.Date) {
                        ok = true;
                    } else {
                        ok = false;
                    }
                    break;
                case FiltrNaplanovaneObdobi.IntervalZacatekPlatnosti:
                    // True when the start date falls inside the inclusive range between fromBegin
                    // and fromEnd.
                    if (this.validFrom.Date >= fromBegin.Value.Date && this.validFrom.Date <= fromEnd.Value.Date) {
                        ok = true;
                    } else {
                        ok = false;
                    }
                    break;
                case FiltrNaplanovaneObdobi.IntervalKonecPlatnosti:
                    // True when the end date falls inside the inclusive range between toBegin and
                    // toEnd.
                    if (this.validTo.Date >= toBegin.Value.Date && this.validTo.Date <= toEnd.Value.Date) {
                        ok = true;
                    } else {
                        ok = false;
                    }
                    break;
                case FiltrNaplanovaneObdobi.BeforeAndActual:
                    // Looks only at the start, so a message whose end date has passed still counts
                    // as current here.
                    ok = this.validFrom.Date <= DateTime.Now.Date;
                    break;
                default:
                    // Any filter value without a case throws, so adding an enum member needs a new
                    // case here.
                    throw new Exception("Zjevně jsi předělal typ FiltrNaplanovaneObdobi, dopiš si case MessageSms.IsValidFromValidTo.");
            }//switch
            return ok;
        }//internal bool IsValidFromValidTo(...

        /// <summary>
        /// Filter without bounds; BeforeAndActual is true when the validity has begun by today, so
        /// the message stays in the send queue, later ones belong to the plan screen.
        /// </summary>
        internal bool IsValidFromValidTo(FiltrNaplanovaneObdobi filtrObdobi) {
            // Passes null bounds, so only Dnes and BeforeAndActual are usable through this
            // overload; the interval filters would throw.
            return this.IsValidFromValidTo(filtrObdobi, null, null, null, null);
        }
        #endregion

        #region metoda SestavNaplanovaneOdeslaniString
        /// <summary>
        /// A start at or before the lower cutoff shows as the localised "now" text. A start today
        /// shows "today", and any other start shows a short date. An end is appended after " - "
        /// only when it lies at or before the upper cutoff, so the defaults MinValue and MaxValue
        /// give just "now".
        /// </summary>
        public static string SestavNaplanovaneOdeslaniString(DateTime? valFrom, DateTime? valTo) {
            string temp = "";
            if (valFrom.HasValue) {
                // Old or default start dates, including MinValue, all read as send-now.
                if (valFrom.Value <= new DateTime(2000, 1, 1)) {
                    temp = Localizer.Control("SESTAVNAPLANOVAEODESLANI_NOW");
                } else if (valFrom.Value.Date == DateTime.Now.Date) {
                    temp = Localizer.Control("SESTAVNAPLANOVAEODESLANI_TODAY");
                } else {
                    temp = valFrom.Value.ToString("d");
                }
            }
            // A null start with a bounded end gives a string that begins with " - ".
            if (valTo.HasValue && valTo.Value <= new DateTime(2100, 1, 1)) {
                temp = temp + " - ";
                if (valTo.Value.Date == DateTime.Now.Date) {
                    temp = temp + Localizer.Control("SESTAVNAPLANOVAEODESLANI_TODAY");
                } else {
                    temp = temp + valTo.Value.ToString("d");
                }
            }
            return temp;
        }
        #endregion
        #endregion

        #region public pomocné staticke metody
        #region MessageBox.Show.. navazané CommandsASave.cs a v prvku Šablony
        /// <summary>
        /// Single-message edit warning for an eBooking-tied SMS: three localised lines joined with
        /// newlines and a Yes/No/Cancel question.
        /// </summary>
        public static DialogResult ShowMessageBoxEbookingEdit() {
            return MessageBox.Show(String.Format("{0}\n{1}\n{2}", Localizer.Message("SMS_THIS_TIED_EBOOKING"), Localizer.Message("WARNING_EBOOKING_EDIT"), Localizer.Message("CONFIRM_EDIT")), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        /// <summary>
        /// Same layout as the edit dialog, with delete wording.
        /// </summary>
        public static DialogResult ShowMessageBoxEbookingDelete() {
            return MessageBox.Show(String.Format("{0}\n{1}\n{2}", Localizer.Message("SMS_THIS_TIED_EBOOKING"), Localizer.Message("WARNING_EBOOKING_DELETE"), Localizer.Message("CONFIRM_DELETE")), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        /// <summary>
        /// vsechny picks the wording for all selected messages or for only some of them. Replace
        /// turns literal backslash-n sequences in resource strings into real line breaks.
        /// </summary>
        public static DialogResult ShowMessageBoxEbookingEdits(bool vsechny)
        {
            StringBuilder sb = new StringBuilder();
            if (vsechny) {
                sb.Append(Localizer.Message("SMS_THEASE_TIED_EBOOKING"));
            } else {
                sb.Append(Localizer.Message("SMS_ANY_TIED_EBOOKING"));
            }
            sb.AppendLine(Localizer.Message("EBOOKING_EDITS_LINE_2"));
            sb.AppendLine(Localizer.Message("CONFIRM_EDIT"));
            return MessageBox.Show(sb.ToString().Replace(@"\n", "\n"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        /// <summary>
        /// Delete counterpart of the edit dialog above, with the same choice of wording and
        /// line-break handling.
        /// </summary>
        public static DialogResult ShowMessageBoxEbookingDeletes(bool vsechny)
        {
            StringBuilder sb = new StringBuilder();
            if (vsechny)
            {
                sb.Append(Localizer.Message("SMS_THEASE_TIED_EBOOKING"));
            }
            else
            {
                sb.Append(Localizer.Message("SMS_ANY_TIED_EBOOKING"));
            }
            sb.AppendLine(Localizer.Message("EBOOKING_DELETE_LINE2"));
            sb.AppendLine(Localizer.Message("CONFIRM_DELETE"));
            return MessageBox.Show(sb.ToString().Replace(@"\n", "\n"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        #endregion
        
        #region stare MessageBox.Show.. navazané CommandsASave.cs a NEV v prvku Šablony
        /// <summary>
        /// Information only: an OK warning that a tied message was not rescheduled.
        /// </summary>
        public static DialogResult ShowMessageBoxEbookingReplan() {
            return MessageBox.Show(String.Format("{0}\n{1}\n{2}", Localizer.Message("SMS_THIS_TIED_EBOOKING"), Localizer.Message("SMS_NOT_PLANED"), Localizer.Message("SMS_THIS_PLANED_AT_EBOOKING")), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// With vsechny the user only gets an OK warning. Otherwise a Yes/No/Cancel question asks
        /// about the other messages. Both branches assign result, so None is never returned.
        /// </summary>
        public static DialogResult ShowMessageBoxEbookingReplans(bool vsechny)
        {
            DialogResult result = DialogResult.None;
            if (vsechny) {
                result = MessageBox.Show(String.Format("{0}\n{1}\n{2}", Localizer.Message("SMS_THEASE_TIED_EBOOKING"), Localizer.Message("SMS_NOT_PLANED"), Localizer.Message("SMS_THEASE_PLANED_AT_EBOOKING")), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } else {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Localizer.Message("SMS_ANY_TIED_EBOOKING"));
                sb.AppendLine(Localizer.Message("SMS_NOT_PLANED"));
                sb.AppendLine(Localizer.Message("SMS_PLANED_OTHER"));
                result = MessageBox.Show(sb.ToString().Replace(@"\n", "\n"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            }
            return result;
        }
        #endregion

        #endregion





    }//public class MessageSms 
}//namespace SytaNor.Sms.SendSms
