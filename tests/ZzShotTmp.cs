using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SytaNor.Sms.ConversationFlow;
using SytaNor.Sms.PhraseDictionary;
using SytaNor.Sms.PlanSms;
using SytaNor.Sms.ReceiveSms;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.SendSms;
using Xunit;
namespace SytaNor.Sms.Tests
{
    public class ZzShotTmp : IClassFixture<GatewayFixture>
    {
        private readonly GatewayFixture gateway;
        public ZzShotTmp(GatewayFixture g) { gateway = g; }
        static void Shot(string n) { Application.DoEvents(); System.Threading.Thread.Sleep(300); Application.DoEvents(); Process.Start("import", "-window root /tmp/h8/" + n + ".png").WaitForExit(); }
        [Fact]
        public void Shots()
        {
            string folder = Path.Combine(Path.GetTempPath(), "sytanor-" + Guid.NewGuid().ToString("N")); Directory.CreateDirectory(folder);
            Guid Db = Guid.NewGuid();
            using (var starter = new Starter())
            {
                starter.ProductName = "AMICUS|USER|" + Db + "|12";
                starter.ConfigXML = "<configuration><Login>demo</Login><Password>demo-heslo</Password><Url>" + gateway.Url + "</Url><Provider>O2</Provider></configuration>";
                starter.OpenDB(folder);
                starter.ImportPhrases(new MemoryStream(Encoding.UTF8.GetBytes("<Phrases><Phrase Name='Objednání' Text='Dobrý den, máte termín.'/></Phrases>")));
                var main = (SytaNorMain)typeof(Starter).GetField("inner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(starter);
                IPersistor persistor = main.GetPersistor();
                persistor.SaveToArchiv(false, new MessageSms(3, "Lékař", 7, "111", "Jan", "Novák", "601123456", "Připomínka termínu zítra v 10:00"), "demo", "AMICUS", Db, "12");
                var received = new ReceivedSms();
                received.FillFromO2("00420601123456", "Ano, přijdu", "o2-1", DateTime.Now, "", SmsEnviroment.CZ);
                received.FillKeys("demo", "AMICUS", Db, "12");
                persistor.SaveToDosle(received);
                Dialogs.WhenShown<MainFrm.MainFrm>(m =>
                {
                    Dialogs.WhenShown<PlanSmsFrm>(p => { Shot("plan"); p.Close(); });
                    Dialogs.Find<Button>(m, "btnPlan").PerformClick();
                    m.Close();
                });
                string item = "<DataItem SmsId='" + Guid.NewGuid() + "' IdUser='3' NameUser='Lékař' SurnamePac='Novák' ForenamePac='Jan' MobileTerm='601123456' Text='Pozdější SMS' ValidFrom='" + DateTime.Today.AddDays(3).ToString("yyyy-MM-dd") + "'/>";
                starter.SendSMS(0, new MemoryStream(Encoding.UTF8.GetBytes("<Sms><DataArray>" + item + "</DataArray><NewSms IdUser='3' NameUser='Lékař'/></Sms>")), new MemoryStream());
                using (var d = new PhraseDictionaryFrm()) { d.SytaNorMain = main; Dialogs.WhenShown<PhraseDictionaryFrm>(f => { Shot("phr"); Dialogs.Find<Button>(f, "btnPridej").PerformClick(); Shot("phr2"); f.Close(); }); d.ShowDialog(); }
                var x = new XmlDocument(); x.LoadXml("<Sms><NewSms IdUser='3' NameUser='Lékař'/></Sms>");
                using (var c = new ConversationFlowFrm()) { c.SytaNorMain = main; c.MessagesCollectionXml = x; c.StartSms = persistor.LoadDataFromDosle("AMICUS", Db, "12", new IFilter[0])[0]; Dialogs.WhenShown<ConversationFlowFrm>(f => { Shot("conv"); f.Close(); }); c.ShowDialog(); }
            }
        }
    }
}
