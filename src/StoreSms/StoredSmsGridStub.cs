/*
 * Turns one archive row, given as parallel arrays of column names and values, into a read-only
 * IGridStoreSms record for a grid. The constructor compares each column name case-insensitively
 * with the SytaNorSQL.EnumArchiv names, so column order does not matter and unrecognised columns
 * are ignored. ColnamesForConstructor lists every name the constructor recognises. Most parse
 * failures leave a default value instead of throwing. The character and portion counts are
 * recomputed from the stored text on each read through the CommonSms static helpers.
 */
namespace SytaNor.Sms.StoreSms
{
    using SytaNor.Sms.ReceiveSms;
    using SytaNor.Sms.Tools;
    using System;
    using System.Text;

    public class StoredSmsGridStub : CommonSms, IGridStoreSms
    {
        #region Поля
        private DateTime dateTime;
        private string forenamePac;
        private string surnamePac;
        private string mobileTerm;
        private string text;
        private Guid smsId;
        private int statusSms;
        private DateTime dateTimeStatus;
        private string nameUser;
        private string serverUserName;
        private bool deleted;
        private DateTime dateTimeServer;
        private DateTime sendPlan;
        private string smsIdExternal;
        private SmsProvider idProvider;
        private bool diacriticsSupported;
        private Guid replySmsId;
        /// <summary>
        /// Stays Unknown unless the replysmsresult column holds an integer that is a defined
        /// member.
        /// </summary>
        private ReceivedSms.EnumReceivedSmsResult replySmsResult = ReceivedSms.EnumReceivedSmsResult.Unknown;
        private int idUser;

        #endregion
        /// <summary>
        /// values[i] belongs to colNames[i], so both arrays must line up. If a column appears
        /// twice, the later value overwrites the earlier one. A date that is missing or cannot be
        /// parsed ends up as DateTime.MinValue, because TryParse writes MinValue when it fails.
        /// </summary>
        public StoredSmsGridStub(String[] colNames, object[] values, bool diacriticsSupported)
        {
            this.dateTime = DateTime.MinValue;
            this.dateTimeStatus = DateTime.MinValue;
            this.dateTimeServer = DateTime.MinValue;
            for (int i = 0; i < colNames.Length; i++)
            {
                String colName = colNames[i];
                // A malformed smsid makes new Guid throw a FormatException out of the constructor.
                // The other columns fall back to defaults instead.
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.smsid.ToString().ToUpper())
                    this.smsId = new Guid(values[i].ToString().Trim());
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.datetime.ToString().ToUpper())
                    DateTime.TryParse(values[i].ToString().Trim(), out this.dateTime);
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.forenamepac.ToString().ToUpper())
                    this.forenamePac = values[i].ToString().Trim();
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.surnamepac.ToString().ToUpper())
                    this.surnamePac = values[i].ToString().Trim();
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.mobileterm.ToString().ToUpper())
                    this.mobileTerm = values[i].ToString().Trim();
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.text.ToString().ToUpper())
                    this.text = values[i].ToString().Trim();
                // A status that cannot be parsed becomes 0, because int.TryParse writes 0 when it
                // fails.
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.statussms.ToString().ToUpper())
                    int.TryParse(values[i].ToString().Trim(), out this.statusSms);
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.datetimestatus.ToString().ToUpper())
                    DateTime.TryParse(values[i].ToString().Trim(), out this.dateTimeStatus);
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.nameuser.ToString().ToUpper())
                    this.nameUser = values[i].ToString().Trim();
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.serverusername.ToString().ToUpper())
                    this.serverUserName = values[i].ToString().Trim();
                // True only for the text "true" in any letter case. A value such as "1" gives
                // false.
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.deleted.ToString().ToUpper())
                    this.deleted = values[i].ToString().ToLower().Trim() == "true";
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.datetimeserver.ToString().ToUpper())
                    DateTime.TryParse(values[i].ToString().Trim(), out this.dateTimeServer);
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.sendplan.ToString().ToUpper())
                    DateTime.TryParse(values[i].ToString().Trim(), out this.sendPlan);
                // A null value becomes an empty string, so SmsIdExternal is never null once this
                // column is present.
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.smsidexternal.ToString().ToUpper())
                    this.smsIdExternal = values[i] == null ? "" : values[i].ToString().Trim();
                // Accepts an enum member name in any letter case, or a number, through
                // Enum.TryParse. An empty value, a value that does not parse, or an exception each
                // log a trace line and fall back to the same default provider.
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.idprovider.ToString().ToUpper())
                {
                    try
                    {
                        string provider = values[i]?.ToString().Trim();
                        if (!string.IsNullOrEmpty(provider))
                        {
                            if (Enum.TryParse(provider, true, out SmsProvider parsedProvider))
                            {
                                this.IdProvider = parsedProvider;
                            }
                            else
                            {
                                System.Diagnostics.Trace.WriteLine(String.Format("Selhalo parsování SmsProvider z {0}", provider));
                                this.IdProvider = SmsProvider.KONZULTA;
                            }
                        }
                        else
                        {
                            System.Diagnostics.Trace.WriteLine(String.Format("Selhalo parsování SmsProvider - není uvedeno idprovider"));
                            this.IdProvider = SmsProvider.KONZULTA;
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine(ex.ToString());
                        this.IdProvider = SmsProvider.KONZULTA;
                    }
                }
                // Set only when the value parses as a Guid. Otherwise ReplySmsId remains
                // Guid.Empty.
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.replysmsid.ToString().ToUpper() && values[i] != null && Guid.TryParse(values[i].ToString().Trim(), out Guid resultId))
                {
                    this.replySmsId = resultId;
                }
                // For example, "2" is accepted only if 2 is a defined EnumReceivedSmsResult value,
                // while "99" leaves the default Unknown.
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.replysmsresult.ToString().ToUpper() && values[i] != null && int.TryParse(values[i].ToString().Trim(), out int resultInt) && Enum.IsDefined(typeof(ReceivedSms.EnumReceivedSmsResult), resultInt))
                {
                    this.replySmsResult = (ReceivedSms.EnumReceivedSmsResult)resultInt;
                }
                // A value that cannot be parsed leaves idUser at 0.
                if (colName.ToUpper() == SytaNorSQL.EnumArchiv.iduser.ToString().ToUpper() && values[i] != null)
                {
                    int.TryParse(values[i].ToString().Trim(), out this.idUser);
                }
                this.diacriticsSupported = diacriticsSupported;
            }
        }

        /// <summary>
        /// Returns a new array on each call. The constructor matches names case-insensitively, so
        /// the order of this list does not affect it.
        /// </summary>
        public static String[] ColnamesForConstructor()
        {
            String[] s = {
                         SytaNorSQL.EnumArchiv.smsid.ToString(),
                         SytaNorSQL.EnumArchiv.datetime.ToString(),
                         SytaNorSQL.EnumArchiv.forenamepac.ToString(),
                         SytaNorSQL.EnumArchiv.surnamepac.ToString(),
                         SytaNorSQL.EnumArchiv.mobileterm.ToString(),
                         SytaNorSQL.EnumArchiv.text.ToString(),
                         SytaNorSQL.EnumArchiv.statussms.ToString(),
                         SytaNorSQL.EnumArchiv.datetimestatus.ToString(),
                         SytaNorSQL.EnumArchiv.nameuser.ToString(),
                         SytaNorSQL.EnumArchiv.serverusername.ToString(),
                         SytaNorSQL.EnumArchiv.deleted.ToString(),
                         SytaNorSQL.EnumArchiv.datetimeserver.ToString(),
                         SytaNorSQL.EnumArchiv.sendplan.ToString(),
                         SytaNorSQL.EnumArchiv.smsidexternal.ToString(),
                         SytaNorSQL.EnumArchiv.idprovider.ToString(),
                         SytaNorSQL.EnumArchiv.replysmsid.ToString(),
                         SytaNorSQL.EnumArchiv.replysmsresult.ToString(),
                         SytaNorSQL.EnumArchiv.iduser.ToString()
                    };
            return s;
        }

        #region Properties реализации IGridStoreSms

        public Guid SmsId { get { return this.smsId; } }
        public DateTime DateTime { get { return this.dateTime; } }
        /// <summary>
        /// Joins surname, a space and forename. Surname "A" with forename "B" gives "A B". Only a
        /// surname "A" gives "A " with a trailing space, and two empty parts give "".
        /// </summary>
        public String NameTerm
        {
            get
            {
                StringBuilder nameTerm = new StringBuilder();
                nameTerm.Append(this.surnamePac);
                if (this.surnamePac.Length > 0 || this.forenamePac.Length > 0)
                    nameTerm.Append(' ');
                nameTerm.Append(this.forenamePac);
                return nameTerm.ToString();
            }
        }
        public String MobileTerm { get { return this.mobileTerm; } }
        public String Text { get { return this.text; } }
        /// <summary>
        /// Recomputed on each read from the trimmed text, using the diacritics flag passed to the
        /// constructor.
        /// </summary>
        public override String CountSmsChars { get { return CommonSms.CountSmsCharsStatic(this.text.Trim(), this.diacriticsSupported); } }
        public override int CountSmsPortions { get { return CommonSms.CountSmsPortionsStatic(this.text.Trim(), this.diacriticsSupported); } }
        /// <summary>
        /// StatusSms and DateTimeStatus are the only data properties with public setters, so a
        /// later status update can be written onto an existing row.
        /// </summary>
        public int StatusSms { get { return this.statusSms; } set { this.statusSms = value; } }
        public DateTime DateTimeStatus { get { return this.dateTimeStatus; } set { this.dateTimeStatus = value; } }
        public String NameUser { get { return this.nameUser; } }
        public String ServerUserName { get { return this.serverUserName; } }
        public Boolean Deleted { get { return this.deleted; } }
        public DateTime DateTimeServer { get { return this.dateTimeServer; } }
        public DateTime SendPlan { get { return this.sendPlan; } }
        /// <summary>
        /// The constructor also assigns the provider through this setter.
        /// </summary>
        public SmsProvider IdProvider
        {
            get
            {
                return this.idProvider;
            }
            set
            {
                try
                {
                    this.idProvider = value;
                }
                catch
                {
                }
            }
        }
        public String SmsIdExternal { get { return this.smsIdExternal; } }

        public Guid ReplySmsId { get { return this.replySmsId; } }
        public ReceivedSms.EnumReceivedSmsResult ReplySmsResult { get { return this.replySmsResult; } }

        public int IdUser { get { return this.idUser; } }

        #endregion
    }
}
