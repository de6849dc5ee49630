/*
 * Represents one incoming SMS (a row of the dosle table) and carries it between provider input,
 * the database and reply matching. An instance is either rebuilt from a database row by the
 * column-name constructor (via LoadfromDb), or created empty and filled by FillFromKonzulta or
 * FillFromO2, then FillKeys, then RefillByHistory, which copies the patient of the newest matching
 * archiv record sent to the sender's number. SaveToDb writes every field back. FillKeys must run
 * before RefillByHistory and SaveToDb, which call Trim on the fields it sets.
 * MatchAndEvaluateResponse links the reply to the newest archiv SMS for the same patient and
 * ambulance, storing the verdict from EvaluateSmsResponseText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SytaNor.Sms.ReceiveSms
{
    /// <summary>
    /// Fields are exposed only through read-only properties and change only through the
    /// constructors and the internal Fill, Refill and database methods below.
    /// </summary>
    public class ReceivedSms
    {
        /// <summary>
        /// Verdict on a reply text, stored as its int value in the archiv replysmsresult column:
        /// Unknown for blank text, Unrecognized when no keyword matched.
        /// </summary>
        public enum EnumReceivedSmsResult
        {
            Unknown = -1,
            Negative = 0,
            Positive = 1,
            Unrecognized = 2,
        }

        /// <summary>
        /// Leaves strings null, Guids empty and dates at DateTime.MinValue; SaveToDb calls Trim on
        /// every string field, so a Fill method, FillKeys and RefillByHistory must all have set
        /// their fields before saving, or a NullReferenceException is thrown.
        /// </summary>
        internal ReceivedSms() { }

        /// <summary>
        /// Maps values[i] to the field named by colNames[i], comparing names case-insensitively, so
        /// column order is free but both arrays must stay aligned index by index and values must be
        /// at least as long as colNames. Unknown names are ignored, and a column that is absent
        /// leaves its field at the default.
        /// </summary>
        public ReceivedSms(string[] colNames, Object[] values)
        {
            // Explicit starting value for both dates; a missing or unparsable date column leaves
            // MinValue, which MatchAndEvaluateResponse treats as "no receive time".
            receiveTimeKonzulta = DateTime.MinValue;
            receiveTimeCGM = DateTime.MinValue;

            int i = 0;
            foreach (string s in colNames)
            {
                // new Guid throws FormatException on malformed text and ToString throws on a null
                // value, so a bad smsid or iddatabase aborts the whole constructor.
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.smsid.ToString().ToUpper()) smsId = new Guid(values[i].ToString().Trim());
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.mobileoriginate.ToString().ToUpper()) mobileOriginate = values[i].ToString().Trim();
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.text.ToString().ToUpper()) text = values[i].ToString().Trim();
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.smsidkonzulta.ToString().ToUpper()) smsIdKonzulta = values[i].ToString().Trim();
                // TryParse uses the current culture and sets the out field to MinValue when it
                // fails, so no exception escapes here.
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.receivetimekonzulta.ToString().ToUpper()) DateTime.TryParse(values[i].ToString().Trim(), out receiveTimeKonzulta);
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.mobileterminate.ToString().ToUpper()) mobileTerminate = values[i].ToString().Trim();

                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.idproduct.ToString().ToUpper()) idProduct = values[i].ToString().Trim();
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.iddatabase.ToString().ToUpper()) idDatabase = new Guid(values[i].ToString().Trim());
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.idambulance.ToString().ToUpper()) idAmbulance = values[i].ToString().Trim();
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.serverusername.ToString().ToUpper()) serverUserName = values[i].ToString().Trim();
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.receivetimecgm.ToString().ToUpper()) DateTime.TryParse(values[i].ToString().Trim(), out receiveTimeCGM);

                // An unparsable idpac becomes 0, the value MatchAndEvaluateResponse reads as "no
                // patient".
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.idpac.ToString().ToUpper()) Int32.TryParse(values[i].ToString().Trim(), out idPac);
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.insurancepac.ToString().ToUpper()) insurancePac = values[i].ToString().Trim();
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.forenamepac.ToString().ToUpper()) forenamePac = values[i].ToString().Trim();
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.surnamepac.ToString().ToUpper()) surnamePac = values[i].ToString().Trim();
                // The parsed int is cast to EnumVieved without a range check; unparsable text
                // gives 0.
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.viewed.ToString().ToUpper()) { int iv = 0; Int32.TryParse(values[i].ToString().Trim(), out iv); viewed = (EnumVieved)iv; }
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.idprovider.ToString().ToUpper()) Int32.TryParse(values[i].ToString().Trim(), out idProvider);
                // Only the text "true" in any letter case gives true; for example "True" is true
                // while "1" or null is false.
                if (s.ToUpper() == Tools.SytaNorSQL.EnumDosle.deleted.ToString().ToUpper()) deleted = values[i] != null && values[i].ToString().ToLower().Trim() == "true";

                // The index advances once per column name, keeping values[i] paired with
                // colNames[i].
                i++;
            }
        }

        /// <summary>
        /// LoadfromDb uses this array both as the select list and as the constructor's colNames, so
        /// each returned value lands on its column; it lists the same columns in the same order as
        /// SaveToDb.
        /// </summary>
        internal static string[] ColnamesForConstructor()
        {
            //this sequence have to correspond with constructor above that is called by LoadFromDb below
            return new string[]{ Tools.SytaNorSQL.EnumDosle.smsid.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.mobileoriginate.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.text.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.smsidkonzulta.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.receivetimekonzulta.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.mobileterminate.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.idproduct.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.iddatabase.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.idambulance.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.serverusername.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.receivetimecgm.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.idpac.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.insurancepac.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.forenamepac.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.surnamepac.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.viewed.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.idprovider.ToString(),
                                                    Tools.SytaNorSQL.EnumDosle.deleted.ToString()
                                                };
        }

        //properties
        private Guid smsId;
        public Guid SmsId { get { return smsId; } }

        private string mobileOriginate;
        public string MobileOriginate { get { return mobileOriginate; } }

        private string text;
        public string Text { get { return text; } }

        private string smsIdKonzulta;
        public string SmsIdKonzulta { get { return smsIdKonzulta; } }

        private DateTime receiveTimeKonzulta;
        /// <summary>
        /// DateTime.MinValue when the receive time is unknown or failed to parse.
        /// </summary>
        public DateTime ReceiveTimeKonzulta { get { return receiveTimeKonzulta; } }

        private string mobileTerminate;
        public string MobileTerminate { get { return mobileTerminate; } }

        private string idProduct;
        public string IdProduct { get { return idProduct; } }

        private Guid idDatabase;
        public Guid IdDatabase { get { return idDatabase; } }

        private string idAmbulance;
        public string IdAmbulance { get { return idAmbulance; } }

        private string serverUserName;
        public string ServerUserName { get { return serverUserName; } }

        private DateTime receiveTimeCGM;
        public DateTime ReceiveTimeCGM { get { return receiveTimeCGM; } }

        private int idPac;
        /// <summary>
        /// 0 means no patient was found, either by RefillByHistory or in the loaded row.
        /// </summary>
        public int IdPac { get { return idPac; } }

        private string insurancePac;
        public string InsurancePac { get { return insurancePac; } }

        private string forenamePac;
        public string ForenamePac { get { return forenamePac; } }

        private string surnamePac;
        public string SurnamePac { get { return surnamePac; } }

        public string NamePac
        {
            get
            {
                // Surname comes first; for surname "A" and forename "B" the result is "A B", and
                // with an empty forename just "A". Throws if either part is null.
                StringBuilder sbResult = new StringBuilder();
                sbResult.Append(surnamePac);
                // The separator is added only when both parts are non-empty.
                if (surnamePac.Length > 0 && forenamePac.Length > 0) sbResult.Append(' ');
                sbResult.Append(forenamePac);
                return sbResult.ToString();
            }
        }

        private EnumVieved viewed;
        public EnumVieved Viewed { get { return viewed; } }

        private int idProvider;
        public int IdProvider { get { return idProvider; } }

        private bool deleted;
        public bool Deleted { get { return deleted; } }

        //public method
        internal void FillFromKonzulta(string mobileOriginate, string text, string smsIdKonz, DateTime receiveTime, string mobileTerminate)
        {
            // Every call creates a new smsId, so filling twice yields a different record key.
            smsId = Guid.NewGuid();
            // Spaces are removed and a leading +420 is cut, so "+420 601 234 567" becomes
            // "601234567"; other prefixes stay as they are. Null arguments throw at Trim.
            this.mobileOriginate = mobileOriginate.Trim().Replace(" ", String.Empty);
            if (this.mobileOriginate.StartsWith("+420", StringComparison.Ordinal)) this.mobileOriginate = this.mobileOriginate.Substring(4);
            this.text = text.Trim();
            this.smsIdKonzulta = smsIdKonz.Trim();
            this.receiveTimeKonzulta = receiveTime;
            this.mobileTerminate = mobileTerminate.Trim();
            viewed = EnumVieved.No;
            deleted = false;
        }

        /// <summary>
        /// Like FillFromKonzulta but strips the O2 style 00 prefix, choosing the country code by
        /// environment.
        /// </summary>
        internal void FillFromO2(string mobileOriginate, string text, string smsIdKonz, DateTime receiveTime, string mobileTerminate, SmsEnviroment enviroment)
        {
            smsId = Guid.NewGuid();
            this.mobileOriginate = mobileOriginate.Trim().Replace(" ", String.Empty);
            if (enviroment == SmsEnviroment.SK)
            {
                // For SK, "00421905123456" becomes "905123456"; any other 00 prefix loses only the
                // 00, so "0049..." becomes "49...". In the else branch below the same applies with
                // 00420, so a 00421 number there keeps "421".
                if (this.mobileOriginate.StartsWith("00421", StringComparison.Ordinal)) this.mobileOriginate = this.mobileOriginate.Substring(5);
                else if (this.mobileOriginate.StartsWith("00", StringComparison.Ordinal)) this.mobileOriginate = this.mobileOriginate.Substring(2);
            }
            else
            {
                if (this.mobileOriginate.StartsWith("00420", StringComparison.Ordinal)) this.mobileOriginate = this.mobileOriginate.Substring(5);
                else if (this.mobileOriginate.StartsWith("00", StringComparison.Ordinal)) this.mobileOriginate = this.mobileOriginate.Substring(2);
            }
            this.text = text.Trim();
            this.smsIdKonzulta = smsIdKonz.Trim();
            // Messages filled through this path are always tagged with the O2 provider.
            // FillFromKonzulta leaves idProvider unchanged.
            this.idProvider = (int)SmsProvider.O2;
            this.receiveTimeKonzulta = receiveTime;
            this.mobileTerminate = mobileTerminate.Trim();
            viewed = EnumVieved.No;
            deleted = false;
        }

        /// <summary>
        /// Sets the four keys RefillByHistory filters archiv on and stamps the local processing
        /// time; call it before RefillByHistory and SaveToDb.
        /// </summary>
        internal void FillKeys(string pServerUserName, string pIdProduct, Guid pIdDatabase, string pIdAmbulance)
        {
            receiveTimeCGM = DateTime.Now;
            this.serverUserName = pServerUserName;
            this.idProduct = pIdProduct;
            this.idDatabase = pIdDatabase;
            this.idAmbulance = pIdAmbulance;
        }

        /// <summary>
        /// Fills the patient fields from the newest non-deleted archiv record whose mobileterm
        /// equals this message's sender and whose server user, database, ambulance and product
        /// equal this message's keys.
        /// </summary>
        internal void RefillByHistory(Tools.SytaNorSQL sytaNorSQL)
        {
            // Restamps the processing time, overwriting the value FillKeys set.
            receiveTimeCGM = DateTime.Now;

            // The two queues are filled in step: each parameter name, carrying a type suffix after
            // a colon, sits at the same position as its value, so additions must enqueue into both
            // in the same order.
            Queue<string> parNames = new Queue<String>();
            Queue<object> parValues = new Queue<object>();

            //get patient of the last sms sent to this mobile
            String[] arrColNames = new String[]{Tools.SytaNorSQL.EnumArchiv.idpac.ToString(),
                                                             Tools.SytaNorSQL.EnumArchiv.insurancepac.ToString(),
                                                             Tools.SytaNorSQL.EnumArchiv.forenamepac.ToString(),
                                                             Tools.SytaNorSQL.EnumArchiv.surnamepac.ToString()
                                                            };
            // Builds "select idpac,insurancepac,forenamepac,surnamepac from archiv where ... ORDER
            // BY datetime DESC LIMIT 1"; the trailing-comma check keeps the column list well
            // formed.
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("select ");
            for (int i = 0; i < arrColNames.Length; i++)
            {
                sbSQL.Append(arrColNames[i]);
                if (i < arrColNames.Length - 1) sbSQL.Append(',');
            }

            sbSQL.Append(" from ");
            sbSQL.Append(Tools.SytaNorSQL.EnumTable.archiv.ToString());
            sbSQL.Append(" where ");
            sbSQL.AppendFormat("{0}=@{0}", Tools.SytaNorSQL.EnumArchiv.mobileterm);
            parNames.Enqueue(String.Format("@{0}:String", Tools.SytaNorSQL.EnumArchiv.mobileterm));
            parValues.Enqueue(mobileOriginate);
            sbSQL.Append(" AND ");
            sbSQL.AppendFormat("{0}=@{0}", Tools.SytaNorSQL.EnumArchiv.serverusername);
            parNames.Enqueue(String.Format("@{0}:String", Tools.SytaNorSQL.EnumArchiv.serverusername));
            // serverUserName is only trimmed while ambulance and product are also upper-cased; a
            // null key throws NullReferenceException here, before any query runs.
            parValues.Enqueue(serverUserName.Trim());
            sbSQL.Append(" AND ");
            sbSQL.AppendFormat("{0}=@{0}", Tools.SytaNorSQL.EnumArchiv.iddatabase);
            parNames.Enqueue(String.Format("@{0}:Guid", Tools.SytaNorSQL.EnumArchiv.iddatabase));
            parValues.Enqueue(idDatabase);
            sbSQL.Append(" AND ");
            sbSQL.AppendFormat("{0}=@{0}", Tools.SytaNorSQL.EnumArchiv.idambulance);
            parNames.Enqueue(String.Format("@{0}:String", Tools.SytaNorSQL.EnumArchiv.idambulance));
            parValues.Enqueue(idAmbulance.Trim().ToUpper());
            sbSQL.Append(" AND ");
            sbSQL.AppendFormat("{0}=@{0}", Tools.SytaNorSQL.EnumArchiv.idproduct);
            parNames.Enqueue(String.Format("@{0}:String", Tools.SytaNorSQL.EnumArchiv.idproduct));
            parValues.Enqueue(idProduct.Trim().ToUpper());
            sbSQL.Append(" AND NOT ");
            sbSQL.Append(Tools.SytaNorSQL.EnumArchiv.deleted.ToString());
            sbSQL.Append(" ORDER BY ");
            sbSQL.Append(Tools.SytaNorSQL.EnumArchiv.datetime);
            sbSQL.Append(" DESC ");
            sbSQL.Append(" LIMIT 1");

            // Cleared before the query, so when nothing matches, or the sender is blank, the
            // patient stays empty (idPac 0), which stops MatchAndEvaluateResponse later.
            idPac = 0;
            insurancePac = "";
            forenamePac = "";
            surnamePac = "";

            // A blank sender number skips the lookup entirely instead of matching archiv records
            // with an empty mobileterm.
            if (!String.IsNullOrWhiteSpace(mobileOriginate))
            {
                foreach (Object[] arrReturnValues in sytaNorSQL.Select(Tools.SytaNorSQL.EnumTable.archiv.ToString(), sbSQL.ToString(), parNames.ToArray(), parValues.ToArray()))
                {
                    try
                    {
                        // Values come back in arrColNames order, so index i pairs each value with
                        // its column name.
                        int i = 0;
                        foreach (string s in arrColNames)
                        {
                            if (s.ToUpper() == Tools.SytaNorSQL.EnumArchiv.idpac.ToString().ToUpper()) Int32.TryParse(arrReturnValues[i].ToString().Trim(), out idPac);
                            if (s.ToUpper() == Tools.SytaNorSQL.EnumArchiv.insurancepac.ToString().ToUpper()) insurancePac = arrReturnValues[i].ToString().Trim();
                            if (s.ToUpper() == Tools.SytaNorSQL.EnumArchiv.forenamepac.ToString().ToUpper()) forenamePac = arrReturnValues[i].ToString().Trim();
                            if (s.ToUpper() == Tools.SytaNorSQL.EnumArchiv.surnamepac.ToString().ToUpper()) surnamePac = arrReturnValues[i].ToString().Trim();
                            i++;
                        }
                    }
                    catch (Exception exc)
                    {
                        // A failure while reading a row is reported and traced but not rethrown,
                        // so fields read before the failure keep their new values.
                        cgm.lib.CgmContainer.FailException(exc, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true), null, null);
                        Tools.TraceHelper.WriteLine(this, "x", "ReceivedSms RefillByHistory select", exc);
                    }
                }
            }
        }

        /// <summary>
        /// Writes every field as one record of dosle; arrColNames and arrValues must stay
        /// index-aligned and in the order of ColnamesForConstructor so a saved row loads back into
        /// the same fields.
        /// </summary>
        internal void SaveToDb(Tools.SytaNorSQL sytaNorSQL)
        {
            String[] arrColNames = new String[]{Tools.SytaNorSQL.EnumDosle.smsid.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.mobileoriginate.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.text.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.smsidkonzulta.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.receivetimekonzulta.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.mobileterminate.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.idproduct.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.iddatabase.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.idambulance.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.serverusername.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.receivetimecgm.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.idpac.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.insurancepac.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.forenamepac.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.surnamepac.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.viewed.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.idprovider.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.deleted.ToString()
                                                            };
            // Both dates are written with the "s" pattern (yyyy-MM-ddTHH:mm:ss), phone numbers
            // lose spaces again, viewed is stored as its int value, and every string field is
            // trimmed, so a null one throws here.
            Object[] arrValues = new Object[]{smsId,
                                                        mobileOriginate.Trim().Replace(" ", String.Empty),
                                                        text.Trim(),
                                                        smsIdKonzulta.Trim(),
                                                        receiveTimeKonzulta.ToString("s"),
                                                        mobileTerminate.Trim().Replace(" ", String.Empty),
                                                        idProduct.Trim(),
                                                        idDatabase,
                                                        idAmbulance.Trim(),
                                                        serverUserName.Trim(),
                                                        receiveTimeCGM.ToString("s"),
                                                        idPac,
                                                        insurancePac.Trim(),
                                                        forenamePac.Trim(),
                                                        surnamePac.Trim(),
                                                        (int)viewed,
                                                        idProvider,
                                                        deleted
                                                    };
            sytaNorSQL.SetRecord(Tools.SytaNorSQL.EnumTable.dosle.ToString(), arrColNames, arrValues);
        }

        /// <summary>
        /// Returns the message with the given smsId, or null when no row matches.
        /// </summary>
        internal static ReceivedSms LoadfromDb(Guid psmsId, Tools.SytaNorSQL sytaNorSQL)
        {
            ReceivedSms receivedSmsReturn = null;

            Queue<string> parNames = new Queue<String>();
            Queue<object> parValues = new Queue<object>();

            String[] arrColNames = ColnamesForConstructor();

            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("select ");
            for (int i = 0; i < arrColNames.Length; i++)
            {
                sbSQL.Append(arrColNames[i]);
                if (i < arrColNames.Length - 1) sbSQL.Append(',');
            }

            sbSQL.Append(" from ");
            sbSQL.Append(Tools.SytaNorSQL.EnumTable.dosle.ToString());
            sbSQL.Append(" where ");
            sbSQL.AppendFormat("{0}=@{0}", Tools.SytaNorSQL.EnumDosle.smsid);
            parNames.Enqueue(String.Format("@{0}:Guid", Tools.SytaNorSQL.EnumDosle.smsid));
            parValues.Enqueue(psmsId);

            // Only the first returned row is used; the break stops the enumeration after it.
            foreach (Object[] arrReturnValues in sytaNorSQL.Select(Tools.SytaNorSQL.EnumTable.dosle.ToString(), sbSQL.ToString(), parNames.ToArray(), parValues.ToArray()))
            {
                receivedSmsReturn = new ReceivedSms(arrColNames, arrReturnValues);
                break;
            }

            return receivedSmsReturn;
        }

        /// <summary>
        /// Static, so marking a message as viewed needs only its smsId, not a loaded instance.
        /// </summary>
        internal static void SaveViewedToDb(Tools.SytaNorSQL sytaNorSQL, Guid smsId)
        {
            String[] arrColNames = new String[]{ Tools.SytaNorSQL.EnumDosle.smsid.ToString(),
                                                             Tools.SytaNorSQL.EnumDosle.viewed.ToString()
                                                            };
            // Only the smsid key and viewed are supplied, and viewed is set to Yes.
            Object[] arrValues = new Object[]{smsId,
                                                        (int)EnumVieved.Yes
                                                    };
            sytaNorSQL.SetRecord(Tools.SytaNorSQL.EnumTable.dosle.ToString(), arrColNames, arrValues);
        }

        /// <summary>
        /// Spáruje odpověď pacienta (došlá SMS) s poslední odpovídající odeslanou SMS v archivu a uloží k ní smsId odpovědi a výsledek vyhodnocení jejího textu.
        /// </summary>
        internal void MatchAndEvaluateResponse(SytaNor.Sms.Tools.SytaNorSQL sytaNorSQL)
        {
            // Trace entries are marked "+" on entry and "-" on exit; each early return writes its
            // own "-" entry because no finally block reaches the closing trace.
            SytaNor.Sms.Tools.TraceHelper.WriteLine(this, "+", "MatchAndEvaluateResponse");
            try
            {
                // Without a receive time, a patient or an ambulance the archiv search cannot be
                // bounded or filtered, so the method stops and writes nothing.
                if (receiveTimeKonzulta == DateTime.MinValue
                    || idPac == 0
                    || String.IsNullOrWhiteSpace(idAmbulance))
                {
                    SytaNor.Sms.Tools.TraceHelper.WriteLine(this, "-", "MatchAndEvaluateResponse", "Chybi potrebne udaje");
                    return;
                }

                //seek in archive by idpac, idambulance and the 30 days before receiving
                DateTime dtFrom = this.receiveTimeKonzulta.AddDays(-30);
                // The window is [receive time minus 30 days, receive time): the lower bound is
                // inclusive, the upper exclusive, so an archiv SMS stamped exactly at the receive
                // time is not matched.
                DateTime dtTo = this.receiveTimeKonzulta;

                System.Collections.Generic.Queue<string> queueParamNames = new System.Collections.Generic.Queue<string>();
                System.Collections.Generic.Queue<object> queueValues = new System.Collections.Generic.Queue<object>();
                string[] arrColNames = new string[]{ Tools.SytaNorSQL.EnumArchiv.smsid.ToString(),
                                                              Tools.SytaNorSQL.EnumArchiv.datetimeserver.ToString()
                                                            };
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append("select ");
                for (int i = 0; i < arrColNames.Length; i++)
                {
                    sbSQL.Append(arrColNames[i]);
                    if (i < arrColNames.Length - 1) sbSQL.Append(',');
                }
                sbSQL.Append(" from ");
                sbSQL.Append(Tools.SytaNorSQL.EnumTable.archiv.ToString());
                sbSQL.Append(" where ");
                sbSQL.AppendFormat("{0}=@{0}", Tools.SytaNorSQL.EnumArchiv.idpac);
                queueParamNames.Enqueue(String.Format("@{0}:Int32", Tools.SytaNorSQL.EnumArchiv.idpac));
                queueValues.Enqueue(this.idPac);
                sbSQL.Append(" AND ");
                sbSQL.AppendFormat("{0}=@{0}", Tools.SytaNorSQL.EnumArchiv.idambulance);
                queueParamNames.Enqueue(String.Format("@{0}:String", Tools.SytaNorSQL.EnumArchiv.idambulance));
                queueValues.Enqueue(this.idAmbulance.Trim().ToUpper());
                sbSQL.Append(" AND ");
                // The "od" and "do" suffixes give the two bounds on datetimeserver distinct
                // parameter names; both are passed as "s" formatted strings, whose text order
                // follows time order.
                sbSQL.AppendFormat("{0}>=@{0}od", Tools.SytaNorSQL.EnumArchiv.datetimeserver);
                queueParamNames.Enqueue(String.Format("@{0}od:String", Tools.SytaNorSQL.EnumArchiv.datetimeserver));
                queueValues.Enqueue(dtFrom.ToString("s"));
                sbSQL.Append(" AND ");
                sbSQL.AppendFormat("{0}<@{0}do", Tools.SytaNorSQL.EnumArchiv.datetimeserver);
                queueParamNames.Enqueue(String.Format("@{0}do:String", Tools.SytaNorSQL.EnumArchiv.datetimeserver));
                queueValues.Enqueue(dtTo.ToString("s"));
                sbSQL.Append(" AND NOT ");
                sbSQL.Append(Tools.SytaNorSQL.EnumArchiv.deleted.ToString());
                sbSQL.Append(" ORDER BY ");
                sbSQL.Append(Tools.SytaNorSQL.EnumArchiv.datetimeserver.ToString());
                sbSQL.Append(" DESC LIMIT 1");
                System.Guid foundArchivSmsId = System.Guid.Empty;
                // Only the newest row counts; a null or blank smsid there leaves Guid.Empty, which
                // the check below handles as "nothing found".
                foreach (Object[] arrReturnValues in sytaNorSQL.Select(Tools.SytaNorSQL.EnumTable.archiv.ToString(), sbSQL.ToString(), queueParamNames.ToArray(), queueValues.ToArray()))
                {
                    try
                    {
                        if (arrReturnValues[0] != null && !String.IsNullOrWhiteSpace(arrReturnValues[0].ToString())) foundArchivSmsId = new Guid(arrReturnValues[0].ToString().Trim());
                        break;//returns just top 1 record
                    }
                    catch (Exception exc)
                    {
                        // A malformed Guid is traced and the loop ends, leaving Guid.Empty and so
                        // the "no match" exit below.
                        SytaNor.Sms.Tools.TraceHelper.WriteLine(this, "x", "MatchAndEvaluateResponse select", exc);
                        break;
                    }
                }

                if (foundArchivSmsId == System.Guid.Empty)
                {
                    Tools.TraceHelper.WriteLine(this, "-", "MatchAndEvaluateResponse", "zadna odpovidajici SMS v archivu");
                    return;
                }

                // The verdict is computed from this reply's own text only after a match exists, so
                // an unmatched reply is never evaluated.
                ReceivedSms.EnumReceivedSmsResult result = EvaluateSmsResponseText(this.text);

                //set smsId of the received reply and the evaluation result to the archiv record
                String[] arrColNames2 = new string[]{ Tools.SytaNorSQL.EnumArchiv.smsid.ToString(),
                                                                   Tools.SytaNorSQL.EnumArchiv.replysmsid.ToString(),
                                                                   Tools.SytaNorSQL.EnumArchiv.replysmsresult.ToString()
                                                                };
                // The archiv smsid comes first as the record key, followed by this reply's smsId
                // and the verdict as an int.
                object[] arrValues2 = new object[]{foundArchivSmsId,
                                                               this.smsId,
                                                               (int)result
                                                            };
                sytaNorSQL.SetRecord(Tools.SytaNorSQL.EnumTable.archiv.ToString(), arrColNames2, arrValues2);

                Tools.TraceHelper.WriteLine(this, String.Empty, "MatchAndEvaluateResponse", String.Format("sparovano archiv smsid={0} + dosle smsid={1}, result={2}", foundArchivSmsId, this.smsId, result));
            }
            catch (Exception exc)
            {
                // Any failure, including in the query or the save, is traced and swallowed, so
                // callers never see an exception from here.
                SytaNor.Sms.Tools.TraceHelper.WriteLine(this, "x", "MatchAndEvaluateResponse", exc);
            }
            SytaNor.Sms.Tools.TraceHelper.WriteLine(this, "-", "MatchAndEvaluateResponse");
        }

        // --------------------------------------------------------------------
        // Morfologická normalizace
        // --------------------------------------------------------------------

        /// <summary>
        /// Odstraní diakritiku z textu (unicode dekompozice Form D)
        /// </summary>
        private static string RemoveDiacritics(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            // FormD splits a letter such as "č" into "c" plus a combining mark; dropping the
            // NonSpacingMark characters leaves "c". Characters with no decomposition pass through
            // unchanged.
            string normalized = text.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder(normalized.Length);
            foreach (char c in normalized)
            {
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Levenshteinova vzdálenost mezi dvěma řetězci
        /// </summary>
        private static int LevenshteinDistance(string a, string b)
        {
            // Equal strings (both null included) return 0 at once; otherwise a null argument
            // throws at Length.
            if (a == b) return 0;
            if (a.Length == 0) return b.Length;
            if (b.Length == 0) return a.Length;

            // Two rows of the edit table are enough: prev holds row i-1 and curr row i, each of
            // length b.Length+1.
            int[] prev = new int[b.Length + 1];
            int[] curr = new int[b.Length + 1];

            for (int j = 0; j <= b.Length; j++)
                prev[j] = j;

            for (int i = 1; i <= a.Length; i++)
            {
                curr[0] = i;
                for (int j = 1; j <= b.Length; j++)
                {
                    int cost = (a[i - 1] == b[j - 1]) ? 0 : 1;
                    // Minimum of insertion, deletion and substitution (cost 0 when characters are
                    // equal); for "dobre" and "dobry" only the last step costs 1, giving 1.
                    curr[j] = Math.Min(Math.Min(curr[j - 1] + 1, prev[j] + 1), prev[j - 1] + cost);
                }
                // Swapping the arrays reuses memory; after the last swap prev holds the final row,
                // so its last cell is the distance.
                int[] temp = prev;
                prev = curr;
                curr = temp;
            }
            return prev[b.Length];
        }

        /// <summary>
        /// Porovná slovo s klíčovým slovem (exakt nebo s maximálně 1 překlepem pro slova od 4 znaků)
        /// </summary>
        private static bool WordMatchesKeyword(string word, string keyword)
        {
            // Keywords shorter than four characters must match exactly, so "ne" never matches
            // "na", while "prijdu" also accepts "prjdu" or "prijdy", one edit away.
            if (word == keyword)
                return true;
            if (keyword.Length < 4)
                return false;
            return LevenshteinDistance(word, keyword) <= 1;
        }

        /// <summary>
        /// Vyhodnotí text SMS odpovědi pacienta.
        /// Text se normalizuje (malá písmena, diakritika) a slovně
        /// porovnává s klíčovými slovy. Negativní odpověď má přednost před pozitivní.
        /// </summary>
        public static ReceivedSms.EnumReceivedSmsResult EvaluateSmsResponseText(string smsText)
        {
            // Null, empty or whitespace-only text gives Unknown, not Unrecognized.
            if (string.IsNullOrWhiteSpace(smsText))
                return EnumReceivedSmsResult.Unknown;

            // --- Normalizace: lowercase, odstranění diakritiky, tokenizace ---
            string normalized = RemoveDiacritics(smsText.ToLower().Trim());
            // Only the listed punctuation and whitespace split words; hyphens and quotes do not,
            // so "ano-ok" stays one word and matches neither keyword. A lone "no" is handled first
            // because "no" is in no list.
            string[] words = normalized.Split(new char[] { ' ', '.', ',', '!', '?', ';', ':', '\t', '\r', '\n' },
                                              StringSplitOptions.RemoveEmptyEntries);

            // "no" jako samostatné slovo = anglická negativní odpověď
            if (words.Length == 1 && words[0] == "no")
                return EnumReceivedSmsResult.Negative;

            // --- Klíčová slova (bez diakritiky) ---
            // 'no' bylo odstraněno kvůli ovlivňování jmen pacientů
            string[] aNEGATIVE = new string[] { "ne", "nemohu", "nemozu", "neprijdu", "nepridem",
                "nejdu", "nejdem", "nejdeme", "nebudu", "zrusit", "zrusim", "odmitam", "odmietam",
                "storno", "nechci", "nechcem", "nestihnu", "nestiham", "nejde",
                "nesouhlasim", "nesuhlasim", "nepotvrzuji", "nepotvrzujem", "nepotvrdzujem",
                "nevim", "neviem", "nein", "ni", "ні", "nie" };

            // Short entries such as "ok", "jo", "ja", "da", "du" and "tak" match only exactly, by
            // the four-character rule in WordMatchesKeyword.
            string[] aPOSITIVE = new string[] { "ano", "ok", "souhlasim", "suhlasim",
                "prijdu", "pridem", "budu", "potvrzuji", "potvrzujem", "potvrdzujem",
                "jdu", "du", "dobre", "jasne", "samozrejme", "samozrejmost",
                "jo", "yes", "ja", "da", "да", "tak" };

            // Speciální negativní výrazy, vyhodnocují se až po pozitivních
            string[] aSpecNEGATIVE = new string[] { "omlouvam", "omluvim", "ospravedlnujem" };

            // --- Evaluace (negativní má přednost) ---
            foreach (string word in words)
            {
                // Every word is tried against every negative keyword before any positive one, so
                // "ano ne" is Negative although "ano" comes first.
                foreach (string s in aNEGATIVE)
                {
                    if (WordMatchesKeyword(word, s))
                        return EnumReceivedSmsResult.Negative;
                }
            }

            // Reached only when no negative matched; "Ano, prijdu" splits into "ano" and "prijdu",
            // matches "ano" and returns Positive. "Dobry den" skips "dobry" and matches nothing.
            foreach (string word in words)
            {
                foreach (string s in aPOSITIVE)
                {
                    // pozdrav "dobry" (den) je jen 1 překlep od "dobre", souhlasem není
                    if (word != "dobry" && WordMatchesKeyword(word, s))
                        return EnumReceivedSmsResult.Positive;
                }
            }

            // Speciální negativní výrazy
            foreach (string word in words)
            {
                // Checked after positives, so "omlouvam se" is Negative while "omlouvam, prijdu"
                // already returned Positive above.
                foreach (string phrase in aSpecNEGATIVE)
                {
                    if (WordMatchesKeyword(word, phrase))
                        return EnumReceivedSmsResult.Negative;
                }
            }

            // Text with words but no keyword within the allowed edit distance ends here.
            return EnumReceivedSmsResult.Unrecognized;
        }
    }
}
