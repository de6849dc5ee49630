/*
 * Talks to a migration REST service under a base url with HTTP Basic authentication, and reads a
 * credit balance from a CSV file on a file server. Each call first turns the konzultaID into a
 * cgmID with GetCgmIdByKonzultaId and puts it into the request path or the CSV lookup. HTTP and
 * parse failures are shown to the user as error dialogs and turned into default return values;
 * only GetLastKonzultaCreditByCgm throws to its caller. StatusResult and MigrationResult wrap
 * parsed JSON and read each field when asked, with defaults for missing keys. GetMigrationStatus
 * also stores an e-mail that EmailWithMigrationData exposes afterwards.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using cgm.lib;
using System.Diagnostics;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.Tools;

namespace SytaNor.Sms.Migration
{
    internal class Communication
    {
        private string url;
        private string serverUserName;
        private string serverUserPassword;

        /// <summary>
        /// Written only by GetMigrationStatus, when the server answers 406 with a parseable body.
        /// Otherwise it keeps its previous value, which starts as empty.
        /// </summary>
        private string emailWithMigrationData = "";

        internal Communication(string url, string serverUserName, string serverUserPassword)
        {
            this.url = url;
            this.serverUserName = serverUserName;
            this.serverUserPassword = serverUserPassword;
        }

        internal string EmailWithMigrationData
        {
            get
            {
                return emailWithMigrationData;
            }
        }

        /// <summary>
        /// Returns TRUE on 200, FALSE on 404, ALREADYDONE on 406 and NONE in every other case, with
        /// an error dialog or failure report for those. GetResponse throws WebException for error
        /// statuses, so 404 and 406 are handled in the catch below, not in the status check.
        /// </summary>
        internal MigrationStatus GetMigrationStatus(string konzultaID)
        {
            TraceHelper.WriteLine(this, "+", "GetMigrationStatus", String.Format("{0}", konzultaID));

            MigrationStatus migrationStatus = MigrationStatus.NONE;
            try
            {
                string cgmID = GetCgmIdByKonzultaId(konzultaID);

                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url + @"/account-to-migration/" + cgmID + @"/status");

                webRequest.Method = "GET";

                // Basic credentials are "user:password", encoded with the system default code page
                // and then Base64. For example "a:b" becomes "YTpi".
                var data = Encoding.Default.GetBytes(serverUserName + ":" + serverUserPassword);
                var auth = Convert.ToBase64String(data);
                webRequest.Headers.Add("Authorization", "Basic " + auth);

                // A GET with no body, so the declared length is 0.
                byte[] byteArray = new byte[0];

                webRequest.ContentType = @"text/xml; charset=utf-8";
                webRequest.ContentLength = byteArray.Length;

                using (WebResponse webResponse = webRequest.GetResponse() as HttpWebResponse)
                {
                    if (((HttpWebResponse)webResponse).StatusCode == HttpStatusCode.OK)
                    {
                        migrationStatus = MigrationStatus.TRUE;
                    }
                    else
                    {
                        // Reached only for a non-error response whose status is not 200; the
                        // result stays NONE.
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Server 'Portál Example' vrátil neočekávaný stav požadavku."));
                    }
                }

            }
            catch (WebException ex)
            {
                TraceHelper.WriteLine(this, "x", "GetMigrationStatus", ex);
                if (ex.Status == WebExceptionStatus.NameResolutionFailure)
                {
                    FormBase.ShowError(null, Localizer.Exception("WEB_NOT_CONNECTED"));
                }
                else if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    // ProtocolError means the server did answer, so ex.Response holds its
                    // HttpWebResponse and its status code.
                    HttpWebResponse response = (HttpWebResponse)ex.Response;
                    if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        migrationStatus = MigrationStatus.FALSE;
                    }
                    else if (response.StatusCode == HttpStatusCode.NotAcceptable)
                    {
                        migrationStatus = MigrationStatus.ALREADYDONE;
                        // A 406 body is expected to be JSON with an "email" field, which is kept
                        // for EmailWithMigrationData. If parsing fails, an error is shown but the
                        // result stays ALREADYDONE.
                        using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        {
                            var responseString = sr.ReadToEnd();
                            TraceHelper.WriteLine(this, "", "GetMigrationStatus response", responseString);
                            try
                            {
                                StatusResult migrationStatusResult = new StatusResult(JObject.Parse(responseString));
                                this.emailWithMigrationData = migrationStatusResult.Email;
                            }
                            catch
                            {
                                FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Server 'Portál Example' nevrátil odpověď v požadovaném tvaru."));
                            }
                        }
                    }
                    else
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
                    }
                }
                else
                {
                    FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
                }
            }
            catch (Exception ex)
            {
                // Any non-web exception is traced and passed to CgmContainer.FailException; the
                // result stays NONE.
                TraceHelper.WriteLine(this, "x", "GetSmsStatus", ex);
                CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
            }

            TraceHelper.WriteLine(this, "-", "GetSmsStatus");

            return migrationStatus;
        }

        /// <summary>
        /// Sends the same GET as GetMigrationStatus and reads accountLordaVia.newAccount from a 200
        /// JSON body. The default is true, so any failure (network error, error status, malformed
        /// body, or a token that can't be read as bool) returns true after its error dialog.
        /// </summary>
        internal bool DoMigrationNewAccount(string konzultaID, string userId)
        {
            TraceHelper.WriteLine(this, "+", "DoMigrationNewAccount", String.Format("{0}", konzultaID));

            bool newAccount = true;
            try
            {
                string cgmID = GetCgmIdByKonzultaId(konzultaID);

                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(String.Format(@"{0}/account-to-migration/{1}/status", url, cgmID));

                webRequest.Method = "GET";

                var data = Encoding.Default.GetBytes(serverUserName + ":" + serverUserPassword);
                var auth = Convert.ToBase64String(data);
                webRequest.Headers.Add("Authorization", "Basic " + auth);


                webRequest.ContentType = @"application/json";

                using (WebResponse webResponse = webRequest.GetResponse())
                using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                {
                    var responseString = sr.ReadToEnd();
                    TraceHelper.WriteLine(this, "", "DoMigrationNewAccount response", responseString);
                    try
                    {
                        // SelectToken follows the dotted path into the nested object, e.g.
                        // {"accountLordaVia":{"newAccount":false}} yields false.
                        newAccount = JObject.Parse(responseString).SelectToken("accountLordaVia.newAccount").Value<bool>();
                    }
                    catch
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Server 'Portál Example' nevrátil odpověď v požadovaném tvaru."));
                    }
                }

            }
            catch (WebException ex)
            {
                TraceHelper.WriteLine(this, "x", "DoMigrationNewAccount", ex);
                if (ex.Status == WebExceptionStatus.NameResolutionFailure)
                {
                    FormBase.ShowError(null, Localizer.Exception("WEB_NOT_CONNECTED"));
                }
                else if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    // Each known error status gets its own message with the exception text
                    // appended. Only the dialog differs; the return value keeps its default.
                    HttpWebResponse response = (HttpWebResponse)ex.Response;
                    if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Služba neobdržela požadované údaje" + Environment.NewLine + ex.Message));
                    }
                    else if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Vstupní ID nebylo nalezeno v tabulce k migraci" + Environment.NewLine + ex.Message));
                    }
                    else if (response.StatusCode == HttpStatusCode.MethodNotAllowed)
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Chyba ve validaci vstupních dat" + Environment.NewLine + ex.Message));
                    }
                    else if (response.StatusCode == HttpStatusCode.NotAcceptable)
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Tento účet již byl zmigrován" + Environment.NewLine + ex.Message));
                    }
                    else if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Jeden z kroků migrace se nepodařilo dokončit, opakujte později" + Environment.NewLine + ex.Message));
                    }
                    else
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
                    }
                }
                else
                {
                    FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "DoMigrationNewAccount", ex);
                CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
            }

            TraceHelper.WriteLine(this, "-", "DoMigrationNewAccount");

            return newAccount;
        }

        /// <summary>
        /// POSTs the owner and the credit to /account-to-migration/{cgmID} and wraps the JSON
        /// answer. Returns null after an error dialog or failure report if the request, the
        /// response or the parse fails.
        /// </summary>
        internal MigrationResult DoMigration(string konzultaID, int konzultaLastCredit, string userId)
        {
            TraceHelper.WriteLine(this, "+", "DoMigration", String.Format("{0}|{1}|{2}", konzultaID, konzultaLastCredit, userId));

            MigrationResult migrationResult = null;
            try
            {
                string cgmID = GetCgmIdByKonzultaId(konzultaID);

                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url + @"/account-to-migration/" + cgmID);
                
                webRequest.Method = "POST";

                var data = Encoding.Default.GetBytes(serverUserName + ":" + serverUserPassword);
                var auth = Convert.ToBase64String(data);
                webRequest.Headers.Add("Authorization", "Basic " + auth);

                // For userId "u1" and credit 150 the body is {"owner":"u1","konzultaCredit":150}.
                string output = JsonConvert.SerializeObject(new {
                    owner = userId,
                    konzultaCredit = konzultaLastCredit
                });


                byte[] bytes = new UTF8Encoding().GetBytes(output);

                webRequest.ContentType = @"application/json";
                // ContentLength has to be set before GetRequestStream is opened, and it counts the
                // UTF-8 bytes, not the characters.
                webRequest.ContentLength = bytes.Length;

                using (Stream reqStream = webRequest.GetRequestStream())
                {
                    reqStream.Write(bytes, 0, bytes.Length);
                }

                using (WebResponse webResponse = webRequest.GetResponse())
                using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                {
                    var responseString = sr.ReadToEnd();
                    // Only the body length is traced here, while the status calls trace the whole
                    // body.
                    TraceHelper.WriteLine(this, "", "GetMigrationStatus response", String.Format("length {0}", responseString.Length));

                    try
                    {
                        // Nested account objects that are missing or malformed do not throw here;
                        // MigrationResult handles them itself. Only invalid JSON reaches the
                        // catch.
                        migrationResult = new MigrationResult(JObject.Parse(responseString));
                    }
                    catch
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Server 'Portál Example' nevrátil odpověď v požadovaném tvaru."));
                    }
                }

            }
            catch (WebException ex)
            {
                TraceHelper.WriteLine(this, "x", "DoMigration", ex);
                if (ex.Status == WebExceptionStatus.NameResolutionFailure)
                {
                    FormBase.ShowError(null, Localizer.Exception("WEB_NOT_CONNECTED"));
                }
                else if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse response = (HttpWebResponse)ex.Response;
                    if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Služba neobdržela požadované údaje" + Environment.NewLine + ex.Message));
                    }
                    else if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Vstupní ID nebylo nalezeno v tabulce k migraci" + Environment.NewLine + ex.Message));
                    }
                    else if (response.StatusCode == HttpStatusCode.MethodNotAllowed)
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Chyba ve validaci vstupních dat" + Environment.NewLine + ex.Message));
                    }
                    else if (response.StatusCode == HttpStatusCode.NotAcceptable)
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Tento účet již byl zmigrován" + Environment.NewLine + ex.Message));
                    }
                    else if (response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", "Jeden z kroků migrace se nepodařilo dokončit, opakujte později" + Environment.NewLine + ex.Message));
                    }
                    else
                    {
                        FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
                    }
                }
                else
                {
                    FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "DoMigration", ex);
                CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
            }

            TraceHelper.WriteLine(this, "-", "DoMigration");

            return migrationResult;
        }

        /// <summary>
        /// Downloads a semicolon-separated file to a new file named with a GUID in the Temp folder.
        /// It takes the second field of the first line whose first field equals the cgmID: with
        /// cgmID "123456789", the line "123456789;250" gives 250. A matched line whose value is not
        /// an integer gives 0. Unlike the other methods, a missing line or any failure is rethrown
        /// to the caller, wrapped with a message.
        /// </summary>
        internal int GetLastKonzultaCreditByCgm(string konzultaID)
        {
            TraceHelper.WriteLine(this, "+", "GetLastKonzultaCreditByCgm", String.Format("{0}", konzultaID));

            int lastKonzultaCredit = 0;
            bool found = false;

            try
            {
                string remoteUri = "https://filesrv.example/dentist/MigraceO2/";
                string fileName = "zustatek.csv";

                string tmpFile = Environment.GetEnvironmentVariable("Temp") + "\\" + Guid.NewGuid().ToString() + ".csv";

                WebClient webClient = new WebClient();
                webClient.DownloadFile(remoteUri + fileName, tmpFile);

                string cgmID = GetCgmIdByKonzultaId(konzultaID);

                foreach (string line in File.ReadAllLines(tmpFile))
                {
                    string[] credits = line.Split(';');
                    // Lines with fewer than two fields are skipped, and only the first match is
                    // used.
                    if (credits.Length > 1 && credits[0] == cgmID)
                    {
                        Int32.TryParse(credits[1], out lastKonzultaCredit);
                        found = true;
                        break;
                    }

                }

                File.Delete(tmpFile);

                if (!found)
                {
                    // An empty exception only signals "not found" so that the catch below wraps it
                    // like any other failure.
                    throw new Exception();
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(null, "x", "GetLastKonzultaCreditByCgm", ex);
                throw new Exception("Nepodařilo se zjistit velikost aktuálního zůstatku kreditu u providera 'Konzulta'", ex);
            }

            TraceHelper.WriteLine(this, "-", "GetLastKonzultaCreditByCgm");

            return lastKonzultaCredit;
        }

        /// <summary>
        /// The cgmID is a fixed slice of the konzultaID. With 13 characters it takes the 9 starting
        /// at index 4 ("ABCD123456789" gives "123456789"); with 12 it takes the 7 starting at index
        /// 5 ("ABCDE1234567" gives "1234567"). Any other length gives "". A null input throws,
        /// which the catch traces, and the result is still "".
        /// </summary>
        private string GetCgmIdByKonzultaId(string konzultaId)
        {
            TraceHelper.WriteLine(this, "+", "GetCgmIdByKonzultaId", String.Format("{0}", konzultaId));

            string cgmId = "";
            try
            {
                if (konzultaId.Length == 13)
                {
                    cgmId = konzultaId.Substring(4, 9);
                }
                else if (konzultaId.Length == 12)
                {
                    cgmId = konzultaId.Substring(5, 7);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "GetCgmIdByKonzultaId", ex);
            }

            TraceHelper.WriteLine(this, "-", "GetCgmIdByKonzultaId", String.Format("{0}", cgmId));

            return cgmId;
        }
    }

    /// <summary>
    /// Read-only view of a status response; each getter reads the JSON again on every call.
    /// </summary>
    class StatusResult
    {
        private JObject jObject;

        internal StatusResult(JObject jObject)
        {
            this.jObject = jObject;
        }

        internal MigrationStatus Status
        {
            get
            {
                MigrationStatus statusVal = MigrationStatus.NONE;
                JToken statusStr;
                if (jObject.TryGetValue("status", out statusStr))
                {
                    try
                    {
                        // The "status" text is upper-cased and matched to a MigrationStatus name,
                        // so "alreadydone" gives ALREADYDONE. A value with no matching name falls
                        // back to NONE, as does a missing key.
                        statusVal = (MigrationStatus)Enum.Parse(typeof(MigrationStatus), statusStr.ToString().ToUpper());
                    }
                    catch
                    {
                        statusVal = MigrationStatus.NONE;
                    }
                }
                return statusVal;
            }
        }

        internal string Email
        {
            get
            {
                string email = "";
                JToken emailVal;
                if (jObject.TryGetValue("email", out emailVal))
                {
                    // A JSON null converts to a null string rather than "", so callers can get
                    // null here.
                    email = (string)emailVal;
                }
                return email;
            }
        }
    }

    /// <summary>
    /// Wraps the POST response and builds both nested account views in the constructor, each in its
    /// own try. A missing key gives a wrapper around null, whose getters all return their defaults.
    /// A key whose value is not an object makes the cast throw, which is traced, and that property
    /// stays null.
    /// </summary>
    class MigrationResult
    {
        private JObject jObject;

        internal MigrationResult(JObject jObject)
        {
            this.jObject = jObject;

            try
            {
                accountLordaVia = new AccountLordaVia((JObject)this.jObject["accountLordaVia"]);
            }
            catch(Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "MigrationResult", ex);
            }

            try
            {
                accountCGMesky = new AccountCGMesky((JObject)this.jObject["accountCGMesky"]);
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "MigrationResult", ex);
            }
        }

        /// <summary>
        /// Get-only auto-properties, assigned only in the constructor; either one may be null, as
        /// described above.
        /// </summary>
        internal AccountLordaVia accountLordaVia
        {
            get;
        }

        internal AccountCGMesky accountCGMesky
        {
            get;
        }

        internal class AccountLordaVia
        {
            private JObject jObject;

            internal AccountLordaVia(JObject jObject)
            {
                this.jObject = jObject;
            }

            internal bool NewAccount
            {
                get
                {
                    bool newAccountVal = false;
                    JToken newAccount;
                    // The null check covers a wrapper built for a missing "accountLordaVia" key;
                    // absent or missing, the answer is false.
                    if (jObject != null && jObject.TryGetValue("newAccount", out newAccount))
                    {
                        newAccountVal = (bool)newAccount;
                    }
                    return newAccountVal;
                }
            }

            internal string Email
            {
                get
                {
                    string email = "";
                    JToken emailVal;
                    // Keys are matched exactly, so "Email" or "EMAIL" would not be found and "" is
                    // returned.
                    if (jObject != null && jObject.TryGetValue("email", out emailVal))
                    {
                        email = (string)emailVal;
                    }
                    return email;
                }
            }

            internal string Password
            {
                get
                {
                    string password = "";
                    JToken passwordVal;
                    if (jObject != null && jObject.TryGetValue("password", out passwordVal))
                    {
                        password = (string)passwordVal;
                    }
                    return password;
                }
            }

        }

        /// <summary>
        /// View of the service account returned by the migration. Like AccountLordaVia, it
        /// tolerates a null JObject and returns "" for absent keys.
        /// </summary>
        internal class AccountCGMesky
        {
            private JObject jObject;

            internal AccountCGMesky(JObject jObject)
            {
                this.jObject = jObject;
            }

            internal string UserID
            {
                get
                {
                    string userId = "";
                    JToken userIdVal;
                    // The key is "userID" with this exact case; any other spelling leaves the
                    // result empty.
                    if (jObject != null && jObject.TryGetValue("userID", out userIdVal))
                    {
                        userId = (string)userIdVal;
                    }
                    return userId;
                }
            }

            internal string Password
            {
                get
                {
                    string password = "";
                    JToken passwordVal;
                    if (jObject != null && jObject.TryGetValue("password", out passwordVal))
                    {
                        password = (string)passwordVal;
                    }
                    return password;
                }
            }
        }
    }
}
