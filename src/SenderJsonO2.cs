/*
 * Wraps an SMS gateway's REST API at a base URL: sending messages, credit statistics, message
 * status, incoming messages, marking them read, listing users and changing the password. Each
 * public method calls a private m-prefixed worker. The worker gets a bearer token from
 * O2TokenAuthController, sends one HttpWebRequest, buffers the reply and, for most endpoints,
 * parses it into the shared responseFromServerJson field, which callers read after a true result.
 * A 401 reply makes the worker return NEWLOGIN, so the public method clears the cached token for
 * those credentials and runs the worker once more. Other failures are either thrown as
 * UserException or shown with FormBase.ShowError and returned as FAIL, depending on the worker
 * and, in two of them, on showUI.
 */
using cgm.lib;
using SytaNor.Sms.Tools;
using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.Tools.UI.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace SytaNor.Sms
{
  /// <summary>
  /// Holds only the base URL and the last parsed reply, so one instance serves any number of calls,
  /// but each successful parsing call replaces the object left by the previous one.
  /// </summary>
  internal class SenderJsonO2
  {
    /// <summary>
    /// Outcome of one worker attempt: OK after a successful reply, FAIL when no token was obtained
    /// or an error was shown to the user, NEWLOGIN when the server answered 401 and the caller
    /// should drop the token and try again.
    /// </summary>
    enum ComO2Result { OK, FAIL, NEWLOGIN };
    /// <summary>
    /// Last JSON object parsed from a successful reply; written by the statistics, send, both
    /// status, received-list and user-list workers, left untouched by mark-as-read and
    /// change-password, and null until the first parsing call succeeds.
    /// </summary>
    private JObject responseFromServerJson;
    public JObject ResponseFromServerJson { get { return responseFromServerJson; } }

    /// <summary>
    /// Every endpoint path is appended to this value directly as "/cgm/...", so a base ending in a
    /// slash produces a double slash; the same value is handed to each O2TokenAuthController
    /// created below.
    /// </summary>
    string url = "";

    public SenderJsonO2(string url)
    {
      // Entry and exit are traced with "+" and "-" markers, and the methods below use "x" for
      // failures; the constructor does no network or token work.
      TraceHelper.WriteLine(this, "+", nameof(SenderJsonO2), $"{url}");
      this.url = url;
      TraceHelper.WriteLine(this, "-", nameof(SenderJsonO2));
    }


    /// <summary>
    /// Načtění kreditu
    /// </summary>
    public bool GetStatistic(string serverUserName, string serverUserPassword, DateTime? dtCreditHistoryFrom, bool showUI = true)
    {
      bool ret = false;
      try
      {
        // The password is traced only as asterisks of the same length, so a 6-character password
        // appears as ******; a null password throws NullReferenceException here, which the catch
        // below traces and rethrows.
        TraceHelper.WriteLine(this, "+", nameof(GetStatistic), $"{serverUserName}|{new string('*', serverUserPassword.Length)}");
        // showUI is forwarded to the worker and from there to GetAuthToken.
        ComO2Result cres = mGetStatistic(serverUserName, serverUserPassword, dtCreditHistoryFrom, showUI);
        // Retry happens once only: the token for these credentials is cleared and the worker runs
        // again; if that second attempt also returns NEWLOGIN, the result is false with no further
        // retry.
        if (cres == ComO2Result.NEWLOGIN)
        {
          var oAC = new O2TokenAuthController(url);
          oAC.ClearAuthTokenInCache(serverUserName, serverUserPassword);
          cres = mGetStatistic(serverUserName, serverUserPassword, dtCreditHistoryFrom, showUI);
        }
        // True only for OK; FAIL and a repeated NEWLOGIN both give false, while exceptions from
        // the worker leave through the catch below.
        ret = cres == ComO2Result.OK;
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(GetStatistic), ex);
        // Rethrown unchanged so a UserException message reaches the caller; the closing "-" trace
        // below is skipped on this path.
        throw;
      }
      TraceHelper.WriteLine(this, "-", nameof(GetStatistic));
      return ret;
    }

    /// <summary>
    /// Načtění kreditu 
    /// </summary>
    ComO2Result mGetStatistic(string serverUserName, string serverUserPassword, DateTime? dtCreditHistoryFrom, bool showUI)
    {
      ComO2Result ret = ComO2Result.FAIL;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(mGetStatistic), $"{serverUserName}|{new string('*', serverUserPassword.Length)}");

        var oAC = new O2TokenAuthController(url);

        // A null or empty token ends the attempt as FAIL before any request is built.
        string token = oAC.GetAuthToken(serverUserName, serverUserPassword, showUI);
        if (string.IsNullOrEmpty(token)) return ComO2Result.FAIL;

        string queryString = string.Empty;
        // The query is added only when a start date is given; the format writes a four-digit year
        // and zero-padded month and day, so month 3 day 7 becomes ...-03-07, and without a date
        // the URL is just /cgm/statistics.
        if (dtCreditHistoryFrom != null)
          queryString = "creditHistoryFrom=" + ((DateTime)dtCreditHistoryFrom).ToString("yyyy-MM-dd");

        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/cgm/statistics" + (string.IsNullOrEmpty(queryString) ? "" : "?" + queryString));
        request.Method = "GET";
        request.Headers.Add("Authorization", "Bearer " + token);
        // A GET carries no body, so the declared length is zero and no request stream is ever
        // opened.
        byte[] data = new byte[] { };
        request.ContentType = "application/json";
        request.ContentLength = data.Length;

        // The reply is started through O2TokenAuthController.BeginGetResponse, and WaitAny blocks
        // the calling thread until either the cancellation handle or the request's completion
        // handle is signalled.
        var cancelToken = new CancellationTokenSource();
        var asyncResult = O2TokenAuthController.BeginGetResponse(request);
        WaitHandle.WaitAny(new[] { cancelToken.Token.WaitHandle, asyncResult.AsyncWaitHandle });
        // If the cancellation handle was the one signalled, this throws
        // OperationCanceledException, which the general catch below traces and rethrows; otherwise
        // execution goes on to EndGetResponse.
        cancelToken.Token.ThrowIfCancellationRequested();

        // EndGetResponse completes the asynchronous call and raises any HTTP or network failure as
        // a WebException here, inside the try, so the WebException handler below sees it.
        using (var response = request.EndGetResponse(asyncResult))
        {
          using (var memory = new MemoryStream())
          {
            using (var stream = response.GetResponseStream())
            {
              var buffer = new byte[4096];
              // The whole body is buffered before decoding so that a multi-byte UTF-8 character
              // split between two reads is still decoded correctly.
              copy(stream, memory, buffer);
            }
            // Decoded as UTF-8 whatever charset the response headers declare.
            string responseFromServer = Encoding.UTF8.GetString(memory.ToArray());
            TraceHelper.WriteLine(this, "", nameof(mGetStatistic) + " response", responseFromServer);
            try
            {
              // JObject.Parse accepts only a JSON object, so an empty body, plain text or a
              // top-level array all fail here.
              responseFromServerJson = Newtonsoft.Json.Linq.JObject.Parse(responseFromServer);
            }
            catch
            {
              // A WebException built from a message alone has Status UnknownError, so a bad body
              // ends in the WEB_UNKNOWN_ERROR branch below, and the field keeps the object from
              // the previous call.
              throw new System.Net.WebException(Localizer.Exception("CGM_ERROR_RESPONSE"));
            }
          }
        }

        // OK means the body parsed and ResponseFromServerJson now holds it.
        return ComO2Result.OK;
      }
      catch (WebException ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mGetStatistic), ex);
        // A failed DNS lookup is reported as no connection; exceptions thrown inside this catch
        // are not handled by the sibling catch (Exception) below, so they propagate straight to
        // GetStatistic.
        if (ex.Status == WebExceptionStatus.NameResolutionFailure)
          throw new UserException(Localizer.Exception("WEB_NOT_CONNECTED"));
        else if (ex.Status == WebExceptionStatus.ProtocolError)
        {
          // For ProtocolError the exception carries the HttpWebResponse of the failed reply; 401
          // is the only status that leads to a retry.
          if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized)
            return ComO2Result.NEWLOGIN;   //   SHOW LOGIN WINDOW AND EXECUTE THIS METHOD AGAIN
          else
          {
            // For any other status the error body is read for a JSON message field, with the
            // WebException's own message as the fallback.
            using (var stream = new StreamReader(ex.Response.GetResponseStream()))
            {
              string errMsg = ex.Message;
              try
              {
                // Only a present, non-null message replaces the fallback: {"message":"x"} yields x
                // after translateErrMsg, while {"message":null}, an HTML page or an empty body
                // keep ex.Message because the empty catch swallows the parse error.
                if (Newtonsoft.Json.Linq.JObject.Parse(stream.ReadToEnd()).TryGetValue("message", out JToken msg) && msg.Type != JTokenType.Null)
                  errMsg = translateErrMsg(msg.ToString());
              }
              catch
              {
              }
              finally
              {
                TraceHelper.WriteLine(this, "x", nameof(mGetStatistic), errMsg);
                // Thrown from finally, so a UserException carrying errMsg is raised whether or not
                // the error body could be parsed.
                throw new UserException(Localizer.Exception("WEB_COMMUNICATION_FAILED", errMsg));
              }
            }
          }
        }
        else
          throw new UserException(Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
      }
      catch (Exception ex)
      {
        // Non-web failures, such as a null password or a cancellation, are traced and rethrown
        // unchanged.
        TraceHelper.WriteLine(this, "x", nameof(mGetStatistic), ex);
        throw;
      }
      finally
      {
        // Runs on every exit from the worker, including the early FAIL return and thrown
        // exceptions.
        TraceHelper.WriteLine(this, "-", nameof(mGetStatistic));
      }
    }

    /// <summary>
    /// Same single-retry wrapper as GetStatistic; unlike there, its worker reports most failures
    /// itself and returns FAIL, so false here usually follows an error dialog.
    /// </summary>
    public bool SendSms(string serverUserName, string serverUserPassword, JArray smsJson)
    {
      bool ret = false;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(SendSms), $"{serverUserName}|{new string('*', serverUserPassword.Length)}");

        // smsJson is forwarded unchanged to both attempts, so a retry sends exactly the same
        // messages again.
        ComO2Result cres = mSendSms(serverUserName, serverUserPassword, smsJson);
        if (cres == ComO2Result.NEWLOGIN)
        {
          var oAC = new O2TokenAuthController(url);
          oAC.ClearAuthTokenInCache(serverUserName, serverUserPassword);
          cres = mSendSms(serverUserName, serverUserPassword, smsJson);
        }
        ret = cres == ComO2Result.OK;
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(SendSms), ex);
        throw;
      }
      TraceHelper.WriteLine(this, "-", nameof(SendSms));
      return ret;
    }

    /// <summary>
    /// Posts the message array to /cgm/sms/send; web and unexpected errors are shown to the user
    /// here rather than thrown, except a 401, which is returned as NEWLOGIN.
    /// </summary>
    ComO2Result mSendSms(string serverUserName, string serverUserPassword, JArray smsJson)
    {
      ComO2Result ret = ComO2Result.FAIL;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(mSendSms), $"{serverUserName}|{new string('*', serverUserPassword.Length)}");

        var oAC = new O2TokenAuthController(url);

        // This worker always asks for the token with the UI flag set to true.
        string token = oAC.GetAuthToken(serverUserName, serverUserPassword, true);
        if (string.IsNullOrEmpty(token)) return ComO2Result.FAIL;

        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/cgm/sms/send");
        request.Method = "POST";
        request.Headers.Add("Authorization", "Bearer " + token);

        // The array is serialized with default settings, so the body's JSON shape is exactly what
        // the caller built into smsJson.
        var output = JsonConvert.SerializeObject(smsJson);
        var data = new UTF8Encoding().GetBytes(output);
        request.ContentType = "application/json";
        // ContentLength is the UTF-8 byte count, not the character count: nine ASCII characters
        // plus one two-byte character declare 11; it has to be set before GetRequestStream and
        // match the bytes written.
        request.ContentLength = data.Length;
        using (var stream = request.GetRequestStream())
          stream.Write(data, 0, data.Length);

        // Unlike the statistics worker, this one waits synchronously in GetResponse, so the
        // calling thread blocks until the reply arrives or the request times out.
        using (var response = request.GetResponse())
        {
          using (var memory = new MemoryStream())
          {
            using (var stream = response.GetResponseStream())
            {
              var buffer = new byte[4096];
              copy(stream, memory, buffer);
            }
            string responseFromServer = Encoding.UTF8.GetString(memory.ToArray());
            TraceHelper.WriteLine(this, "", nameof(mSendSms) + " response", responseFromServer);
            try
            {
              responseFromServerJson = Newtonsoft.Json.Linq.JObject.Parse(responseFromServer);
            }
            catch
            {
              // As in the statistics worker, a body that is not a JSON object ends in the
              // WEB_UNKNOWN_ERROR branch below, here as a dialog.
              throw new System.Net.WebException(Localizer.Exception("CGM_ERROR_RESPONSE"));
            }
          }
        }

        return ComO2Result.OK;
      }
      catch (WebException ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mSendSms), ex);
        // Each branch here shows a dialog instead of throwing, then control falls through to the
        // FAIL return at the end.
        if (ex.Status == WebExceptionStatus.NameResolutionFailure)
          FormBase.ShowError(null, Localizer.Exception("WEB_NOT_CONNECTED"));
        else if (ex.Status == WebExceptionStatus.ProtocolError)
        {
          // The NEWLOGIN return leaves before any dialog is shown, so the wrapper can retry
          // silently.
          if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized)
            return ComO2Result.NEWLOGIN;   //   SHOW LOGIN WINDOW AND EXECUTE THIS METHOD AGAIN
          else
          {
            using (var stream = new StreamReader(ex.Response.GetResponseStream()))
            {
              string errMsg = ex.Message;
              try
              {
                if (Newtonsoft.Json.Linq.JObject.Parse(stream.ReadToEnd()).TryGetValue("message", out JToken msg) && msg.Type != JTokenType.Null)
                  errMsg = translateErrMsg(msg.ToString());
              }
              catch
              {
              }
              finally
              {
                TraceHelper.WriteLine(this, "x", nameof(mSendSms), errMsg);
                // Shown from finally, so the dialog appears whether or not the error body parsed,
                // and the method then returns FAIL.
                FormBase.ShowError(null, Localizer.Exception("WEB_COMMUNICATION_FAILED", errMsg));
              }
            }
          }
        }
        else
          FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mSendSms), ex);
        // Unexpected exceptions go to CgmContainer.FailException; once that call returns, the
        // worker returns FAIL.
        CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
      }
      TraceHelper.WriteLine(this, "-", nameof(mSendSms));
      // Reached only after an error was reported, so the result is FAIL.
      return ret;
    }

    /// <summary>
    /// Načtení stavu zprávy 
    /// </summary>
    public bool GetSmsStatus(string serverUserName, string serverUserPassword, string messageId)
    {
      bool ret = false;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(GetSmsStatus), $"{serverUserName}|{new string('*', serverUserPassword.Length)}|{messageId}");

        // The message id is forwarded unchanged to both attempts.
        ComO2Result cres = mGetSmsStatus(serverUserName, serverUserPassword, messageId);
        if (cres == ComO2Result.NEWLOGIN)
        {
          var oAC = new O2TokenAuthController(url);
          oAC.ClearAuthTokenInCache(serverUserName, serverUserPassword);
          cres = mGetSmsStatus(serverUserName, serverUserPassword, messageId);
        }
        ret = cres == ComO2Result.OK;
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(GetSmsStatus), ex);
        throw;
      }
      TraceHelper.WriteLine(this, "-", nameof(GetSmsStatus));
      return ret;
    }

    /// <summary>
    /// Načtení stavu zprávy 
    /// </summary>
    ComO2Result mGetSmsStatus(string serverUserName, string serverUserPassword, string messageId)
    {
      ComO2Result ret = ComO2Result.FAIL;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(mGetSmsStatus), $"{serverUserName}|{new string('*', serverUserPassword.Length)}|{messageId}");

        var oAC = new O2TokenAuthController(url);

        string token = oAC.GetAuthToken(serverUserName, serverUserPassword, true);
        if (string.IsNullOrEmpty(token)) return ComO2Result.FAIL;

        // The id is concatenated without encoding, so it has to be usable as a single path segment
        // as given.
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/cgm/sms/" + messageId);
        request.Method = "GET";
        request.Headers.Add("Authorization", "Bearer " + token);
        byte[] data = new byte[] { };
        request.ContentType = "application/json";
        request.ContentLength = data.Length;

        // Synchronous GET; the reply is parsed into the shared field like the other status calls.
        using (var response = request.GetResponse())
        {
          using (var memory = new MemoryStream())
          {
            using (var stream = response.GetResponseStream())
            {
              var buffer = new byte[4096];
              copy(stream, memory, buffer);
            }
            string responseFromServer = Encoding.UTF8.GetString(memory.ToArray());
            TraceHelper.WriteLine(this, "", nameof(mGetSmsStatus) + " response", responseFromServer);
            try
            {
              responseFromServerJson = Newtonsoft.Json.Linq.JObject.Parse(responseFromServer);
            }
            catch
            {
              throw new System.Net.WebException(Localizer.Exception("CGM_ERROR_RESPONSE"));
            }
          }
        }

        return ComO2Result.OK;
      }
      catch (WebException ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mGetSmsStatus), ex);
        if (ex.Status == WebExceptionStatus.NameResolutionFailure)
          FormBase.ShowError(null, Localizer.Exception("WEB_NOT_CONNECTED"));
        else if (ex.Status == WebExceptionStatus.ProtocolError)
        {
          if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized)
            return ComO2Result.NEWLOGIN;   //   SHOW LOGIN WINDOW AND EXECUTE THIS METHOD AGAIN
          else
          {
            using (var stream = new StreamReader(ex.Response.GetResponseStream()))
            {
              string errMsg = ex.Message;
              try
              {
                if (Newtonsoft.Json.Linq.JObject.Parse(stream.ReadToEnd()).TryGetValue("message", out JToken msg) && msg.Type != JTokenType.Null)
                  errMsg = translateErrMsg(msg.ToString());
              }
              catch
              {
              }
              finally
              {
                TraceHelper.WriteLine(this, "x", nameof(mGetSmsStatus), errMsg);
                FormBase.ShowError(null, Localizer.Exception("WEB_COMMUNICATION_FAILED", errMsg));
              }
            }
          }
        }
        else
          FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message, ex));
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mGetSmsStatus), ex);
        CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
      }
      TraceHelper.WriteLine(this, "-", nameof(mGetSmsStatus));
      // Only reached after an error dialog, so the result is FAIL.
      return ret;
    }


    /// <summary>
    /// Načtení stavu několika zpráv
    /// </summary>
    public bool GetSmsStatus(string serverUserName, string serverUserPassword, DateTime dtFrom, DateTime dtTo)
    {
      bool ret = false;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(GetSmsStatus), $"{serverUserName}|{new string('*', serverUserPassword.Length)}|{dtFrom}|{dtTo}");

        // The same dtFrom and dtTo are reused by the retry, so both attempts ask for the same
        // window.
        ComO2Result cres = mGetSmsStatus(serverUserName, serverUserPassword, dtFrom, dtTo);
        if (cres == ComO2Result.NEWLOGIN)
        {
          var oAC = new O2TokenAuthController(url);
          oAC.ClearAuthTokenInCache(serverUserName, serverUserPassword);
          cres = mGetSmsStatus(serverUserName, serverUserPassword, dtFrom, dtTo);
        }
        ret = cres == ComO2Result.OK;
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(GetSmsStatus), ex);
        throw;
      }
      TraceHelper.WriteLine(this, "-", nameof(GetSmsStatus));
      return ret;
    }

    /// <summary>
    /// Načtení stavu několika zpráv
    /// </summary>
    ComO2Result mGetSmsStatus(string serverUserName, string serverUserPassword, DateTime dtFrom, DateTime dtTo)
    {
      ComO2Result ret = ComO2Result.FAIL;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(mGetSmsStatus), $"{serverUserName}|{new string('*', serverUserPassword.Length)}|{dtFrom}|{dtTo}");

        var oAC = new O2TokenAuthController(url);

        string token = oAC.GetAuthToken(serverUserName, serverUserPassword, true);
        if (string.IsNullOrEmpty(token)) return ComO2Result.FAIL;

        // Both bounds use a fixed pattern with a literal T, so 9:05:03 in the morning is written
        // as T09:05:03; no offset or UTC conversion is added, so the server receives the
        // DateTime's own clock values.
        string appendQueryString = "timeFrom=" + dtFrom.ToString("yyyy-MM-ddTHH:mm:ss");
        appendQueryString += "&timeTo=" + dtTo.ToString("yyyy-MM-ddTHH:mm:ss");

        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/cgm/sms/list?" + appendQueryString);
        request.Method = "GET";
        request.Headers.Add("Authorization", "Bearer " + token);
        byte[] data = new byte[] { };
        // Declares an XML content type while sending a zero-length body; the reply is still parsed
        // as JSON below.
        request.ContentType = "text/xml; charset=utf-8";
        request.ContentLength = data.Length;

        using (var response = request.GetResponse())
        {
          using (var memory = new MemoryStream())
          {
            using (var stream = response.GetResponseStream())
            {
              var buffer = new byte[4096];
              copy(stream, memory, buffer);
            }
            string responseFromServer = Encoding.UTF8.GetString(memory.ToArray());
            TraceHelper.WriteLine(this, "", nameof(mGetSmsStatus) + " response", responseFromServer);
            try
            {
              // The list reply replaces whatever single-message reply the field held before.
              responseFromServerJson = Newtonsoft.Json.Linq.JObject.Parse(responseFromServer);
            }
            catch
            {
              throw new System.Net.WebException(Localizer.Exception("CGM_ERROR_RESPONSE"));
            }
          }
        }

        return ComO2Result.OK;
      }
      catch (WebException ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mGetSmsStatus), ex);
        if (ex.Status == WebExceptionStatus.NameResolutionFailure)
          FormBase.ShowError(null, Localizer.Exception("WEB_NOT_CONNECTED"));
        else if (ex.Status == WebExceptionStatus.ProtocolError)
        {
          if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized)
            return ComO2Result.NEWLOGIN;   //   SHOW LOGIN WINDOW AND EXECUTE THIS METHOD AGAIN
          else
          {
            using (var stream = new StreamReader(ex.Response.GetResponseStream()))
            {
              string errMsg = ex.Message;
              try
              {
                if (Newtonsoft.Json.Linq.JObject.Parse(stream.ReadToEnd()).TryGetValue("message", out JToken msg) && msg.Type != JTokenType.Null)
                  errMsg = translateErrMsg(msg.ToString());
              }
              catch
              {
              }
              finally
              {
                TraceHelper.WriteLine(this, "x", nameof(mGetSmsStatus), errMsg);
                FormBase.ShowError(null, Localizer.Exception("WEB_COMMUNICATION_FAILED", errMsg));
              }
            }
          }
        }
        else
          FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mGetSmsStatus), ex);
        CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
      }
      TraceHelper.WriteLine(this, "-", nameof(mGetSmsStatus));
      return ret;
    }

    /// <summary>
    /// Načtení příchozích zpráv 
    /// </summary>
    public bool ReceivedSms(string serverUserName, string serverUserPassword, DateTime dtFrom, DateTime dtTo, bool showUI)
    {
      bool ret = false;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(ReceivedSms), $"{serverUserName}|{new string('*', serverUserPassword.Length)}|{dtFrom}|{dtTo}|{showUI}");
        ComO2Result cres = mReceivedSms(serverUserName, serverUserPassword, dtFrom, dtTo, showUI);
        if (cres == ComO2Result.NEWLOGIN)
        {
          var oAC = new O2TokenAuthController(url);
          oAC.ClearAuthTokenInCache(serverUserName, serverUserPassword);
          // The retry keeps the same window and showUI value.
          cres = mReceivedSms(serverUserName, serverUserPassword, dtFrom, dtTo, showUI);
        }
        ret = cres == ComO2Result.OK;
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(ReceivedSms), ex);
        throw;
      }
      TraceHelper.WriteLine(this, "-", nameof(ReceivedSms));
      return ret;
    }



    /// <summary>
    /// Načtení příchozích zpráv 
    /// </summary>
    ComO2Result mReceivedSms(string serverUserName, string serverUserPassword, DateTime dtFrom, DateTime dtTo, bool showUI)
    {
      var retResult = ComO2Result.FAIL;
      try
      {
        try
        {
          TraceHelper.WriteLine(this, "+", nameof(mReceivedSms), $"{serverUserName}|{new string('*', serverUserPassword.Length)}|{dtFrom}|{dtTo}|{showUI}");

          var oAC = new O2TokenAuthController(url);

          // showUI is passed on to GetAuthToken; an empty token gives FAIL, and the outer finally
          // still traces the exit.
          string token = oAC.GetAuthToken(serverUserName, serverUserPassword, showUI);
          if (string.IsNullOrEmpty(token)) return ComO2Result.FAIL;

          string appendQueryString = "timeFrom=" + dtFrom.ToString("yyyy-MM-ddTHH:mm:ss");
          appendQueryString += "&timeTo=" + dtTo.ToString("yyyy-MM-ddTHH:mm:ss");
          // Asks the server only for messages whose read flag is false, together with the time
          // bounds in the same pattern as the sent-message list.
          appendQueryString += "&filter[read]=false";

          HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/cgm/received-sms/list?" + appendQueryString);
          request.Method = "GET";
          request.Headers.Add("Authorization", "Bearer " + token);
          byte[] data = new byte[] { };
          request.ContentType = "text/xml; charset=utf-8";
          request.ContentLength = data.Length;

          using (var response = request.GetResponse())
          {
            using (var memory = new MemoryStream())
            {
              using (var stream = response.GetResponseStream())
              {
                var buffer = new byte[4096];
                copy(stream, memory, buffer);
              }
              string responseFromServer = Encoding.UTF8.GetString(memory.ToArray());
              TraceHelper.WriteLine(this, "", nameof(mReceivedSms) + " response", responseFromServer);
              try
              {
                responseFromServerJson = Newtonsoft.Json.Linq.JObject.Parse(responseFromServer);
              }
              catch
              {
                // Becomes a WebException with Status UnknownError, which the inner handler turns
                // into a WEB_UNKNOWN_ERROR UserException.
                throw new System.Net.WebException(Localizer.Exception("CGM_ERROR_RESPONSE"));
              }
            }
          }

          return ComO2Result.OK;
        }
        catch (WebException ex)
        {
          TraceHelper.WriteLine(this, "x", nameof(mReceivedSms), ex);
          if (ex.Status == WebExceptionStatus.NameResolutionFailure)
            throw new UserException(Localizer.Exception("WEB_NOT_CONNECTED"));
          else if (ex.Status == WebExceptionStatus.ProtocolError)
          {
            if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized)
              return ComO2Result.NEWLOGIN;   //   SHOW LOGIN WINDOW AND EXECUTE THIS METHOD AGAIN
            else
            {
              using (var stream = new StreamReader(ex.Response.GetResponseStream()))
              {
                string errMsg = ex.Message;
                try
                {
                  if (Newtonsoft.Json.Linq.JObject.Parse(stream.ReadToEnd()).TryGetValue("message", out JToken msg) && msg.Type != JTokenType.Null)
                    errMsg = translateErrMsg(msg.ToString());
                }
                catch
                {
                }
                finally
                {
                  TraceHelper.WriteLine(this, "x", nameof(mReceivedSms), errMsg);
                  // Raised from finally, so the outer handler always receives a
                  // WEB_COMMUNICATION_FAILED UserException for non-401 error statuses.
                  throw new UserException(Localizer.Exception("WEB_COMMUNICATION_FAILED", errMsg));
                }
              }
            }
          }
          else
            throw new UserException(Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
        }
      }
      catch (UserException ex)
      {
        // With showUI, a UserException thrown from any call in the inner try is shown in a dialog
        // and FAIL is returned; without it the exception reaches ReceivedSms, which traces and
        // rethrows it.
        if (showUI)
          FormBase.ShowError(null, ex);
        else
          throw;
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mReceivedSms), ex);
        // Any other exception, for example a cancellation or a null password, goes to
        // CgmContainer.FailException with showUI and is rethrown without it.
        if (showUI)
          CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
        else
          throw;
      }
      finally
      {
        TraceHelper.WriteLine(this, "-", nameof(mReceivedSms));
      }
      // Reached only after an error was shown, so the result is FAIL.
      return retResult;
    }

    /// <summary>
    /// Označit SMS jako přečtenou
    /// </summary>
    public bool MarkSmsAsRead(string serverUserName, string serverUserPassword, string messageId, bool showUI)
    {
      bool ret = false;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(MarkSmsAsRead), $"{serverUserName}|{new string('*', serverUserPassword.Length)}|{messageId}|{showUI}");
        ComO2Result cres = mMarkSmsAsRead(serverUserName, serverUserPassword, messageId, showUI);
        if (cres == ComO2Result.NEWLOGIN)
        {
          var oAC = new O2TokenAuthController(url);
          oAC.ClearAuthTokenInCache(serverUserName, serverUserPassword);
          // The retry keeps the same message id and showUI.
          cres = mMarkSmsAsRead(serverUserName, serverUserPassword, messageId, showUI);
        }
        ret = cres == ComO2Result.OK;
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(MarkSmsAsRead), ex);
        throw;
      }
      TraceHelper.WriteLine(this, "-", nameof(MarkSmsAsRead));
      return ret;
    }



    /// <summary>
    /// Označit SMS jako přečtenou
    /// </summary>
    ComO2Result mMarkSmsAsRead(string serverUserName, string serverUserPassword, string messageId, bool showUI)
    {
      var retResult = ComO2Result.FAIL;
      try
      {
        try
        {
          TraceHelper.WriteLine(this, "+", nameof(mMarkSmsAsRead), $"{serverUserName}|{new string('*', serverUserPassword.Length)}|{messageId}|{showUI}");

          var oAC = new O2TokenAuthController(url);

          string token = oAC.GetAuthToken(serverUserName, serverUserPassword, showUI);
          if (string.IsNullOrEmpty(token)) return ComO2Result.FAIL;

          // The id sits inside the path before /markAsRead and is concatenated without encoding.
          HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/cgm/received-sms/" + messageId + "/markAsRead");
          request.Method = "PATCH";
          request.Headers.Add("Authorization", "Bearer " + token);
          byte[] data = new byte[] { };
          request.ContentType = "application/json";
          request.ContentLength = data.Length;

          using (var response = request.GetResponse())
          {
            using (var memory = new MemoryStream())
            {
              using (var stream = response.GetResponseStream())
              {
                var buffer = new byte[4096];
                copy(stream, memory, buffer);
              }
              string responseFromServer = Encoding.UTF8.GetString(memory.ToArray());
              // The reply is traced but not parsed, so ResponseFromServerJson keeps the previous
              // call's object and any 2xx reply, including an empty one, counts as success.
              TraceHelper.WriteLine(this, "", nameof(mMarkSmsAsRead) + " response", responseFromServer);
            }
          }

          return ComO2Result.OK;
        }
        catch (WebException ex)
        {
          TraceHelper.WriteLine(this, "x", nameof(mMarkSmsAsRead), ex);
          if (ex.Status == WebExceptionStatus.NameResolutionFailure)
            throw new UserException(Localizer.Exception("WEB_NOT_CONNECTED"));
          else if (ex.Status == WebExceptionStatus.ProtocolError)
          {
            if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized)
              return ComO2Result.NEWLOGIN;   //   SHOW LOGIN WINDOW AND EXECUTE THIS METHOD AGAIN
            else
            {
              using (var stream = new StreamReader(ex.Response.GetResponseStream()))
              {
                string errMsg = ex.Message;
                try
                {
                  if (Newtonsoft.Json.Linq.JObject.Parse(stream.ReadToEnd()).TryGetValue("message", out JToken msg) && msg.Type != JTokenType.Null)
                    errMsg = translateErrMsg(msg.ToString());
                }
                catch
                {
                }
                finally
                {
                  TraceHelper.WriteLine(this, "x", nameof(mMarkSmsAsRead), errMsg);
                  // Raised from finally so non-401 error statuses always reach the outer handler
                  // as WEB_COMMUNICATION_FAILED.
                  throw new UserException(Localizer.Exception("WEB_COMMUNICATION_FAILED", errMsg));
                }
              }
            }
          }
          else
            throw new UserException(Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
        }
      }
      catch (UserException ex)
      {
        // With showUI the error is displayed and FAIL returned; without it the UserException
        // propagates to MarkSmsAsRead.
        if (showUI)
          FormBase.ShowError(null, ex);
        else
          throw;
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mMarkSmsAsRead), ex);
        if (showUI)
          CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
        else
          throw;
      }
      finally
      {
        TraceHelper.WriteLine(this, "-", nameof(mMarkSmsAsRead));
      }
      return retResult;
    }

    /// <summary>
    /// Načtení seznamu uživatelů
    /// </summary>
    public bool GetUserList(string serverUserName, string serverUserPassword)
    {
      bool ret = false;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(GetUserList), $"{serverUserName}|{new string('*', serverUserPassword.Length)}");

        ComO2Result cres = mGetUserList(serverUserName, serverUserPassword);
        if (cres == ComO2Result.NEWLOGIN)
        {
          var oAC = new O2TokenAuthController(url);
          oAC.ClearAuthTokenInCache(serverUserName, serverUserPassword);
          cres = mGetUserList(serverUserName, serverUserPassword);
        }
        ret = cres == ComO2Result.OK;
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(GetUserList), ex);
        throw;
      }
      TraceHelper.WriteLine(this, "-", nameof(GetUserList));
      return ret;
    }

    /// <summary>
    /// Načtení seznamu uživatelů
    /// </summary>
    ComO2Result mGetUserList(string serverUserName, string serverUserPassword)
    {
      ComO2Result ret = ComO2Result.FAIL;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(mGetUserList), $"{serverUserName}|{new string('*', serverUserPassword.Length)}");

        var oAC = new O2TokenAuthController(url);

        string token = oAC.GetAuthToken(serverUserName, serverUserPassword, true);
        if (string.IsNullOrEmpty(token)) return ComO2Result.FAIL;

        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/cgm/user/list");
        request.Method = "GET";
        request.Headers.Add("Authorization", "Bearer " + token);
        byte[] data = new byte[] { };
        request.ContentType = "text/xml; charset=utf-8";
        request.ContentLength = data.Length;

        var cancelToken = new CancellationTokenSource();
        // As in mGetStatistic, the wait ends when either handle is signalled, and a signalled
        // cancellation throws before EndGetResponse.
        var asyncResult = O2TokenAuthController.BeginGetResponse(request);
        WaitHandle.WaitAny(new[] { cancelToken.Token.WaitHandle, asyncResult.AsyncWaitHandle });
        cancelToken.Token.ThrowIfCancellationRequested();

        using (var response = request.EndGetResponse(asyncResult))
        {
          using (var memory = new MemoryStream())
          {
            using (var stream = response.GetResponseStream())
            {
              var buffer = new byte[4096];
              copy(stream, memory, buffer);
            }
            string responseFromServer = Encoding.UTF8.GetString(memory.ToArray());
            TraceHelper.WriteLine(this, "", nameof(mGetUserList) + " response", responseFromServer);
            try
            {
              responseFromServerJson = Newtonsoft.Json.Linq.JObject.Parse(responseFromServer);
            }
            catch
            {
              // A body that is not a JSON object ends in the WEB_UNKNOWN_ERROR dialog below.
              throw new System.Net.WebException(Localizer.Exception("CGM_ERROR_RESPONSE"));
            }
          }
        }
        return ComO2Result.OK;
      }
      catch (WebException ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mGetUserList), ex);
        if (ex.Status == WebExceptionStatus.NameResolutionFailure)
          FormBase.ShowError(null, Localizer.Exception("WEB_NOT_CONNECTED"));
        else if (ex.Status == WebExceptionStatus.ProtocolError)
        {
          if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized)
            return ComO2Result.NEWLOGIN;   //   SHOW LOGIN WINDOW AND EXECUTE THIS METHOD AGAIN
          else
          {
            using (var stream = new StreamReader(ex.Response.GetResponseStream()))
            {
              string errMsg = ex.Message;
              try
              {
                if (Newtonsoft.Json.Linq.JObject.Parse(stream.ReadToEnd()).TryGetValue("message", out JToken msg) && msg.Type != JTokenType.Null)
                  errMsg = translateErrMsg(msg.ToString());
              }
              catch
              {
              }
              finally
              {
                TraceHelper.WriteLine(this, "x", nameof(mGetUserList), errMsg);
                // Shown from finally, so the dialog appears whether or not the error body parsed.
                FormBase.ShowError(null, Localizer.Exception("WEB_COMMUNICATION_FAILED", errMsg));
              }
            }
          }
        }
        else
          FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mGetUserList), ex);
        CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
      }
      TraceHelper.WriteLine(this, "-", nameof(mGetUserList));
      return ret;
    }


    /// <summary>
    /// Změnit heslo
    /// </summary>
    public bool ChangePassword(string serverUserName, string serverUserPassword, string serverUserNewPassword)
    {
      bool ret = false;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(ChangePassword), $"{serverUserName}|{new string('*', serverUserPassword.Length)}|{new string('*', serverUserNewPassword.Length)}");

        ComO2Result cres = mChangePassword(serverUserName, serverUserPassword, serverUserNewPassword);
        if (cres == ComO2Result.NEWLOGIN)
        {
          var oAC = new O2TokenAuthController(url);
          oAC.ClearAuthTokenInCache(serverUserName, serverUserPassword);
          // The retry still authenticates with the current password, since the change has not been
          // confirmed yet.
          cres = mChangePassword(serverUserName, serverUserPassword, serverUserNewPassword);
        }
        ret = cres == ComO2Result.OK;
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(ChangePassword), ex);
        throw;
      }
      TraceHelper.WriteLine(this, "-", nameof(ChangePassword));
      return ret;
    }


    /// <summary>
    /// Změnit heslo
    /// </summary>
    ComO2Result mChangePassword(string serverUserName, string serverUserPassword, string serverUserNewPassword)
    {
      ComO2Result ret = ComO2Result.FAIL;
      try
      {
        TraceHelper.WriteLine(this, "+", nameof(mChangePassword), $"{serverUserName}|{new string('*', serverUserPassword.Length)}|{new string('*', serverUserNewPassword.Length)}");

        var oAC = new O2TokenAuthController(url);

        // The token is obtained with the current password, so it must still be valid at this
        // point.
        string token = oAC.GetAuthToken(serverUserName, serverUserPassword, true);
        if (string.IsNullOrEmpty(token)) return ComO2Result.FAIL;

        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/cgm/user/changePassword");
        request.Method = "POST";
        request.Headers.Add("Authorization", "Bearer " + token);

        // The body is a single-property object, {"value":"..."}, with the new password escaped by
        // the JSON serializer.
        var output = JsonConvert.SerializeObject(new { value = serverUserNewPassword });
        var data = new UTF8Encoding().GetBytes(output);
        request.ContentType = "application/json";
        // Byte count of the UTF-8 body, so non-ASCII characters in the password add more than one
        // byte each.
        request.ContentLength = data.Length;
        using (var stream = request.GetRequestStream())
          stream.Write(data, 0, data.Length);

        using (var response = request.GetResponse())
        {
          using (var memory = new MemoryStream())
          {
            using (var stream = response.GetResponseStream())
            {
              var buffer = new byte[4096];
              copy(stream, memory, buffer);
            }
            string responseFromServer = Encoding.UTF8.GetString(memory.ToArray());
            // Traced only; ResponseFromServerJson is left unchanged by this call.
            TraceHelper.WriteLine(this, "", nameof(mChangePassword) + " response", responseFromServer);
          }
        }

        return ComO2Result.OK;
      }
      catch (WebException ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mChangePassword), ex);
        if (ex.Status == WebExceptionStatus.NameResolutionFailure)
          FormBase.ShowError(null, Localizer.Exception("WEB_NOT_CONNECTED"));
        else if (ex.Status == WebExceptionStatus.ProtocolError)
        {
          if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized)
            return ComO2Result.NEWLOGIN;   //   SHOW LOGIN WINDOW AND EXECUTE THIS METHOD AGAIN
          else
          {
            using (var stream = new StreamReader(ex.Response.GetResponseStream()))
            {
              string errMsg = ex.Message;
              try
              {
                if (Newtonsoft.Json.Linq.JObject.Parse(stream.ReadToEnd()).TryGetValue("message", out JToken msg) && msg.Type != JTokenType.Null)
                  errMsg = translateErrMsg(msg.ToString());
              }
              catch
              {
              }
              finally
              {
                TraceHelper.WriteLine(this, "x", nameof(mChangePassword), errMsg);
                FormBase.ShowError(null, Localizer.Exception("WEB_COMMUNICATION_FAILED", errMsg));
              }
            }
          }
        }
        else
          FormBase.ShowError(null, Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message));
      }
      catch (Exception ex)
      {
        TraceHelper.WriteLine(this, "x", nameof(mChangePassword), ex);
        CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true), null, null);
      }
      TraceHelper.WriteLine(this, "-", nameof(mChangePassword));
      return ret;
    }



    /// <summary>
    /// Reads source until Read returns 0, writing exactly bytesRead each time, then flushes
    /// destination; a 10000-byte body read in full chunks arrives as 4096, 4096 and 1808 bytes, and
    /// shorter reads just take more rounds.
    /// </summary>
    private void copy(Stream source, Stream destination, byte[] buffer)
    {
      if (source == null)
        throw new ArgumentNullException("source");
      if (destination == null)
        throw new ArgumentNullException("destination");
      if (buffer == null)
        throw new ArgumentNullException("buffer");
      // Buffers under 128 bytes are rejected; every caller in this class passes 4096.
      if (buffer.Length < 128)
        throw new ArgumentException("Buffer is too small", "buffer");
      bool copying = true;
      while (copying)
      {
        int bytesRead = source.Read(buffer, 0, buffer.Length);
        if (bytesRead > 0)
        {
          destination.Write(buffer, 0, bytesRead);
        }
        else
        {
          // Flush runs once, after the last read, when the source reports end of stream.
          destination.Flush();
          copying = false;
        }
      }
    }

    /// <summary>
    /// Replaces the server's phone-number pattern error with a Czech message telling the user to
    /// check the numbers, that only +420 and +421 prefixes are supported, and that other
    /// destinations cannot currently be sent to; any other text is returned unchanged.
    /// </summary>
    private string translateErrMsg(string errMsg)
    {
      // Both fragments must occur in the text; the single & evaluates both Contains calls, and
      // errMsg is never null here because callers pass the string form of a non-null token.
      if (errMsg.Contains("Number with value") & errMsg.Contains("fails to match the required pattern:"))
        return "Ověřte správnost telefonních čísel u zasílaných SMS zpráv. Podporované jsou české a slovenské předvolby +420 nebo +421. " +
               "Do jiných destinací není v současné době možné SMS zprávy odesílat.";
      return errMsg;
    }

  }
}
