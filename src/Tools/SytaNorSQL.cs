/*
 * Wraps one MSQL client attached to one database file on a server, with the client loaded at run
 * time from the msqlcnet assembly. Open creates the client, attaches it and checks the manifest
 * table's schemaVersion against the compiled version. The record and read methods then pass the
 * stored file name with every call, and they do nothing while no client is held. ReadTable pages
 * through a table with NextVFirst and NextV, Select runs one query, and SelectLimit pages a query
 * by appending LIMIT clauses. Close detaches the client and clears the file name and server
 * address.
 */
using MSQL;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SytaNor.Sms.Tools {
    /// <summary>
    /// Pomocná třída, která umožnujě volat msql přímo z kódu s intellisense.
    /// </summary>
    
    public class SytaNorSQL {
        /// <summary>
        /// Verze databáze, která je zkompilovaná v této třídě. 
        /// </summary>
        private const int DBVERSION = 15;


        /// <summary>
        /// Rows fetched per batch by ReadTable and per page by SelectLimit.
        /// </summary>
        int bulkSize = 512;
        string dbFileName = "";
        string dbServerAddress = "";
        internal string DbFilename {
            get {
                return dbFileName;
            }
        }

        /// <summary>
        /// True only means a client object is held. A failed version check during Open sets the
        /// client back to null, so this then reports false.
        /// </summary>
        internal bool DbIsConnected {
            get {
                if (db != null) {
                    return true;
                }
                return false;
            }
        }

        internal string DbServerAddress {
            get {
                return dbServerAddress;
            }
        }

        private MSQL.ISqlClient db;
        /// <summary>
        /// The client type is created by name from the assembly. loginInfo goes to a one-argument
        /// constructor; when the library has no such constructor, the parameterless one is used and
        /// loginInfo is dropped.
        /// </summary>
        static MSQL.ISqlClient createDb(cgm.lib.cgmserver.ICgmserverInvokerCore loginInfo) {
            Assembly testAssembly = Assembly.Load("msqlcnet, PublicKeyToken=78e00a37dbb6a03f");
            if (testAssembly == null) {
                throw new InvalidOperationException(Localizer.Exception("NOT_LOAD_LIB.Replace", "msqlcnet"));
            }
            try {
                return (MSQL.ISqlClient)testAssembly.CreateInstance("MSQL.SqlClientSharp", false, BindingFlags.Public | BindingFlags.Instance, null, new object[] { loginInfo }, System.Globalization.CultureInfo.CurrentCulture, null);
            } catch(MissingMethodException e) {

                System.Diagnostics.Trace.WriteLine(string.Format("stará knihovna msql, použiji starý konstruktor", e.Message));

                return (MSQL.ISqlClient)testAssembly.CreateInstance("MSQL.SqlClientSharp", false, BindingFlags.Public | BindingFlags.Instance, null, new object[] { }, System.Globalization.CultureInfo.CurrentCulture, null);
            }
        }

        internal void Close() {
            TraceHelper.WriteLine(this, "+", "Close");
            // Detach runs only when a client is held, but the names are cleared either way, so
            // Close can be called when nothing is open.
            if (db != null) {
                db.Detach(dbFileName);
                db = null;
            }
            dbFileName = "";
            dbServerAddress = "";
            TraceHelper.WriteLine(this, "-", "Close");
        }

        internal void DeleteRecord(string table, string[] colNames, object[] values) {
            TraceHelper.WriteLine(this, "+", "DeleteRecord");

            if (db != null) {
                db.Delete(dbFileName, table, colNames, values);
            }

            TraceHelper.WriteLine(this, "-", "DeleteRecord");

        }

        /// <summary>
        /// values is passed by ref, so the client may hand back a different array; with no client,
        /// values is left as given.
        /// </summary>
        internal void GetRecord(string table, string[] colNames, ref object[] values) {
            if (db != null) {
                db.Get(dbFileName, table, colNames, ref values);
            }
        }

        internal void Open(string dbServerAddress, string dbFileName, cgm.lib.cgmserver.ICgmserverInvokerCore loginInfo) {
            TraceHelper.WriteLine(this, "+", "Open", string.Format("{0}|{1}", dbServerAddress, dbFileName));
            // The new client is kept in a local and stored only after Attach returns, so a failing
            // Attach leaves any previous client and names in place.
            MSQL.ISqlClient db = createDb(loginInfo);
            db.Attach(dbFileName, dbServerAddress);
            this.db = db;
            this.dbFileName = dbFileName;
            this.dbServerAddress = dbServerAddress;
            // If the version check throws, the client has already been stored and is then dropped,
            // while dbFileName and dbServerAddress keep the new values; the exception reaches the
            // caller of Open.
            CheckDatabaseVersion();

            TraceHelper.WriteLine(this, "-", "Open");

        }

        internal IEnumerable<object[]> ReadTable(string table, string[] colNames, object[] values) {
            // Because this is an iterator, nothing here runs, the null check included, until the
            // caller starts enumerating.
            if (db != null) {
                object[,] bulk = (object[,])db.NextVFirst(dbFileName, table, colNames, values, bulkSize);
                if (bulk.GetLength(0) > 0) {
                    while (true) {
                        for (int ri = 0; ri < bulk.GetLength(0); ri++) {
                            object[] result = new object[bulk.GetLength(1)];
                            for (int c = 0; c < result.Length; c++) {
                                result[c] = bulk[ri, c];
                                // Once the last column has been copied, the tail of values holds
                                // the current row, and values is what NextV receives, so NextV
                                // gets the last row yielded. values must be at least as long as a
                                // row, or CopyTo throws.
                                result.CopyTo(values, values.Length - result.Length);
                            }
                            yield return result;
                        }
                        bulk = (object[,])db.NextV(dbFileName, table, colNames, values, bulkSize);
                        // An empty batch ends the loop; an empty first batch yields nothing at
                        // all.
                        if (bulk.GetLength(0) == 0) { yield break; }
                    }                    
                }
            }
        }

        internal IEnumerable<object[]> Select(string table, string select, string[] sqlParams, object[] paramValues) {
            if (db != null) {
                // The whole result comes back from a single Query call, with no paging.
                object[,] bulk = (object[,])db.Query(dbFileName, select, sqlParams, paramValues);
                if (bulk.GetLength(0) > 0) {
                    for (int ri = 0; ri < bulk.GetLength(0); ri++) {
                        object[] result = new object[bulk.GetLength(1)];
                        for (int c = 0; c < result.Length; c++) {
                            result[c] = bulk[ri, c];
                        }
                        yield return result;
                    }
                }
            }
        }

        /// <summary>
        /// Pages with SQL LIMIT. The first query is "limit 512", so it covers rows 0 to 511. After
        /// that offset goes 512, 1024, and so on, which gives "limit 512,512" as the second page.
        /// </summary>
        internal IEnumerable<object[]> SelectLimit(string table, string select, string[] sqlParams, object[] paramValues) {
            if (db != null) {
                string limit = "";
                int offset = 0;
                limit = select + " limit " + bulkSize.ToString();
                object[,] bulk = (object[,])db.Query(dbFileName, limit, sqlParams, paramValues);
                if (bulk.GetLength(0) > 0) {
                    while (true) {
                        for (int ri = 0; ri < bulk.GetLength(0); ri++) {
                            object[] result = new object[bulk.GetLength(1)];
                            for (int c = 0; c < result.Length; c++) {
                                result[c] = bulk[ri, c];

                            }
                            yield return result;
                        }
                        // Paging stops at the first empty page, so a result of exactly 1024 rows
                        // takes three queries: limit 512, limit 512,512, and an empty limit
                        // 1024,512.
                        offset = offset + bulkSize;
                        limit = select + " limit " + offset.ToString()+ "," + bulkSize.ToString();
                        bulk = (object[,])db.Query(dbFileName, limit, sqlParams, paramValues);
                        if (bulk.GetLength(0) == 0) { yield break; }
                    }
                }
            }
        }

        internal void SetRecord(string table, string[] colNames, object[] values) {
            if (db != null) {
                db.Set(dbFileName, table, colNames, values);
            }
        }


        private void CheckDatabaseVersion() {
            TraceHelper.WriteLine(this, "+", "CheckDatabaseVersion");
            try {
                if (db == null) {
                    throw new System.NullReferenceException(Localizer.Exception("NOT_LOAD_DB", "CheckDatabaseVersion"));
                }

                // Column names come from the enum member names, so renaming a member of
                // EnumManifest or EnumTable changes the name sent to the database.
                string[] colNames = new string[] { EnumManifest.property.ToString(), EnumManifest.value.ToString() };

                bool trovato = false;
                foreach (object[] o in this.ReadTable(EnumTable.manifest.ToString(), colNames, new object[2])) {

                    // The property name is matched without regard to case, and every matching row
                    // is checked.
                    if (o[0].ToString().ToUpper() == "schemaVersion".ToUpper()) {
                        trovato = true;

                        int dbversion;
                        // A value that does not parse as an integer counts as version 0. For
                        // example, a stored "12" is below 15 and shows the warning box, while "15"
                        // or "16" passes silently. An old schema only warns; it does not stop
                        // Open.
                        if (!int.TryParse(o[1].ToString().ToUpper().Trim(), out dbversion)) {
                            dbversion = 0;
                        }

                        int expectedVersion = DBVERSION;
                        if (dbversion < expectedVersion) {
                            SytaNor.Sms.InformationmessageBox.InformationMessageBox.ShowModal(null, Localizer.Exception("DB_ISNT_UPTODATE", this.dbFileName, dbversion, expectedVersion), "sytaNor");
                        }
                    }
                }

                // A manifest with no schemaVersion row is an error, unlike a schema that is merely
                // outdated.
                if (!trovato) {
                    throw new InvalidOperationException(Localizer.Exception("ERROR_SCHEME_MANIFEST", this.dbFileName, "schemaVersion."));
                }


            } catch (Exception e) {
                // Dropping the client here makes every later record or read call a no-op until
                // Open succeeds again.
                this.db = null;
                TraceHelper.WriteLine(this, "-", "CheckDatabaseVersion", e.ToString());
                throw e;
            }

            TraceHelper.WriteLine(this, "-", "CheckDatabaseVersion");
        }

        public enum EnumArchiv {
            smsid,
            idproduct,
            idambulance,
            iddatabase,
            iduser,
            nameuser,
            idpac,
            insurancepac,
            forenamepac,
            surnamepac,
            datetime,
            mobileterm,
            text,
            serverusername,
            datetimeserver,
            statussms,
            datetimestatus,
            deleted,
            validfrom,
            validto,
            sendplan,
            smsidexternal,
            idprovider,
            inautonommode,
            smscontext,
            replysmsid,
            replysmsresult
        }

        internal enum EnumConfigSms {
            recordId,
            fromEbooking,
            maxAutonomSms
        }

        public enum EnumDosle {
            smsid,
            mobileoriginate,
            text,
            smsidkonzulta,
            receivetimekonzulta,
            mobileterminate,
            idproduct,
            iddatabase,
            idambulance,
            serverusername,
            receivetimecgm,
            idpac,
            insurancepac,
            forenamepac,
            surnamepac,
            viewed,
            idprovider,
            deleted
        }

        public enum EnumFronta {
            smsid,
            idproduct,
            iddatabase,
            idambulance,
            iduser,
            nameuser,
            idpac,
            insurancepac,
            forenamepac,
            surnamepac,
            datetime,
            mobileterm,
            text,
            serverusername,
            validfrom,
            validto,
            autonommodedt,
            smscontext
        }

        internal enum EnumManifest {
            property,
            value
        }

        internal enum EnumPhrase {
            phraseid,
            idproduct,
            idambulance,
            iddatabase,
            name,
            text
        }

        /// <summary>
        /// Member names are the table names passed to the database; CheckDatabaseVersion reads
        /// manifest by this name.
        /// </summary>
        public enum EnumTable {
            manifest,
            fronta,
            archiv,
            dosle,
            phrases,
            configsms
        }

    }
}
