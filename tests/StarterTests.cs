using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.Tools;
using Xunit;

namespace SytaNor.Sms.Tests
{
    /// <summary>
    /// The jobs of Starter as a host calls them, against the gateway stand-in, on a database in a temporary folder.
    /// </summary>
    [Collection("Gateway")]
    public class StarterTests : TempFolder
    {
        /// <summary>
        /// One GUID for the whole run, static so every test shares it; it goes into the product
        /// name, the init XML, the keys of the received SMS and the phrase lookup, so those all
        /// match.
        /// </summary>
        private static readonly Guid Db = Guid.NewGuid();
        /// <summary>
        /// Gives the gateway's Url for the configuration and TopUp to put credit on the login
        /// "demo".
        /// </summary>
        private readonly GatewayFixture gateway;

        public StarterTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

        /// <summary>
        /// Product name and configuration are set before OpenDB, and Login("3") comes after it. The
        /// pipe-separated product name carries Db and "12", the same values later passed to
        /// FillKeys and LoadDataFromPhrases; the password "demo-heslo" is what
        /// CreditThatCannotBeReadStopsTheSend replaces.
        /// </summary>
        private Starter Start()
        {
            var starter = new Starter();
            starter.ProductName = "AMICUS|ADMIN|" + Db + "|12";
            starter.ConfigXML = "<configuration><Login>demo</Login><Password>demo-heslo</Password><Url>" + this.gateway.Url + "</Url><Provider>O2</Provider></configuration>";
            starter.OpenDB(this.folder);
            starter.Login("3");
            // A host that takes over the receiver's errors gets Starter's errors thrown instead of shown.
            starter.ReceiveSmsShowErrorRequested += (s, e) => { };
            return starter;
        }

        private static Stream Xml(string text)
        {
            // UTF-8 keeps the Czech letters of the inputs, and a MemoryStream built over a byte
            // array starts at position 0, so Starter reads it from the beginning.
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Every id gets a DataItem with the same user, patient, phone and text; bool is written as
        /// "True" or "False", so SendInput(true, id) yields AutonomMode='True' with one DataItem.
        /// </summary>
        private static string SendInput(bool autonom, params Guid[] ids)
        {
            string items = string.Concat(ids.Select(id => "<DataItem SmsId='" + id + "' IdUser='3' NameUser='Lékař' IdPac='7' InsurancePac='111' ForenamePac='Jan' SurnamePac='Novák' MobileTerm='601123456' Text='Zítra v 8:00 ordinace.'/>"));
            return "<Sms AutonomMode='" + autonom + "'><DataArray>" + items + "</DataArray><NewSms IdUser='3' NameUser='Lékař'/></Sms>";
        }

        private static XmlDocument Load(Stream stream)
        {
            var doc = new XmlDocument();
            // Starter leaves the result stream positioned after what it wrote; without the seek
            // XmlDocument.Load would find no root element and throw.
            stream.Seek(0, SeekOrigin.Begin);
            doc.Load(stream);
            return doc;
        }

        /// <summary>
        /// Runs a job that opens a form of the type, doing the action on it once it is shown, then closing it; every
        /// message box is answered Yes; returns the texts of the message boxes.
        /// </summary>
        private static List<string> WithForm<T>(Action<T> action, Action job) where T : Form
        {
            return Dialogs.Answering(DialogResult.Yes, () =>
            {
                // The shown-handler is registered before the job runs, so the form the job opens
                // is caught; the form is closed after the action so the job can return.
                Dialogs.WhenShown<T>(form => { action(form); form.Close(); });
                job();
            });
        }

        private static void Click(Control control, string handler)
        {
            // Calls a private event handler by reflection with the control as sender; a wrong
            // handler name makes GetMethod return null and the call throw.
            control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { control, EventArgs.Empty });
        }

        /// <summary>The send screen reads the credit in the background; O2 sends wait for it.</summary>
        private static void WaitForCredit(Control sendScreen)
        {
            // The private field "creditReader" is read by reflection because the screen does not
            // expose its background reader.
            var reader = (BackgroundWorker)sendScreen.GetType().GetField("creditReader", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sendScreen);
            DateTime end = DateTime.Now.AddSeconds(10);
            // Polls for at most 10 seconds; Application.DoEvents pumps the message queue so the
            // worker's completion can run on the UI thread. After the timeout the loop simply ends
            // without failing.
            while (reader.IsBusy && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Loads the screen with its filter on the given text and returns the number of rows.</summary>
        private static int Filtered(Control screen, string filter, string text)
        {
            // Controls are found by prefix plus filter name, so "NameTerm" checks chbNameTerm and
            // fills txtNameTerm before btnLoad runs the query.
            Dialogs.Find<CheckBox>(screen, "chb" + filter).Checked = true;
            Dialogs.Find<TextBox>(screen, "txt" + filter).Text = text;
            Dialogs.Find<Button>(screen, "btnLoad").PerformClick();
            return Dialogs.Find<DataGridView>(screen, "dataGridView").RowCount;
        }

        private void WaitForDelivery(Starter starter)
        {
            // Waits 1.5 seconds before asking for delivery statuses, so the status read afterwards
            // can already be the delivered one; "7" and "" are passed as they stand.
            Thread.Sleep(1500);
            starter.RefreshSmsDeliveryStatus("7", "");
        }

        [Fact]
        public void ConfigurationAndProductNameAreKept()
        {
            using (Starter starter = this.Start())
            {
                // The last argument makes the comparison ignore case.
                Assert.Equal("AMICUS|ADMIN|" + Db + "|12", starter.ProductName, true);
                Assert.Contains("<Url>" + this.gateway.Url + "</Url>", starter.ConfigXML);
                // Setting a text that is not XML must not leave the earlier login in the
                // configuration.
                starter.ConfigXML = "nic";
                Assert.DoesNotContain("demo", starter.ConfigXML);
            }
        }

        [Fact]
        public void SessionOpensLogsInAndCloses()
        {
            using (Starter starter = this.Start())
            {
                // Initializing with the AisDbid and type AMICUS creates sytanor.db3 in the
                // temporary folder.
                starter.Initialize(Xml("<Init><AisDbid>" + Db + "</AisDbid><aisDb><aisType>AMICUS</aisType></aisDb></Init>"));
                Assert.True(File.Exists(Path.Combine(this.folder, "sytanor.db3")));
                // A name given instead of an id like the "3" used in Start is refused with an
                // exception.
                Assert.ThrowsAny<Exception>(() => starter.Login("lékař"));
                starter.CloseDB();
                // Even after CloseDB, an unknown GUID's status reports UNKNOWN in its first
                // pipe-separated field.
                Assert.Equal("UNKNOWN", starter.GetSmsStatus(Guid.NewGuid().ToString()).Split('|')[0]);
            }
        }

        [Fact]
        public void AutonomousSendArchivesAndReportsDelivery()
        {
            this.gateway.TopUp("demo", 10);
            Guid id = Guid.NewGuid();
            using (Starter starter = this.Start())
            {
                // Past the maximum (none before the settings) the request is refused with one warning, and the dialog opens.
                List<string> refused = WithForm<MainFrm.MainFrm>(main => { }, () => starter.SendSMS(0, Xml(SendInput(true, Guid.NewGuid())), new MemoryStream()));
                // Exactly one message box starts with this text.
                Assert.Single(refused, text => text.StartsWith("SMS nelze automaticky odeslat."));

                // The settings dialog allows autonomous sending of up to 5 SMS.
                WithForm<ConfigFrm>(f => { ((NumericUpDown)f.Controls.Find("numMaxAutonomSms", true)[0]).Value = 5; f.DialogResult = DialogResult.OK; }, () => starter.ShowConfigDialog(0));
                var result = new MemoryStream();
                starter.SendSMS(0, Xml(SendInput(true, id)), result);
                // With the maximum at 5, one autonomous SMS is sent and its SmsId comes back in
                // the result.
                Assert.NotNull(Load(result).SelectSingleNode("/Sms/DataArray/DataItem[@SmsId='" + id + "']"));

                this.WaitForDelivery(starter);
                Assert.Equal("OK", starter.GetSmsStatus(id.ToString()).Split('|')[0]);

                var statuses = new MemoryStream();
                // The list holds the id twice and one value that is not a GUID; the single
                // matching DataItem shows the duplicate is reported once and the bad entry does
                // not stop the call.
                starter.GetSmsDeliveryStatuses(id + "," + id + ",neplatné", statuses);
                Assert.Single(Load(statuses).SelectNodes("/Sms/DataArray/DataItem[@Id='" + id + "']"));
            }
        }

        [Fact]
        public void DialogSendSendsTheQueueAndDeletedSmsStaysArchived()
        {
            this.gateway.TopUp("demo", 10);
            Guid sent = Guid.NewGuid();
            using (Starter starter = this.Start())
            {
                var result = new MemoryStream();
                var found = new List<int>();
                WithForm<MainFrm.MainFrm>(main =>
                {
                    // O2 sends wait for the credit, so the click comes only after the reader is
                    // done.
                    WaitForCredit(main.CtrSendSms);
                    Click(main.CtrSendSms, "btnOdesli_Click");

                    // The archive's and the received screen's filters match typed words with the spaces between them.
                    Dialogs.Find<Button>(main.CtrSendSms, "btnZalozkaOdeslane").PerformClick();
                    found.Add(Filtered(main.CtrStoreSms, "NameTerm", "novák jan"));
                    found.Add(Filtered(main.CtrStoreSms, "TextSms", "v 8:00"));
                    // A reply from the patient's number in international form is filled with keys
                    // matching Start's product name and saved straight through the persistor, so
                    // the received screen can find it by patient name.
                    var reply = new ReceiveSms.ReceivedSms();
                    reply.FillFromO2("00420601123456", "Ano", "o2-1", DateTime.Now, "", SmsEnviroment.CZ);
                    reply.FillKeys("demo", "AMICUS", Db, "12");
                    Inner(starter).GetPersistor().SaveToDosle(reply);
                    Dialogs.Find<Button>(main.CtrStoreSms, "btnZalozkaPrijate").PerformClick();
                    found.Add(Filtered(main.CtrReceivedSms, "NamePac", "novák jan"));
                }, () => starter.SendSMS(0, Xml(SendInput(false, sent)), result));
                Assert.NotNull(Load(result).SelectSingleNode("/Sms/DataArray/DataItem[@SmsId='" + sent + "']"));
                // Each of the three filters, on the archive twice and on received once, matched
                // one row.
                Assert.Equal(new[] { 1, 1, 1 }, found);

                // The archive opened by ViewSMS deletes the selected SMS.
                WithForm<MainFrm.MainFrm>(main => Click(main.CtrStoreSms, "btnVymaz_Click"), () => starter.ViewSMS(0, Xml("<Sms><View SmsId='" + sent + "'/></Sms>")));
                Assert.Equal("DELETED", starter.GetSmsStatus(sent.ToString()).Split('|')[0]);
            }
        }

        [Fact]
        public void CreditThatCannotBeReadStopsTheSend()
        {
            Guid id = Guid.NewGuid();
            using (Starter starter = this.Start())
            {
                // The gateway refuses the password, so the credit reads "---".
                starter.ConfigXML = starter.ConfigXML.Replace("demo-heslo", "jine-heslo");
                var result = new MemoryStream();
                List<string> messages = WithForm<MainFrm.MainFrm>(main => { WaitForCredit(main.CtrSendSms); Click(main.CtrSendSms, "btnOdesli_Click"); }, () => starter.SendSMS(0, Xml(SendInput(false, id)), result));
                // The send is stopped with this warning among the collected message boxes.
                Assert.Contains(Localizer.Message("WARNING_CREDIT_AMOUNT_NOT_AVAILABLE"), messages);
                // No DataItem for the id means nothing was sent.
                Assert.Null(Load(result).SelectSingleNode("/Sms/DataArray/DataItem[@SmsId='" + id + "']"));
            }
        }

        [Fact]
        public void SmsAddedOnTheSendScreenStandsInTheQueue()
        {
            using (Starter starter = this.Start())
            {
                // The replacement takes effect only where the stored configuration holds an empty
                // Footer element.
                starter.ConfigXML = starter.ConfigXML.Replace("<Footer></Footer>", "<Footer>MUDr. Novák</Footer>");
                int rows = 0;
                string text = null;
                List<string> messages = WithForm<MainFrm.MainFrm>(main =>
                {
                    Dialogs.Find<Button>(main.CtrSendSms, "btnPridej").PerformClick();
                    var editor = Dialogs.Find<SendSms.CtrEditSmsDetail>(main.CtrSendSms, "ctrEditSmsDetail");
                    Dialogs.Find<TextBox>(editor, "txtMobileTerm").Text = "603345678";
                    Control box = Dialogs.Find<Panel>(editor, "pnlText").Controls[0];
                    box.Text = "Nová zpráva";
                    // A key released in the text leaves the line break before the footer as it is.
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.A) });
                    text = box.Text;
                    Dialogs.Find<Button>(main.CtrSendSms, "btnUloz").PerformClick();
                    // Two rows: the SMS from the input and the one just saved.
                    rows = Dialogs.Rows(main.CtrSendSms).Count;

                    // One SMS valid from next month is saved, but the grid's filter hides it.
                    Dialogs.Find<Button>(main.CtrSendSms, "btnPridej").PerformClick();
                    Dialogs.Find<TextBox>(editor, "txtMobileTerm").Text = "603345678";
                    Dialogs.Find<Panel>(editor, "pnlText").Controls[0].Text = "Kontrola";
                    // Validity starting next month is what makes the grid's filter hide this SMS.
                    editor.ValidFrom = DateTime.Today.AddMonths(1);
                    Dialogs.Find<Button>(main.CtrSendSms, "btnUloz").PerformClick();
                }, () => starter.SendSMS(0, Xml(SendInput(false, Guid.NewGuid())), new MemoryStream()));
                Assert.Equal("Nová zpráva", text);
                Assert.Equal(2, rows);
                // The only message box is the warning about one hidden SMS.
                Assert.Equal(new[] { Localizer.Message("WARNING_HIDDEN_SMS_ONE") }, messages);
                // 1 from the input, plus "Nová zpráva", plus "Kontrola" makes 3, although the grid
                // showed only 2 because the filter hid the last.
                Assert.Equal(3, starter.CountSMSToSend(true, true));
            }
        }

        [Fact]
        public void CreditComesFromTheGateway()
        {
            // The gateway gets 25 credits for "demo", so the credit read is not empty.
            this.gateway.TopUp("demo", 25);
            using (Starter starter = this.Start())
            {
                var result = new MemoryStream();
                starter.GetKreditInfo(0, result);
                Assert.NotEqual("", Load(result).SelectSingleNode("/KreditInfo/SmsCount").InnerText);
            }
        }

        [Fact]
        public void HostPersistorsKeepWhatIsSaved()
        {
            using (var starter = new Starter())
            {
                starter.ProductName = "ADAM|USER|" + Db + "|12";
                // The ADAM persistor is created in the temporary folder for user "1", so the
                // imported phrase lands in adam.db3.
                starter.CreateAdamPersistor(this.folder, "1");
                starter.ImportPhrases(Xml("<Phrases><Phrase Name='Kontrola' Text='Přijďte na kontrolu.'/></Phrases>"));
                SytaNorSQL sql;
                // Opens adam.db3 in the folder and reads the phrases for ADAM, Db and "12"; the
                // connection handed out in sql is closed after the check.
                Assert.Single(this.Persistor(out sql, "adam.db3").LoadDataFromPhrases("ADAM", Db, "12"));
                sql.Close();
            }
            using (var starter = new Starter())
            {
                starter.ProductName = "DENTIST|USER|" + Db + "|12";
                // The DENTIST connection string is the temporary folder, so the later OpenDB("")
                // creates dentist.db3 there.
                starter.Initialize(Xml("<Init><DentistConnectionString>" + this.folder + "</DentistConnectionString><DentistGuidZZ>" + Guid.NewGuid() + "</DentistGuidZZ><aisDb><aisType>DENTIST</aisType></aisDb></Init>"));
                starter.OpenDB("");
                Assert.True(File.Exists(Path.Combine(this.folder, "dentist.db3")));
            }
        }

        [Fact]
        public void UserPreferencesAreDeleted()
        {
            using (Starter starter = this.Start())
            {
                var preferences = UI.UIHelper.GetUserPreferencesPersistor();
                // Stores a value under the pair "StarterTests", "hodnota" and saves it before
                // deleting.
                preferences["StarterTests", "hodnota"] = "1";
                preferences.Save();
                starter.DeleteUserPreferences();
                // A fresh persistor no longer has the value, so the deletion reached the stored
                // preferences, not only the object in memory.
                Assert.Null(UI.UIHelper.GetUserPreferencesPersistor()["StarterTests", "hodnota"]);
            }
        }
    }
}
