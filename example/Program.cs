// Example host: does the host program's part (new Starter, ProductName, ConfigXML, Initialize, OpenDB or
// CreateAdamPersistor, Login, the token and customer-data services) and runs the one job its command line names.
// Usage: mono SmsHost.exe <gateway-url> <db-folder> <config.xml> [adam|dentist] <job> [input…]
// The init document is init.xml beside config.xml; {url} and {db} in the input files stand for the first two arguments,
// {product} for the product (PCDOKTOR, ADAM or DENTIST).
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HostServices;
using SytaNor.Sms;

static class Program
{
    /// <summary>
    /// Set once at the start of Main and read by Input; db holds the full path of the second
    /// argument, and product keeps its default unless the optional fourth argument replaces it in
    /// upper case.
    /// </summary>
    private static string url, db, product = "PCDOKTOR";
    /// <summary>
    /// Running total of ReceiveSmsFinished events; Wait compares it with its polls argument, so the
    /// thresholds in the receive job are cumulative (1, then 2).
    /// </summary>
    private static int finished;

    private static Stream Input(string path)
    {
        // Placeholders are replaced in the order {url}, {db}, {product} on the whole file text,
        // then re-encoded as UTF-8 into a new stream at position 0; {db}/in.xml becomes
        // /tmp/d/in.xml when db is /tmp/d.
        return new MemoryStream(Encoding.UTF8.GetBytes(File.ReadAllText(path).Replace("{url}", url).Replace("{db}", db).Replace("{product}", product)));
    }

    private static void Print(MemoryStream result)
    {
        // ToArray copies the whole buffer whatever the stream's Position, so the jobs need not
        // rewind result before printing.
        Console.WriteLine(Encoding.UTF8.GetString(result.ToArray()));
    }

    /// <summary>Pumps the window messages (the receiver's timer) until a poll finished or the seconds are up.</summary>
    private static void Wait(int polls, int seconds)
    {
        // The deadline is fixed once; with seconds 0 the loop normally ends at once, and with
        // polls int.MaxValue only the deadline can end it.
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (finished < polls && DateTime.Now < end)
        {
            // DoEvents processes pending window messages on this thread, which lets the Finished
            // handler run while Main waits; the sleep keeps the loop from spinning.
            Application.DoEvents();
            Thread.Sleep(50);
        }
    }

    [STAThread]
    private static int Main(string[] args)
    {
        // These lines run before the try, so too few arguments end the process with an unhandled
        // exception instead of exit code 1.
        url = args[0];
        db = Path.GetFullPath(args[1]);
        // Index 3 is either one of the two product words or the job: for url db cfg.xml view
        // msg.xml, i stays 3, job is view and a is [msg.xml]; a product word shifts the job to
        // index 4.
        int i = 3;
        if (args[i] == "adam" || args[i] == "dentist")
        {
            product = args[i++].ToUpperInvariant();
        }
        string job = args[i];
        string[] a = args.Skip(i + 1).ToArray();
        Directory.CreateDirectory(db);
        var result = new MemoryStream();
        try
        {
            using (var starter = new Starter())
            {
                starter.ReceiveSmsFailExceptionRequested += (s, e) => { Console.Error.WriteLine(e.Exception); e.Handled = true; };
                starter.ReceiveSmsShowErrorRequested += (s, e) => { Console.Error.WriteLine(e.Exception.Message); e.Handled = true; };
                starter.ReceiveSmsFinished += (s, e) => finished++;
                // Fields joined by '|': the product, ADMIN and two fixed values; the config job
                // prints the string back.
                starter.ProductName = product + "|ADMIN|{5B0E2D7C-3A41-4C55-9F1E-2C6A8B7D9E01}|A1";
                // Only {url} is replaced in the configuration text, unlike Input, which also fills
                // {db} and {product}.
                starter.ConfigXML = File.ReadAllText(args[2]).Replace("{url}", url);
                // init.xml is looked up beside the full path of the configuration file and gets
                // all three placeholders.
                starter.Initialize(Input(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[2])), "init.xml")));
                // The product chosen on the command line decides between creating a persistor in
                // the folder and opening the database there.
                if (product == "ADAM")
                {
                    starter.CreateAdamPersistor(db, "1");
                }
                else
                {
                    starter.OpenDB(db);
                }
                starter.Login("1");
                starter.SetTokenService(new TokenService("TEST"));
                starter.SetCustomerDataService(new CustomerDataService(true));
                switch (job)
                {
                    case "config":
                        Console.WriteLine(starter.ProductName);
                        Console.WriteLine(starter.ConfigXML);
                        break;
                    case "send":
                    case "autonom":
                        starter.SendSMS(0, Input(a[0]), result);
                        Print(result);
                        break;
                    case "view":
                        starter.ViewSMS(0, Input(a[0]));
                        break;
                    case "status":
                        Console.WriteLine(starter.GetSmsStatus(a[0]));
                        break;
                    case "statuses":
                        starter.GetSmsDeliveryStatuses(a[0], result);
                        Print(result);
                        break;
                    case "refresh":
                        starter.RefreshSmsDeliveryStatus(a.Length > 0 ? a[0] : "7", a.Length > 1 ? a[1] : "");
                        break;
                    case "credit":
                        starter.GetKreditInfo(0, result);
                        Print(result);
                        break;
                    case "phrases":
                        starter.ImportPhrases(Input(a[0]));
                        break;
                    case "configdialog":
                        starter.ShowConfigDialog(0);
                        Console.WriteLine(starter.ConfigXML);
                        break;
                    case "deleteprefs":
                        starter.DeleteUserPreferences();
                        break;
                    case "migration":
                        Console.WriteLine(starter.GetMigrationStatus());
                        break;
                    case "receive":
                        // Starts receiving, waits up to 30 s for the first Finished event, prints
                        // the count, stays for the optional seconds in a[1] (ended only by time),
                        // then suspends, resumes and waits up to 30 s for a second Finished before
                        // stopping; a non-numeric a[1] makes int.Parse throw, giving exit code 1.
                        starter.ReceiveSMSStart(0, Input(a[0]));
                        Wait(1, 30);
                        Console.WriteLine("received: {0}", starter.CountReceivedSMS(false));
                        Wait(int.MaxValue, a.Length > 1 ? int.Parse(a[1]) : 0);
                        starter.ReceiveSMSSuspend();
                        starter.ReceiveSMSResume();
                        Wait(2, 30);
                        starter.ReceiveSMSStop();
                        break;
                    case "counts":
                        Console.WriteLine("received: {0}, to send: {1}", starter.CountReceivedSMS(true), starter.CountSMSToSend(true, true));
                        break;
                    default:
                        Console.Error.WriteLine("unknown job: " + job);
                        // Returning here still disposes starter through using, but CloseDB is
                        // skipped.
                        return 2;
                }
                starter.CloseDB();
            }
            return 0;
        }
        catch (Exception ex)
        {
            // Any exception from setup or a job ends with exit code 1; a finished job gives 0 and
            // an unknown job 2.
            Console.Error.WriteLine(ex);
            return 1;
        }
    }
}
