// Stand-in for the SMS gateway and for the booking service, which cannot be had. It is not the real
// service: it serves on 127.0.0.1 the calls SytaNor.Sms makes and keeps its state in memory while it runs.
// Start: mono SmsGatewayStub.exe <port> <accounts-file> [delivery-delay-seconds, default 2]
// Accounts file: one account a line, "login;password[;migration[;email]]", '#' starts a comment;
// migration: '-' not marked (default), 'new' or 'existing' (marked, new or existing portal account), 'done'.
// Gateway calls: O2 JSON under /cgm/..., the XML protocol (POST <SmsServices> to any other path),
// GET/POST /account-to-migration/{id}[/status] (Basic auth). Booking service: SOAP 1.1 GetSchedulledMessages
// on /eBooking/ and /eCommunication/. Own calls: POST /stub/topup {"login","amount"} (credit starts at 0),
// POST /stub/incoming {"login","aNumber","text"[,"bNumber"]}, POST /stub/ebooking <DataArray><DataItem …/></DataArray>.
// Status texts: entered (accepted), scheduled (before sendAt), sent, delivered (delay after sending), rejected.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using Newtonsoft.Json.Linq;

class Account {
    public string Login, Password, Migration = "-", Email = "";
    public int Credit;
    public List<KeyValuePair<DateTime, int>> History = new List<KeyValuePair<DateTime, int>>();
}
class Message {
    public string Id, ClientSmsId, Number, Text;
    public Account Account;
    public DateTime Entered, SendAt;    // UTC
    public int ErrorCode = -1;          // -1 accepted, else the XML status code of the refusal
}
class Incoming {
    public string Id, ANumber, BNumber, Text;
    public Account Account;
    public DateTime ReceivedAt;         // UTC
    public bool Read;
}
class HttpError : Exception {
    public int Code;
    public JObject Body;
    public HttpError(int code, string message, JObject body = null) : base(message) { Code = code; Body = body ?? new JObject { ["message"] = message }; }
}

static class Program {
    const string Ns = "http://cz.cgm.com/";
    static readonly object sync = new object();
    static readonly List<Account> accounts = new List<Account>();
    static readonly Dictionary<string, KeyValuePair<Account, DateTime>> tokens = new Dictionary<string, KeyValuePair<Account, DateTime>>();
    static readonly List<Message> messages = new List<Message>();
    static readonly List<Incoming> incoming = new List<Incoming>();
    static readonly List<XmlElement> scheduled = new List<XmlElement>();
    static readonly XmlDocument store = new XmlDocument();
    static int deliveryDelay = 2;

    static void Main(string[] args) {
        if (args.Length < 2) { Console.Error.WriteLine("usage: SmsGatewayStub.exe <port> <accounts-file> [delivery-delay-seconds]"); Environment.Exit(2); }
        if (args.Length > 2) deliveryDelay = int.Parse(args[2]);
        foreach (string raw in File.ReadAllLines(args[1])) {
            string line = raw.Split('#')[0].Trim();
            if (line.Length == 0) continue;
            string[] f = line.Split(';');
            accounts.Add(new Account { Login = f[0].Trim(), Password = f[1].Trim(), Migration = f.Length > 2 ? f[2].Trim() : "-", Email = f.Length > 3 ? f[3].Trim() : "" });
        }
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("SmsGatewayStub listening on http://127.0.0.1:" + args[0] + " with " + accounts.Count + " accounts");
        while (true) {
            HttpListenerContext ctx = listener.GetContext();
            Task.Run(() => Handle(ctx));
        }
    }

    static void Handle(HttpListenerContext ctx) {
        int code = 200;
        string type = "application/json", body;
        try {
            string text;
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) text = reader.ReadToEnd().TrimStart('\uFEFF');
            lock (sync) body = Route(ctx.Request, text, ref type);
        } catch (HttpError e) {
            code = e.Code; body = e.Body.ToString();
        } catch (Exception e) {
            code = 400; body = new JObject { ["message"] = e.Message }.ToString();
        }
        byte[] data = Encoding.UTF8.GetBytes(body);
        // A 401 from this stub carries no WWW-Authenticate header, which HTTP requires with every
        // 401 response.
        ctx.Response.StatusCode = code;
        ctx.Response.ContentType = type + "; charset=utf-8";
        ctx.Response.ContentLength64 = data.Length;
        ctx.Response.OutputStream.Write(data, 0, data.Length);
        ctx.Response.Close();
    }

    static string Route(HttpListenerRequest req, string text, ref string type) {
        string path = req.Url.AbsolutePath.TrimEnd('/'), m = req.HttpMethod;
        string[] seg = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        if (path.StartsWith("/stub/")) return Own(seg[1], text);
        if (path.StartsWith("/account-to-migration/")) return Migration(req, m, seg, text);
        // A failure in Booking still ends as status 400 with a JSON body labelled text/xml. SOAP
        // 1.1 requires HTTP 500 with a SOAP Fault instead.
        if (path == "/eBooking" || path == "/eCommunication") { type = "text/xml"; return Booking(text); }
        if (path == "/cgm/login") return Login(JObject.Parse(text));
        if (path.StartsWith("/cgm/")) {
            Account a = Authorize(req);
            DateTime now = DateTime.UtcNow;
            if (path == "/cgm/sms/send" && m == "POST") return Send(a, JArray.Parse(text), now);
            if (path == "/cgm/statistics") return Statistics(a, req.QueryString["creditHistoryFrom"]);
            if (path == "/cgm/sms/list") return new JObject { ["messages"] = new JArray(messages.Where(x => x.Account == a && InPeriod(x.Entered, req)).Select(x => StatusJson(x, now))) }.ToString();
            if (path == "/cgm/user/list") return new JObject { ["users"] = new JArray(new JObject { ["username"] = a.Login }) }.ToString();
            if (path == "/cgm/user/changePassword" && m == "POST") return ChangePassword(a, JObject.Parse(text));
            if (path == "/cgm/received-sms/list") return ReceivedList(a, req);
            if (seg.Length == 4 && seg[1] == "received-sms" && seg[3] == "markAsRead" && m == "PATCH") {
                Incoming i = incoming.FirstOrDefault(x => x.Account == a && x.Id == seg[2]);
                if (i == null) throw new HttpError(404, "Received SMS " + seg[2] + " not found");
                i.Read = true;
                return "{}";
            }
            if (seg.Length == 3 && seg[1] == "sms" && m == "GET") {
                Message msg = messages.FirstOrDefault(x => x.Account == a && x.Id == seg[2]);
                if (msg == null) throw new HttpError(404, "SMS " + seg[2] + " not found");
                return StatusJson(msg, now).ToString();
            }
            throw new HttpError(404, "Unknown call " + m + " " + path);
        }
        if (m == "POST") { type = "text/xml"; return Xml(text); }
        throw new HttpError(404, "Unknown call " + m + " " + path);
    }

    // ---- O2 JSON ----
    static string Login(JObject o) {
        Account a = accounts.FirstOrDefault(x => x.Login == (string)o["username"] && x.Password == (string)o["password"]);
        if (a == null) throw new HttpError(401, "Invalid username or password");
        string token = Guid.NewGuid().ToString("N");
        tokens[token] = new KeyValuePair<Account, DateTime>(a, DateTime.UtcNow.AddSeconds(3600));
        return new JObject { ["token"] = token, ["expiresIn"] = 3600 }.ToString();
    }

    static Account Authorize(HttpListenerRequest req) {
        string h = req.Headers["Authorization"] ?? "";
        KeyValuePair<Account, DateTime> t;
        if (!h.StartsWith("Bearer ") || !tokens.TryGetValue(h.Substring(7), out t) || t.Value < DateTime.UtcNow) throw new HttpError(401, "Invalid or expired token");
        return t.Key;
    }

    static string Send(Account a, JArray items, DateTime now) {
        if (items.Count == 0 || items.Count > 20) throw new HttpError(400, "Between 1 and 20 messages are allowed in one request");
        foreach (JObject o in items) {
            string number = (string)o["bNumber"] ?? "";
            if (!Regex.IsMatch(number, @"^00(420|421)\d{9}$")) throw new HttpError(400, "Number with value " + number + " fails to match the required pattern: ^00(420|421)\\d{9}$");
            if (string.IsNullOrEmpty((string)o["text"]) || (string)o["messageType"] != "SMS") throw new HttpError(400, "Text and messageType SMS are required");
        }
        var reply = new JArray();
        foreach (JObject o in items) {
            string sendAt = (string)o["sendAt"];
            var msg = new Message { Id = Guid.NewGuid().ToString(), Account = a, Number = (string)o["bNumber"], Text = (string)o["text"], Entered = now,
                SendAt = string.IsNullOrEmpty(sendAt) ? now : DateTimeOffset.FromUnixTimeSeconds(long.Parse(sendAt)).UtcDateTime };
            Accept(msg, now);
            reply.Add(new JObject { ["messageId"] = msg.Id, ["status"] = msg.ErrorCode < 0 ? "entered" : "rejected" });
        }
        return new JObject { ["messages"] = reply }.ToString();
    }

    // Debits the parts from the credit or refuses the message (code 5) when the credit is short; keeps it either way.
    static void Accept(Message msg, DateTime now) {
        int parts = Parts(msg.Text);
        if (msg.ErrorCode < 0 && msg.Account.Credit < parts) msg.ErrorCode = 5;
        if (msg.ErrorCode < 0) SetCredit(msg.Account, msg.Account.Credit - parts, now);
        messages.Add(msg);
    }

    // 160 characters a part, |^{}[]~\ counted twice; 70 a part when any character lies beyond '~'.
    static int Parts(string text) {
        if (text.Any(c => c > '~')) return (text.Length + 69) / 70;
        return (text.Length + text.Count(c => "|^{}[]~\\".IndexOf(c) >= 0) + 159) / 160;
    }

    static void SetCredit(Account a, int credit, DateTime now) {
        a.Credit = credit;
        a.History.Add(new KeyValuePair<DateTime, int>(now, credit));
    }

    static string Status(Message m, DateTime now) {
        return m.ErrorCode >= 0 ? "rejected" : now < m.SendAt ? "scheduled" : now < m.SendAt.AddSeconds(deliveryDelay) ? "sent" : "delivered";
    }

    static long Unix(DateTime utc) { return new DateTimeOffset(utc, TimeSpan.Zero).ToUnixTimeSeconds(); }

    static JObject StatusJson(Message m, DateTime now) {
        string status = Status(m, now);
        return new JObject { ["messageId"] = m.Id, ["status"] = status, ["sendAt"] = Unix(m.SendAt),
            ["deliveredAt"] = status == "delivered" ? (JToken)Unix(m.SendAt.AddSeconds(deliveryDelay)) : JValue.CreateNull() };
    }

    static string Statistics(Account a, string from) {
        DateTime since = string.IsNullOrEmpty(from) ? DateTime.MinValue : DateTime.Parse(from).ToUniversalTime();
        var history = a.History.Where(h => h.Key >= since).Reverse().Select(h => new JObject { ["date"] = h.Key.ToLocalTime().ToString("s"), ["value"] = h.Value });
        return new JObject { ["credit"] = a.Credit, ["creditHistory"] = new JArray(history) }.ToString();
    }

    static string ChangePassword(Account a, JObject o) {
        string value = (string)o["value"];
        if (string.IsNullOrWhiteSpace(value)) throw new HttpError(400, "The new password must not be empty");
        a.Password = value;
        foreach (string t in tokens.Where(t => t.Value.Key == a).Select(t => t.Key).ToList()) tokens.Remove(t);
        return "{}";
    }

    static bool InPeriod(DateTime utc, HttpListenerRequest req) {
        string from = req.QueryString["timeFrom"], to = req.QueryString["timeTo"];
        DateTime local = utc.ToLocalTime();
        return (string.IsNullOrEmpty(from) || local >= DateTime.Parse(from)) && (string.IsNullOrEmpty(to) || local <= DateTime.Parse(to));
    }

    static string ReceivedList(Account a, HttpListenerRequest req) {
        bool unreadOnly = req.QueryString["filter[read]"] == "false";
        var list = incoming.Where(i => i.Account == a && InPeriod(i.ReceivedAt, req) && !(unreadOnly && i.Read)).Select(i => new JObject {
            ["messageId"] = i.Id, ["aNumber"] = i.ANumber, ["bNumber"] = i.BNumber, ["messageType"] = "SMS", ["text"] = i.Text, ["receivedAt"] = Unix(i.ReceivedAt), ["read"] = i.Read });
        return new JObject { ["messages"] = new JArray(list) }.ToString();
    }

    // ---- XML protocol ----
    static string Xml(string text) {
        var doc = new XmlDocument { XmlResolver = null };
        doc.LoadXml(text);
        string kind = doc.SelectSingleNode("/SmsServices/DataHeader/DataType")?.InnerText;
        Account a = accounts.FirstOrDefault(x => x.Login == doc.SelectSingleNode("/SmsServices/DataHeader/UserName")?.InnerText && x.Password == doc.SelectSingleNode("/SmsServices/DataHeader/Password")?.InnerText);
        if (a == null) throw new HttpError(401, "Invalid username or password");
        var reply = new XmlDocument();
        XmlElement array = (XmlElement)reply.AppendChild(reply.CreateElement("SmsServices")).AppendChild(reply.CreateElement("DataArray"));
        DateTime now = DateTime.UtcNow;
        switch (kind) {
            case "SMS":
                foreach (XmlElement item in doc.SelectNodes("/SmsServices/DataArray/DataTemplate/DataItem")) {
                    string number = item["MobileTerminate"]?.InnerText ?? "", sendTime = item["SendTime"]?.InnerText;
                    var msg = new Message { Id = Guid.NewGuid().ToString(), ClientSmsId = item["SmsId"].InnerText, Account = a, Number = number, Text = item["Text"]?.InnerText ?? "", Entered = now,
                        SendAt = string.IsNullOrEmpty(sendTime) ? now : DateTime.ParseExact(sendTime, "yyyyMMddHHmmss", null).ToUniversalTime() };
                    if (!Regex.IsMatch(number, @"^(420|421)?\d{9}$")) msg.ErrorCode = 2;
                    else if (msg.Text.Length == 0) msg.ErrorCode = 5;
                    Accept(msg, now);
                    Item(array, "SmsId", msg.ClientSmsId, "Status", msg.ErrorCode < 0 ? "0" : msg.ErrorCode.ToString());
                }
                break;
            case "SMS-Status":
                foreach (XmlNode id in doc.SelectNodes("/SmsServices/DataArray/SmsId")) {
                    Message m = messages.LastOrDefault(x => x.Account == a && x.ClientSmsId == id.InnerText);
                    string status = m == null ? "15" : m.ErrorCode >= 0 ? m.ErrorCode.ToString() : Status(m, now) == "delivered" ? "0" : "-1";
                    Item(array, "SmsId", id.InnerText, "Status", status, "Delivered", status == "0" ? m.SendAt.AddSeconds(deliveryDelay).ToLocalTime().ToString("yyyyMMddHHmmss") : "");
                }
                break;
            case "SMS-Account":
                array.AppendChild(reply.CreateElement("RemainingSms")).InnerText = a.Credit.ToString();
                array.AppendChild(reply.CreateElement("SmsPriceToCZ")).InnerText = "1.20K";
                break;
            case "UserReceiveSMS":
                foreach (Incoming i in incoming.Where(x => x.Account == a && !x.Read))
                    Item(array, "SmsId", i.Id, "MobileOriginate", i.ANumber, "MobileTerminate", i.BNumber, "Text", i.Text, "ReceiveTime", i.ReceivedAt.ToLocalTime().ToString("yyyyMMddHHmmss"));
                break;
            case "StatusReceiveSMS":
                foreach (XmlNode id in doc.SelectNodes("/SmsServices/DataArray/DataItem/SmsId")) {
                    Incoming i = incoming.FirstOrDefault(x => x.Account == a && x.Id == id.InnerText);
                    if (i != null) i.Read = true;
                    Item(array, "SmsId", id.InnerText, "Status", i == null ? "15" : "0");
                }
                break;
            default:
                throw new HttpError(400, "Unknown DataType " + kind);
        }
        return reply.OuterXml;
    }

    static void Item(XmlElement array, params string[] nameValue) {
        XmlElement item = (XmlElement)array.AppendChild(array.OwnerDocument.CreateElement("DataItem"));
        for (int i = 0; i < nameValue.Length; i += 2) item.AppendChild(array.OwnerDocument.CreateElement(nameValue[i])).InnerText = nameValue[i + 1];
    }

    // ---- migration (Basic auth of the account; the path id is the tail of its login) ----
    static string Migration(HttpListenerRequest req, string method, string[] seg, string text) {
        string h = req.Headers["Authorization"] ?? "";
        string[] cred = h.StartsWith("Basic ") ? Encoding.Default.GetString(Convert.FromBase64String(h.Substring(6))).Split(new[] { ':' }, 2) : new string[0];
        Account a = accounts.FirstOrDefault(x => cred.Length == 2 && x.Login == cred[0] && x.Password == cred[1]);
        if (a == null) throw new HttpError(401, "Invalid username or password");
        if (seg.Length < 2 || seg[1].Length == 0 || !a.Login.EndsWith(seg[1]) || a.Migration == "-") throw new HttpError(404, "The account is not marked for migration");
        if (a.Migration == "done") throw new HttpError(406, "Already migrated", new JObject { ["status"] = "ALREADYDONE", ["email"] = a.Email });
        var portal = new JObject { ["newAccount"] = a.Migration == "new", ["email"] = a.Email };
        if (method == "GET" && seg.Length == 3 && seg[2] == "status") return new JObject { ["status"] = "TRUE", ["accountLordaVia"] = portal }.ToString();
        if (method != "POST" || seg.Length != 2) throw new HttpError(404, "Unknown migration call");
        JObject o = JObject.Parse(text);
        var migrated = new Account { Login = "cgm" + seg[1], Password = Guid.NewGuid().ToString("N").Substring(0, 10) };
        SetCredit(migrated, (int)o["konzultaCredit"], DateTime.UtcNow);
        accounts.Add(migrated);
        a.Migration = "done";
        if ((bool)portal["newAccount"]) portal["password"] = Guid.NewGuid().ToString("N").Substring(0, 10);
        return new JObject { ["accountLordaVia"] = portal, ["accountCGMesky"] = new JObject { ["userID"] = migrated.Login, ["password"] = migrated.Password } }.ToString();
    }

    // ---- booking service (SOAP 1.1) ----
    static string Booking(string text) {
        var doc = new XmlDocument();
        doc.LoadXml(text);
        var ns = new XmlNamespaceManager(doc.NameTable);
        ns.AddNamespace("c", Ns);
        DateTime from = DateTime.Parse(doc.SelectSingleNode("//c:GetSchedulledMessages/c:datumOd", ns).InnerText).Date;
        DateTime to = DateTime.Parse(doc.SelectSingleNode("//c:GetSchedulledMessages/c:datumDo", ns).InnerText).Date;
        var reply = new XmlDocument();
        string soap = "http://schemas.xmlsoap.org/soap/envelope/";
        XmlElement result = (XmlElement)reply.AppendChild(reply.CreateElement("s", "Envelope", soap)).AppendChild(reply.CreateElement("s", "Body", soap))
            .AppendChild(reply.CreateElement("GetSchedulledMessagesResponse", Ns)).AppendChild(reply.CreateElement("GetSchedulledMessagesResult", Ns));
        XmlElement array = (XmlElement)result.AppendChild(reply.CreateElement("Data", Ns)).AppendChild(reply.CreateElement("VirtualSmsList", Ns)).AppendChild(reply.CreateElement("DataArray"));
        foreach (XmlElement item in scheduled) {
            DateTime validFrom;
            if (!DateTime.TryParse(item.GetAttribute("ValidFrom"), out validFrom) || (validFrom.Date >= from && validFrom.Date <= to))
                array.AppendChild(reply.ImportNode(item, true));
        }
        return reply.OuterXml;
    }

    // ---- the stand-in's own calls ----
    static string Own(string call, string text) {
        DateTime now = DateTime.UtcNow;
        if (call == "ebooking") {
            var doc = new XmlDocument();
            doc.LoadXml(text);
            foreach (XmlElement item in doc.SelectNodes("//DataItem")) scheduled.Add((XmlElement)store.ImportNode(item, true));
            return new JObject { ["scheduled"] = scheduled.Count }.ToString();
        }
        JObject o = JObject.Parse(text);
        Account a = accounts.FirstOrDefault(x => x.Login == (string)o["login"]);
        if (a == null) throw new HttpError(404, "Unknown account " + (string)o["login"]);
        if (call == "topup") {
            SetCredit(a, a.Credit + (int)o["amount"], now);
            return new JObject { ["credit"] = a.Credit }.ToString();
        }
        if (call == "incoming") {
            var i = new Incoming { Id = Guid.NewGuid().ToString(), Account = a, ANumber = (string)o["aNumber"], BNumber = (string)o["bNumber"] ?? "", Text = (string)o["text"], ReceivedAt = now };
            incoming.Add(i);
            return new JObject { ["messageId"] = i.Id }.ToString();
        }
        throw new HttpError(404, "Unknown call " + call);
    }
}
