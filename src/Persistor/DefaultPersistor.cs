/*
 * Implements IPersistor by building parameterized SQL text and passing it to the wrapped
 * SytaNorSQL object. Most reads go through selectByKeys, which limits rows to one product,
 * database GUID and ambulance, and optionally one server user. appendFilters then adds the
 * caller's IFilter conditions. Parameter names and values are collected in two parallel queues and
 * handed over as arrays, so every enqueue of a name must be matched by an enqueue of its value in
 * the same order. Counts go through count. Writes either call SetRecord or DeleteRecord directly
 * or are delegated to MessageSms and ReceivedSms.
 */
namespace SytaNor.Sms.Persistor
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Configuration;
    using PhraseDictionary;
    using ReceiveSms;
    using SendSms;
    using StoreSms;
    using Tools;

    /// <summary>
    /// Persistor nad databází sytanor.db3 (SytaNorSQL); čte a zapisuje tabulky fronta, archiv,
    /// dosle, phrases a configsms.
    /// </summary>
    internal class DefaultPersistor : IPersistor
    {
        /// <summary>
        /// Shared by every method and may be null; only IsInitialized tests it, and every other
        /// method dereferences it directly.
        /// </summary>
        private readonly SytaNorSQL sql;

        /// <summary>
        /// Stores the instance as given; passing null makes IsInitialized return false.
        /// </summary>
        internal DefaultPersistor(SytaNorSQL sql)
        {
            this.sql = sql;
        }

        #region pomocné metody
        /// <summary>
        /// "select c1,c2 from table where idproduct=@idproduct AND iddatabase=@iddatabase AND
        /// idambulance=@idambulance", s podmínkou na serverusername, je-li zadán.
        /// </summary>
        private static StringBuilder selectByKeys(string columns, SytaNorSQL.EnumTable table, Queue<string> parNames, Queue<object> parValues, String idProduct, Guid guid_databaza, String idAmbulance, String serverUserName)
        {
            // Every caller must pass two empty queues. The names and values added here become the
            // first entries, ahead of any filter parameters.
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendFormat("select {0} from {1} where ", columns, table);
            // The key column names come from EnumArchiv even when the table is fronta, dosle or
            // phrases. The query therefore relies on those tables having columns with the same
            // names. An enum member formats as its name, so this yields "idproduct=@idproduct AND
            // ...".
            sbSQL.AppendFormat("{0}=@{0} AND {1}=@{1} AND {2}=@{2}", SytaNorSQL.EnumArchiv.idproduct, SytaNorSQL.EnumArchiv.iddatabase, SytaNorSQL.EnumArchiv.idambulance);
            // A parameter name carries its type after a colon, for example "@idproduct:String".
            // The value enqueued right after it belongs to it by position.
            parNames.Enqueue(String.Format("@{0}:String", SytaNorSQL.EnumArchiv.idproduct));
            parValues.Enqueue(idProduct);
            parNames.Enqueue(String.Format("@{0}:Guid", SytaNorSQL.EnumArchiv.iddatabase));
            parValues.Enqueue(guid_databaza);
            parNames.Enqueue(String.Format("@{0}:String", SytaNorSQL.EnumArchiv.idambulance));
            parValues.Enqueue(idAmbulance);
            // A null server user leaves out the condition, so rows of all accounts match. An empty
            // string still adds the condition and matches only empty values.
            if (serverUserName != null)
            {
                sbSQL.AppendFormat(" AND {0}=@{0}", SytaNorSQL.EnumArchiv.serverusername);
                parNames.Enqueue(String.Format("@{0}:String", SytaNorSQL.EnumArchiv.serverusername));
                parValues.Enqueue(serverUserName);
            }
            // Returned without a trailing clause so that callers can append further " AND ..."
            // conditions.
            return sbSQL;
        }

        /// <summary>
        /// Připojí podmínky filtrů (AND ...) a jejich parametry.
        /// </summary>
        private static void appendFilters(StringBuilder sbSQL, IFilter[] filters, Queue<string> parNames, Queue<object> parValues)
        {
            // The filter fragment is appended after the key conditions. Its parameters are
            // enqueued after the key parameters, which keeps the order of names in the SQL text
            // consistent with the queues.
            FilterHelper filterHelper = new FilterHelper(filters);
            sbSQL.Append(filterHelper.GetWhereClause(false));
            filterHelper.FillParameters(parNames, parValues);
        }

        /// <summary>
        /// Reads the first column of the first row, which is the count(*) result, and returns at
        /// once. An empty result gives 0. Convert.ToInt32 accepts whatever numeric type the driver
        /// returns and throws OverflowException above Int32.MaxValue.
        /// </summary>
        private int count(StringBuilder sbSQL, Queue<string> parNames, Queue<object> parValues, SytaNorSQL.EnumTable table)
        {
            foreach (object[] row in this.sql.Select(table.ToString(), sbSQL.ToString(), parNames.ToArray(), parValues.ToArray()))
            {
                return Convert.ToInt32(row[0]);
            }
            return 0;
        }

        /// <summary>
        /// Counts rows by SMS id alone, with no product, database or ambulance keys. The existence
        /// checks at the end of the class use it.
        /// </summary>
        private int countBySmsId(SytaNorSQL.EnumTable table, Guid smsID)
        {
            Queue<string> parNames = new Queue<string>();
            Queue<object> parValues = new Queue<object>();
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendFormat("select count(*) from {0} where {1}=@{1}", table, SytaNorSQL.EnumArchiv.smsid);
            parNames.Enqueue(String.Format("@{0}:Guid", SytaNorSQL.EnumArchiv.smsid));
            parValues.Enqueue(smsID);
            return this.count(sbSQL, parNames, parValues, table);
        }
        #endregion

        public bool IsInitialized()
        {
            return this.sql != null;
        }

        /// <summary>
        /// Throws NullReferenceException when the persistor was built with null, so call
        /// IsInitialized first.
        /// </summary>
        public bool DbIsConnected()
        {
            return this.sql.DbIsConnected;
        }

        /// <summary>
        /// Counts queue rows of the given keys and user whose validto is earlier than validTo.
        /// </summary>
        public int GetExpiratedCount(String serverUserName, String idProduct, Guid guid_databaza, String idAmbulance, DateTime validTo)
        {
            Queue<string> parNames = new Queue<string>();
            Queue<object> parValues = new Queue<object>();
            StringBuilder sbSQL = selectByKeys("count(*)", SytaNorSQL.EnumTable.fronta, parNames, parValues, idProduct, guid_databaza, idAmbulance, serverUserName);
            sbSQL.AppendFormat(" AND {0}<@{0}", SytaNorSQL.EnumFronta.validto);
            // The bound is passed as a String parameter, so the comparison is textual. The "s"
            // pattern (yyyy-MM-ddTHH:mm:ss) sorts as text in the same order as in time, provided
            // the stored values use the same pattern.
            parNames.Enqueue(String.Format("@{0}:String", SytaNorSQL.EnumFronta.validto));
            parValues.Enqueue(validTo.ToString("s"));
            return this.count(sbSQL, parNames, parValues, SytaNorSQL.EnumTable.fronta);
        }

        /// <summary>
        /// The same colNames array builds the select list and is passed to each MessageSms, so each
        /// row value lines up with its column name by position. The footer text and the diacritics
        /// flag are passed unchanged to every message.
        /// </summary>
        public List<MessageSms> LoadDataFromFronta(String serverUserName, String idProduct, Guid guid_databaza, String idAmbulance, IFilter[] filters, string smsFooterText, bool DiacriticsSupported)
        {
            // Trace pairs "+" on entry with "-" and the row count on exit. An exception skips the
            // exit line.
            TraceHelper.WriteLine(this, "+", "LoadDataFromFronta");
            List<MessageSms> result = new List<MessageSms>();
            string[] colNames = MessageSms.ColnamesForConstructor();
            Queue<string> parNames = new Queue<string>();
            Queue<object> parValues = new Queue<object>();
            StringBuilder sbSQL = selectByKeys(String.Join(",", colNames), SytaNorSQL.EnumTable.fronta, parNames, parValues, idProduct, guid_databaza, idAmbulance, serverUserName);
            appendFilters(sbSQL, filters, parNames, parValues);
            foreach (object[] row in this.sql.SelectLimit(SytaNorSQL.EnumTable.fronta.ToString(), sbSQL.ToString(), parNames.ToArray(), parValues.ToArray()))
            {
                result.Add(new MessageSms(colNames, row, smsFooterText, DiacriticsSupported));
            }
            TraceHelper.WriteLine(this, "-", "LoadDataFromFronta", result.Count.ToString());
            return result;
        }

        public void SaveToFronta(MessageSms message, String serverUserName, String idProduct, Guid guid_databaza, String idAmbulance)
        {
            message.SaveToDbFronta(this.sql, serverUserName, idProduct, guid_databaza, idAmbulance);
        }

        /// <summary>
        /// Unlike the queue load, this passes null as the server user, so archived SMS of every
        /// account under the keys are returned.
        /// </summary>
        public List<StoredSmsGridStub> LoadDataFromArchiv(String idProduct, Guid guid_databaza, String idAmbulance, IFilter[] filters, bool diacriticsSupported)
        {
            TraceHelper.WriteLine(this, "+", "LoadDataFromArchiv");
            List<StoredSmsGridStub> result = new List<StoredSmsGridStub>();
            string[] colNames = StoredSmsGridStub.ColnamesForConstructor();
            Queue<string> parNames = new Queue<string>();
            Queue<object> parValues = new Queue<object>();
            StringBuilder sbSQL = selectByKeys(String.Join(",", colNames), SytaNorSQL.EnumTable.archiv, parNames, parValues, idProduct, guid_databaza, idAmbulance, null);
            appendFilters(sbSQL, filters, parNames, parValues);
            foreach (object[] row in this.sql.SelectLimit(SytaNorSQL.EnumTable.archiv.ToString(), sbSQL.ToString(), parNames.ToArray(), parValues.ToArray()))
            {
                result.Add(new StoredSmsGridStub(colNames, row, diacriticsSupported));
            }
            TraceHelper.WriteLine(this, "-", "LoadDataFromArchiv", result.Count.ToString());
            return result;
        }

        /// <summary>
        /// Bez klíčů produktu; null, pokud SMS v archivu není.
        /// </summary>
        public StoredSms LoadDataFromArchiv(Guid smsID)
        {
            // Looks rows up by SMS id only and reuses the grid stub's column list. Only the first
            // matching row is turned into a StoredSms, with diacritics support always false.
            string[] colNames = StoredSmsGridStub.ColnamesForConstructor();
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendFormat("select {0} from {1} where {2}=@{2}", String.Join(",", colNames), SytaNorSQL.EnumTable.archiv, SytaNorSQL.EnumArchiv.smsid);
            foreach (object[] row in this.sql.Select(SytaNorSQL.EnumTable.archiv.ToString(), sbSQL.ToString(), new string[] { String.Format("@{0}:Guid", SytaNorSQL.EnumArchiv.smsid) }, new object[] { smsID }))
            {
                return new StoredSms(colNames, row, false);
            }
            return null;
        }

        public void SaveToArchiv(Boolean deleted, MessageSms message, String serverUserName, String idProduct, Guid guid_databaza, String idAmbulance)
        {
            message.SaveToDbArchiv(deleted, this.sql, serverUserName, idProduct, guid_databaza, idAmbulance);
        }

        /// <summary>
        /// The name and value arrays pair up by position, with smsid first. The status time is
        /// stored as text in the same "s" pattern that the validto comparison relies on.
        /// </summary>
        public void SaveDeliveryStatusToArchiv(Guid smsId, Int32 statusSms, DateTime statusDateTime)
        {
            this.sql.SetRecord(SytaNorSQL.EnumTable.archiv.ToString(),
                new string[] { SytaNorSQL.EnumArchiv.smsid.ToString(), SytaNorSQL.EnumArchiv.statussms.ToString(), SytaNorSQL.EnumArchiv.datetimestatus.ToString() },
                new object[] { smsId, statusSms, statusDateTime.ToString("s") });
        }

        /// <summary>
        /// Only the deleted flag is written for the given archive SMS id; the row stays in the
        /// table.
        /// </summary>
        public void SaveDeleteToArchiv(Guid smsID, Boolean deleted)
        {
            this.sql.SetRecord(SytaNorSQL.EnumTable.archiv.ToString(),
                new string[] { SytaNorSQL.EnumArchiv.smsid.ToString(), SytaNorSQL.EnumArchiv.deleted.ToString() },
                new object[] { smsID, deleted });
        }

        /// <summary>
        /// Same as SaveDeleteToArchiv but against the received table, using EnumDosle column names.
        /// </summary>
        public void SaveDeleteToDosle(Guid smsID, Boolean deleted)
        {
            this.sql.SetRecord(SytaNorSQL.EnumTable.dosle.ToString(),
                new string[] { SytaNorSQL.EnumDosle.smsid.ToString(), SytaNorSQL.EnumDosle.deleted.ToString() },
                new object[] { smsID, deleted });
        }

        /// <summary>
        /// Uživatelé SMS v archivu; serverUserName null znamená všechny účty.
        /// </summary>
        public List<String> GetUserListFromArchiv(String serverUserName)
        {
            List<String> result = new List<String>();
            Queue<string> parNames = new Queue<string>();
            Queue<object> parValues = new Queue<object>();
            StringBuilder sbSQL = new StringBuilder();
            // distinct returns each user name once, regardless of how many archived SMS it has.
            sbSQL.AppendFormat("select distinct {0} from {1}", SytaNorSQL.EnumArchiv.nameuser, SytaNorSQL.EnumTable.archiv);
            if (serverUserName != null)
            {
                sbSQL.AppendFormat(" where {0}=@{0}", SytaNorSQL.EnumArchiv.serverusername);
                parNames.Enqueue(String.Format("@{0}:String", SytaNorSQL.EnumArchiv.serverusername));
                parValues.Enqueue(serverUserName);
            }
            foreach (object[] row in this.sql.SelectLimit(SytaNorSQL.EnumTable.archiv.ToString(), sbSQL.ToString(), parNames.ToArray(), parValues.ToArray()))
            {
                // A DBNull value becomes an empty string through ToString.
                result.Add(row[0].ToString());
            }
            return result;
        }

        /// <summary>
        /// Removes the queue row by SMS id alone, whatever product or user it belongs to.
        /// </summary>
        public void DeleteFromFronta(Guid smsID)
        {
            this.sql.DeleteRecord(SytaNorSQL.EnumTable.fronta.ToString(), new string[] { SytaNorSQL.EnumFronta.smsid.ToString() }, new object[] { smsID });
        }

        public List<ReceivedSmsGridStub> LoadDataFromDosle(String idProduct, Guid guid_databaza, String idAmbulance, IFilter[] filters)
        {
            TraceHelper.WriteLine(this, "+", "LoadDataFromDosle");
            List<ReceivedSmsGridStub> result = new List<ReceivedSmsGridStub>();
            // The columns come from ReceivedSms but the rows become ReceivedSmsGridStub. Both must
            // therefore agree on the column order this array defines.
            string[] colNames = ReceivedSms.ColnamesForConstructor();
            Queue<string> parNames = new Queue<string>();
            Queue<object> parValues = new Queue<object>();
            StringBuilder sbSQL = selectByKeys(String.Join(",", colNames), SytaNorSQL.EnumTable.dosle, parNames, parValues, idProduct, guid_databaza, idAmbulance, null);
            appendFilters(sbSQL, filters, parNames, parValues);
            foreach (object[] row in this.sql.SelectLimit(SytaNorSQL.EnumTable.dosle.ToString(), sbSQL.ToString(), parNames.ToArray(), parValues.ToArray()))
            {
                result.Add(new ReceivedSmsGridStub(colNames, row));
            }
            TraceHelper.WriteLine(this, "-", "LoadDataFromDosle", result.Count.ToString());
            return result;
        }

        public ReceivedSms LoadDataFromDosle(Guid smsID)
        {
            return ReceivedSms.LoadfromDb(smsID, this.sql);
        }

        /// <summary>
        /// Doplní pacienta podle poslední SMS odeslané na číslo, uloží SMS a spáruje ji
        /// s odeslanou SMS v archivu.
        /// </summary>
        public void SaveToDosle(ReceivedSms sms)
        {
            TraceHelper.WriteLine(this, "+", "SaveToDosle");
            // The steps run in the order shown: fill from history, then write the row, then match
            // against the archive. Reordering would save the SMS before it is filled or match it
            // before it is stored.
            sms.RefillByHistory(this.sql);
            sms.SaveToDb(this.sql);
            sms.MatchAndEvaluateResponse(this.sql);
            TraceHelper.WriteLine(this, "-", "SaveToDosle");
        }

        public List<Phrase> LoadDataFromPhrases(String idProduct, Guid guid_databaza, String idAmbulance)
        {
            List<Phrase> result = new List<Phrase>();
            Queue<string> parNames = new Queue<string>();
            Queue<object> parValues = new Queue<object>();
            // Selects exactly three columns; the constructor below reads them by index 0 to 2 in
            // this order.
            string columns = String.Format("{0},{1},{2}", SytaNorSQL.EnumPhrase.phraseid, SytaNorSQL.EnumPhrase.name, SytaNorSQL.EnumPhrase.text);
            StringBuilder sbSQL = selectByKeys(columns, SytaNorSQL.EnumTable.phrases, parNames, parValues, idProduct, guid_databaza, idAmbulance, null);
            foreach (object[] row in this.sql.SelectLimit(SytaNorSQL.EnumTable.phrases.ToString(), sbSQL.ToString(), parNames.ToArray(), parValues.ToArray()))
            {
                // The id is parsed from its text form; a value that is not GUID text throws
                // FormatException.
                result.Add(new Phrase(new Guid(row[0].ToString()), row[1].ToString(), row[2].ToString()));
            }
            return result;
        }

        public void SaveToPhrases(Phrase phrase, String idProduct, Guid guid_databaza, String idAmbulance)
        {
            // Six column names and six values pair up by position, so adding or reordering a
            // column means changing both arrays.
            this.sql.SetRecord(SytaNorSQL.EnumTable.phrases.ToString(),
                new string[] { SytaNorSQL.EnumPhrase.phraseid.ToString(), SytaNorSQL.EnumPhrase.idproduct.ToString(), SytaNorSQL.EnumPhrase.idambulance.ToString(),
                               SytaNorSQL.EnumPhrase.iddatabase.ToString(), SytaNorSQL.EnumPhrase.name.ToString(), SytaNorSQL.EnumPhrase.text.ToString() },
                new object[] { phrase.PhraseId, idProduct, idAmbulance, guid_databaza, phrase.NamePhrase, phrase.TextPhrase });
        }

        public void DeleteFromPhrases(Guid phraseID)
        {
            // Deletes by phrase id only, without the product, database or ambulance keys.
            this.sql.DeleteRecord(SytaNorSQL.EnumTable.phrases.ToString(), new string[] { SytaNorSQL.EnumPhrase.phraseid.ToString() }, new object[] { phraseID });
        }

        public void SaveViewedToDosle(Guid smsID)
        {
            ReceivedSms.SaveViewedToDb(this.sql, smsID);
        }

        /// <summary>
        /// Counts with the same keys and filters as the dosle load, so the number matches that list
        /// before any row limit of SelectLimit.
        /// </summary>
        public int CountReceivedSMS(String idProduct, Guid guid_databaza, String idAmbulance, IFilter[] filters)
        {
            Queue<string> parNames = new Queue<string>();
            Queue<object> parValues = new Queue<object>();
            StringBuilder sbSQL = selectByKeys("count(*)", SytaNorSQL.EnumTable.dosle, parNames, parValues, idProduct, guid_databaza, idAmbulance, null);
            appendFilters(sbSQL, filters, parNames, parValues);
            return this.count(sbSQL, parNames, parValues, SytaNorSQL.EnumTable.dosle);
        }

        /// <summary>
        /// Counts queue rows for all server users; unlike GetExpiratedCount it passes null as the
        /// user.
        /// </summary>
        public int CountSMSToSend(String idProduct, Guid guid_databaza, String idAmbulance, IFilter[] filters)
        {
            Queue<string> parNames = new Queue<string>();
            Queue<object> parValues = new Queue<object>();
            StringBuilder sbSQL = selectByKeys("count(*)", SytaNorSQL.EnumTable.fronta, parNames, parValues, idProduct, guid_databaza, idAmbulance, null);
            appendFilters(sbSQL, filters, parNames, parValues);
            return this.count(sbSQL, parNames, parValues, SytaNorSQL.EnumTable.fronta);
        }

        /// <summary>
        /// Tabulka configsms má jediný řádek, recordId = 1.
        /// </summary>
        public void SaveToConfigSms(ConfigurationUser config)
        {
            // The fixed value 1 is the recordId column, so every save targets the same row.
            this.sql.SetRecord(SytaNorSQL.EnumTable.configsms.ToString(),
                new string[] { SytaNorSQL.EnumConfigSms.recordId.ToString(), SytaNorSQL.EnumConfigSms.fromEbooking.ToString(), SytaNorSQL.EnumConfigSms.maxAutonomSms.ToString() },
                new object[] { 1, config.SmsFromEbooking, config.MaxAutonomSms });
        }

        /// <summary>
        /// Bez uloženého řádku zůstanou hodnoty config beze změny.
        /// </summary>
        public void LoadFromConfigSms(ConfigurationUser config)
        {
            // Index 0 holds recordId 1, which GetRecord uses to look up the row. Indexes 1 and 2
            // start as null, and the call fills them through ref.
            object[] values = new object[] { 1, null, null };
            this.sql.GetRecord(SytaNorSQL.EnumTable.configsms.ToString(),
                new string[] { SytaNorSQL.EnumConfigSms.recordId.ToString(), SytaNorSQL.EnumConfigSms.fromEbooking.ToString(), SytaNorSQL.EnumConfigSms.maxAutonomSms.ToString() },
                ref values);
            // Each value is applied only when non-null, so a missing row or column keeps the
            // current setting in config. If the row exists but has no fromEbooking, only
            // MaxAutonomSms changes.
            if (values[1] != null)
            {
                config.SmsFromEbooking = Convert.ToBoolean(values[1]);
            }
            if (values[2] != null)
            {
                config.MaxAutonomSms = Convert.ToInt32(values[2]);
            }
        }

        public bool ExistsInFronta(Guid smsID)
        {
            // True when at least one queue row has this SMS id, across all products and users.
            return this.countBySmsId(SytaNorSQL.EnumTable.fronta, smsID) > 0;
        }

        public bool ExistsInArchiv(Guid smsID)
        {
            // Same check against the archive table.
            return this.countBySmsId(SytaNorSQL.EnumTable.archiv, smsID) > 0;
        }
    }
}
