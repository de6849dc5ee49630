using System;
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
        private static readonly Guid Db = Guid.NewGuid();
        private readonly GatewayFixture gateway;

        public StarterTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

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
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        private static string SendInput(bool autonom, params Guid[] ids)
        {
            string items = string.Concat(ids.Select(id => "<DataItem SmsId='" + id + "' IdUser='3' NameUser='Lékař' IdPac='7' InsurancePac='111' ForenamePac='Jan' SurnamePac='Novák' MobileTerm='601123456' Text='Zítra v 8:00 ordinace.'/>"));
            return "<Sms AutonomMode='" + autonom + "'><DataArray>" + items + "</DataArray><NewSms IdUser='3' NameUser='Lékař'/></Sms>";
        }

        private static XmlDocument Load(Stream stream)
        {
            var doc = new XmlDocument();
            stream.Seek(0, SeekOrigin.Begin);
            doc.Load(stream);
            return doc;
        }

        /// <summary>
        /// Runs a job that opens a form of the type, doing the action on it once it is shown, then closing it; every
        /// message box is answered Yes.
        /// </summary>
        private static void WithForm<T>(Action<T> action, Action job) where T : Form
        {
            Dialogs.Answering(DialogResult.Yes, () =>
            {
                Dialogs.WhenShown<T>(form => { action(form); form.Close(); });
                job();
            });
        }

        private static void Click(Control control, string handler)
        {
            control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { control, EventArgs.Empty });
        }

        /// <summary>The send screen reads the credit in the background; O2 sends wait for it.</summary>
        private static void WaitForCredit(Control sendScreen)
        {
            var credit = (SendSms.CtrKredit)sendScreen.GetType().GetField("ctrKredit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sendScreen);
            DateTime end = DateTime.Now.AddSeconds(10);
            while (credit.SmsKredit < 0 && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private void WaitForDelivery(Starter starter)
        {
            Thread.Sleep(1500);
            starter.RefreshSmsDeliveryStatus("7", "");
        }

        [Fact]
        public void ConfigurationAndProductNameAreKept()
        {
            using (Starter starter = this.Start())
            {
                Assert.Equal("AMICUS|ADMIN|" + Db + "|12", starter.ProductName, true);
                Assert.Contains("<Url>" + this.gateway.Url + "</Url>", starter.ConfigXML);
                starter.ConfigXML = "nic";
                Assert.DoesNotContain("demo", starter.ConfigXML);
            }
        }

        [Fact]
        public void SessionOpensLogsInAndCloses()
        {
            using (Starter starter = this.Start())
            {
                starter.Initialize(Xml("<Init><AisDbid>" + Db + "</AisDbid><aisDb><aisType>AMICUS</aisType></aisDb></Init>"));
                Assert.True(File.Exists(Path.Combine(this.folder, "sytanor.db3")));
                Assert.ThrowsAny<Exception>(() => starter.Login("lékař"));
                starter.CloseDB();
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
                // The settings dialog allows autonomous sending of up to 5 SMS.
                WithForm<ConfigFrm>(f => { ((NumericUpDown)f.Controls.Find("numMaxAutonomSms", true)[0]).Value = 5; f.DialogResult = DialogResult.OK; }, () => starter.ShowConfigDialog(0));
                var result = new MemoryStream();
                starter.SendSMS(0, Xml(SendInput(true, id)), result);
                Assert.NotNull(Load(result).SelectSingleNode("/Sms/DataArray/DataItem[@SmsId='" + id + "']"));

                this.WaitForDelivery(starter);
                Assert.Equal("OK", starter.GetSmsStatus(id.ToString()).Split('|')[0]);

                var statuses = new MemoryStream();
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
                WithForm<MainFrm.MainFrm>(main => { WaitForCredit(main.CtrSendSms); Click(main.CtrSendSms, "btnOdesli_Click"); }, () => starter.SendSMS(0, Xml(SendInput(false, sent)), result));
                Assert.NotNull(Load(result).SelectSingleNode("/Sms/DataArray/DataItem[@SmsId='" + sent + "']"));

                // The archive opened by ViewSMS deletes the selected SMS.
                WithForm<MainFrm.MainFrm>(main => Click(main.CtrStoreSms, "btnVymaz_Click"), () => starter.ViewSMS(0, Xml("<Sms><View SmsId='" + sent + "'/></Sms>")));
                Assert.Equal("DELETED", starter.GetSmsStatus(sent.ToString()).Split('|')[0]);
            }
        }

        [Fact]
        public void SmsAddedOnTheSendScreenStandsInTheQueue()
        {
            using (Starter starter = this.Start())
            {
                starter.ConfigXML = starter.ConfigXML.Replace("<Footer></Footer>", "<Footer>MUDr. Novák</Footer>");
                int rows = 0;
                string text = null;
                WithForm<MainFrm.MainFrm>(main =>
                {
                    Dialogs.Find<Button>(main.CtrSendSms, "btnPridej").PerformClick();
                    var editor = Dialogs.Find<Control>(main.CtrSendSms, "ctrEditSmsDetail");
                    Dialogs.Find<TextBox>(editor, "txtMobileTerm").Text = "603345678";
                    Control box = Dialogs.Find<Panel>(editor, "pnlText").Controls[0];
                    box.Text = "Nová zpráva";
                    // A key released in the text leaves the line break before the footer as it is.
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.A) });
                    text = box.Text;
                    Dialogs.Find<Button>(main.CtrSendSms, "btnUloz").PerformClick();
                    rows = Dialogs.Rows(main.CtrSendSms).Count;
                }, () => starter.SendSMS(0, Xml(SendInput(false, Guid.NewGuid())), new MemoryStream()));
                Assert.Equal("Nová zpráva", text);
                Assert.Equal(2, rows);
                Assert.Equal(2, starter.CountSMSToSend(true, true));
            }
        }

        [Fact]
        public void CreditComesFromTheGateway()
        {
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
                starter.CreateAdamPersistor(this.folder, "1");
                starter.ImportPhrases(Xml("<Phrases><Phrase Name='Kontrola' Text='Přijďte na kontrolu.'/></Phrases>"));
                SytaNorSQL sql;
                Assert.Single(this.Persistor(out sql, "adam.db3").LoadDataFromPhrases("ADAM", Db, "12"));
                sql.Close();
            }
            using (var starter = new Starter())
            {
                starter.ProductName = "DENTIST|USER|" + Db + "|12";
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
                preferences["StarterTests", "hodnota"] = "1";
                preferences.Save();
                starter.DeleteUserPreferences();
                Assert.Null(UI.UIHelper.GetUserPreferencesPersistor()["StarterTests", "hodnota"]);
            }
        }
    }
}
