/*
 * Logs in to a server and caches the resulting bearer tokens per user name and password pair in
 * one dictionary shared by every instance. GetAuthToken reuses a cached token until its
 * server-given lifetime, minus a safety margin, has passed; otherwise it calls GetServerToken.
 * GetServerToken posts the credentials as JSON to the login endpoint, waits at most five seconds
 * for the answer and wraps the parsed JSON in a BearerToken. BearerToken stamps its creation time
 * and reads the "token" and "expiresIn" fields. ClearAuthTokenInCache drops an entry so that the
 * next GetAuthToken call logs in again.
 */
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using SytaNor.Sms.Tools;
using SytaNor.Sms.Tools.UI.Common;
using System.Collections.Generic;
using System.Threading;
using SytaNor.Sms.Tools.UI.Exceptions;

namespace SytaNor.Sms
{
    internal class O2TokenAuthController
    {
        /// <summary>
        /// Seconds subtracted from the token lifetime so that a token is renewed before the server
        /// stops accepting it; the margin applies only to lifetimes longer than itself.
        /// </summary>
        private const int MAX_ORIGIN_TIEOUT = 300;

        /// <summary>
        /// Base address only; GetServerToken appends the login path to it.
        /// </summary>
        private string url = "";

        public O2TokenAuthController(string url)
        {
            TraceHelper.WriteLine(this, "+", "O2TokenAuthController", String.Format("{0}", url));
            this.url = url;
            TraceHelper.WriteLine(this, "-", "O2TokenAuthController");
        }

        /// <summary>
        /// Static, so tokens survive across controller instances. Tuple compares by component
        /// values, so a newly built key finds the existing entry. A changed password gets a
        /// separate entry.
        /// </summary>
        private static Dictionary<Tuple<string, string>, BearerToken> dicUserBearerToken = new Dictionary<Tuple<string, string>, BearerToken>();

        /// <summary>
        /// Returns the token, or an empty string when login failed and the failure was already
        /// shown to the user. With showUI false, web errors arrive as UserException and other
        /// errors are rethrown.
        /// </summary>
        public string GetAuthToken(string serverUserName, string serverUserPassword, bool showUI = true)
        {
            string ret = "";

            try
            {
                TraceHelper.WriteLine(this, "+", "GetAuthToken", String.Format("{0}|{1}", serverUserName, new string('*', serverUserPassword.Length)));

                if (!dicUserBearerToken.ContainsKey(new Tuple<string, string>(serverUserName, serverUserPassword)))
                {
                    BearerToken bearerToken = GetServerToken(serverUserName, serverUserPassword, showUI);
                    // A null result means GetServerToken already reported a non-web error through
                    // the UI.
                    if (bearerToken == null)
                    {
                        return ret;
                    }
                    // Checked again before adding, because Add throws on a key that is already
                    // present.
                    if (!dicUserBearerToken.ContainsKey(new Tuple<string, string>(serverUserName, serverUserPassword)))
                    {
                        dicUserBearerToken.Add(new Tuple<string, string>(serverUserName, serverUserPassword), bearerToken);
                    }
                    else
                    {
                        dicUserBearerToken[new Tuple<string, string>(serverUserName, serverUserPassword)] = bearerToken;
                    }
                    ret = bearerToken.Token;
                }
                else
                {
                    BearerToken bearerToken = dicUserBearerToken[new Tuple<string, string>(serverUserName, serverUserPassword)];

                    int expireIn = bearerToken.ExpiresIn;
                    // Example: expiresIn 3600 gives a reuse window of 3300 seconds, while
                    // expiresIn 200 keeps the full 200 seconds.
                    if (expireIn > MAX_ORIGIN_TIEOUT)
                    {
                        expireIn -= MAX_ORIGIN_TIEOUT;

                    }

                    DateTime ts = bearerToken.ExpiresStart;
                    ts = ts.AddSeconds(expireIn);

                    // An expiry moment earlier than now means the token is stale and must be
                    // fetched again.
                    if (ts.CompareTo(DateTime.Now) < 0)
                    {
                        BearerToken NewbearerToken = GetServerToken(serverUserName, serverUserPassword, showUI);
                        if (NewbearerToken == null)
                        {
                            return ret;
                        }
                        dicUserBearerToken[new Tuple<string, string>(serverUserName, serverUserPassword)] = NewbearerToken;
                        bearerToken = NewbearerToken;
                    }
                    
                    ret = bearerToken.Token;
                }

            }
            catch (System.Net.WebException ex)
            {
                TraceHelper.WriteLine(this, "x", "GetAuthToken", ex);
                if (showUI)
                {
                    FormBase.ShowError(null, ex);
                }
                else
                {
                    throw new UserException(ex.Message);
                }
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "GetAuthToken", ex);
                if (showUI)
                {
                    cgm.lib.CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true));
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // Only a mask of the token's length is traced, never the token itself.
                TraceHelper.WriteLine(this, "-", "GetAuthToken", String.IsNullOrEmpty(ret) ? ret : new string('*', ret.Length));
            }

            return ret;

        }

        /// <summary>
        /// Under Mono the request completes through the caller's synchronization context, which a
        /// UI thread waiting for the response would block, so it is started without one.
        /// </summary>
        internal static IAsyncResult BeginGetResponse(WebRequest request)
        {
            SynchronizationContext callerContext = SynchronizationContext.Current;
            // Clearing the context before starting the request keeps the Mono completion off the
            // caller's context, as the summary explains.
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return request.BeginGetResponse(null, null);
            }
            finally
            {
                // Restored in finally, so the caller gets its context back even when
                // BeginGetResponse throws.
                SynchronizationContext.SetSynchronizationContext(callerContext);
            }
        }

        /// <summary>
        /// Every WebException raised here, including the converted ones, propagates to the caller
        /// whatever showUI says. A sibling catch does not handle exceptions thrown inside another
        /// catch block. Only other exceptions with showUI true end in a null result.
        /// </summary>
        private BearerToken GetServerToken(string serverUserName, string serverUserPassword, bool showUI = true)
        {
            BearerToken ret = null;

            try
            {
                TraceHelper.WriteLine(this, "+", "GetServerToken", String.Format("{0}|{1}", serverUserName, new string('*', serverUserPassword.Length)));

                WebRequest wrq = WebRequest.Create(url + "/cgm/login");
                wrq.Method = "POST";
                var requestObject = new { username = serverUserName, password = serverUserPassword };
                string jsonRequestString = JsonConvert.SerializeObject(requestObject);
                byte[] bytes = new UTF8Encoding().GetBytes(jsonRequestString);
                wrq.ContentType = "application/json";
                wrq.ContentLength = bytes.Length;
                // The response wait is bounded separately by the five-second wait below.
                wrq.Timeout = 5 * 1000;
           
                using (Stream dataStream = wrq.GetRequestStream())
                {
                    dataStream.Write(bytes, 0, bytes.Length);
                }

                // https://stackoverflow.com/questions/39045905/webrequest-timeout-not-working
                CancellationTokenSource cts = new CancellationTokenSource();
                IAsyncResult asyncResult = BeginGetResponse(wrq);
                // If neither handle is signalled within five seconds, Abort makes EndGetResponse
                // throw a WebException. That exception takes the generic path at the end of the
                // WebException handler.
                if (WaitHandle.WaitAny(new WaitHandle[] { cts.Token.WaitHandle, asyncResult.AsyncWaitHandle }, 5 * 1000) == WaitHandle.WaitTimeout)
                {
                    wrq.Abort();
                }
                cts.Token.ThrowIfCancellationRequested();

                using (WebResponse wrs = wrq.EndGetResponse(asyncResult))
                {
                    using (StreamReader sr = new StreamReader(wrs.GetResponseStream(), Encoding.UTF8))
                    {
                        string resultString = sr.ReadToEnd();
                        TraceHelper.WriteLine(this, "", "GetServerToken response", String.Format("length {0}", resultString.Length));

                        try
                        {
                            // Any unparsable body is turned into a localized WebException. The
                            // outer handler does not match that exception's status, so it is
                            // rethrown with the prefix below.
                            JObject jsonObject = JObject.Parse(resultString);
                            ret = new BearerToken(jsonObject);
                        }
                        catch
                        {
                            throw new System.Net.WebException(Localizer.Exception("CGM_ERROR_RESPONSE"));
                        }
                    }
                }

            }
            catch (System.Net.WebException ex)
            {
                TraceHelper.WriteLine(this, "x", "GetServerToken", ex);
                // A failed DNS lookup is reported as a localized "not connected" message instead
                // of the raw exception text.
                if (ex.Status == WebExceptionStatus.NameResolutionFailure)
                {
                    throw new System.Net.WebException(Localizer.Exception("WEB_NOT_CONNECTED"));
                }
                else if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    // A protocol error means the server answered with an HTTP error status. Its
                    // body may carry a "message" field that explains the rejection.
                    using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream()))
                    {
                        string resultObject = ex.Message;
                        try
                        {
                            // https://stackoverflow.com/questions/17482337/httpwebrequest-divert-on-exception-exception-returns-internal-server-error
                            string responseString = sr.ReadToEnd();
                            JObject jsonObject = JObject.Parse(responseString);
                            if (jsonObject.TryGetValue("message", out JToken message) && message.Type != JTokenType.Null)
                            {
                                resultObject = message.ToString();
                            }

                        }
                        finally
                        {
                            // Throwing in finally replaces any parse exception. If the body is not
                            // JSON or has no message, the user sees the original exception text.
                            TraceHelper.WriteLine(this, "x", "GetServerToken", resultObject);
                            throw new System.Net.WebException(Localizer.Exception("WEB_COMMUNICATION_FAILED", resultObject));
                        }
                    }
                }

                // Any other status is wrapped with a prefix, and the original exception is kept as
                // the inner exception.
                throw new System.Net.WebException("CGMesky: " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                TraceHelper.WriteLine(this, "x", "GetServerToken", ex);
                if (showUI)
                {
                    cgm.lib.CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new System.Diagnostics.StackTrace(true));
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                TraceHelper.WriteLine(this, "-", "GetServerToken");
            }

            return ret;

        }

        /// <summary>
        /// Removes the cached token, so the next GetAuthToken call for these credentials logs in
        /// again.
        /// </summary>
        public void ClearAuthTokenInCache(string serverUserName, string serverUserPassword)
        {
            if (dicUserBearerToken.ContainsKey(new Tuple<string, string>(serverUserName, serverUserPassword)))
            {
                dicUserBearerToken.Remove(new Tuple<string, string>(serverUserName, serverUserPassword));
            }
        }

    }

    /// <summary>
    /// Holds the parsed login response. The lifetime counts from construction, which happens after
    /// the response was read, not from when the server issued the token.
    /// </summary>
    internal class BearerToken
    {

        private JObject jObject;
        private DateTime expiresStart = DateTime.MinValue;

        public BearerToken(JObject jObject)
        {
            this.jObject = jObject;
            expiresStart = DateTime.Now;
        }

        public string Token
        {
            get
            {
                string ret = "";
                // A missing "token" field yields an empty string, and the caller cannot tell that
                // apart from a failed login.
                if (jObject.TryGetValue("token", out JToken jToken))
                {
                    ret = (string)jToken;
                }
                return ret;
            }
        }

        public DateTime ExpiresStart
        {
            get
            {
                return expiresStart;
            }
        }

        public int ExpiresIn
        {
            get
            {
                int ret = 0;
                // A missing "expiresIn" gives 0, so the cached token already counts as expired on
                // the next call and each call logs in again.
                if (jObject.TryGetValue("expiresIn", out JToken jToken))
                {
                    ret = (int)jToken;
                }
                return ret;
            }
        }
    }

}
