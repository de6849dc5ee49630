/*
 * Fills a fresh database through a Starter with archived sent SMS and one received SMS, then opens
 * ConversationFlowFrm on the received one and checks the thread it builds. The Thread helper
 * registers a WhenShown callback before the blocking ShowDialog. The callback reads the flow
 * control's private message list by reflection, counts the controls in its panel, and closes the
 * form so ShowDialog returns. The checks cover time order, message types, leaving out deleted SMS
 * unless asked for, and marking the received SMS as viewed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SytaNor.Sms.ConversationFlow;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.ReceiveSms;
using SytaNor.Sms.SendSms;
using Xunit;

namespace SytaNor.Sms.Tests
{
    /// <summary>
    /// The conversation with one number as the received screen opens it: sent SMS from the archive and the
    /// received ones, as one thread.
    /// </summary>
    public class ConversationTests : TempFolder
    {
        /// <summary>
        /// This key is shared by the product name and every save, so all the rows belong to this
        /// test's database.
        /// </summary>
        private static readonly Guid Db = Guid.NewGuid();

        /// <summary>Opens the dialog on the received SMS and returns the thread's items and its number of bubbles.</summary>
        private static List<ConversationFlowItem> Thread(SytaNorMain main, ReceivedSmsGridStub start, bool viewDeleted, out int bubbles)
        {
            List<ConversationFlowItem> items = null;
            int shown = 0;
            using (var frm = new ConversationFlowFrm())
            {
                var input = new XmlDocument();
                input.LoadXml("<Sms><NewSms IdUser='3' NameUser='Lékař'/></Sms>");
                frm.SytaNorMain = main;
                frm.MessagesCollectionXml = input;
                frm.StartSms = start;
                frm.ViewDeletedSms = viewDeleted;
                Dialogs.WhenShown<ConversationFlowFrm>(f =>
                {
                    var flow = Dialogs.Find<CtrConversationFlow>(f, "ctrConversationFlow1");
                    // The thread is read from a private field by name, so renaming that field
                    // breaks this helper.
                    var thread = (IEnumerable<IGridConversationFlow>)typeof(CtrConversationFlow)
                        .GetField("conversationMessages", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(flow);
                    items = thread.Cast<ConversationFlowItem>().ToList();
                    // The panel holds one control per displayed item, which the test compares with
                    // the thread's length.
                    shown = Dialogs.Find<Panel>(flow, "pnlFlow").Controls.Count;
                    // Closing the form inside the callback is what lets ShowDialog below return.
                    f.Close();
                });
                frm.ShowDialog();
            }
            bubbles = shown;
            return items;
        }

        [Fact]
        public void ThreadHoldsSentAndReceivedInTimeOrderWithoutDeletedAndMarksReceivedViewed()
        {
            using (var starter = new Starter())
            {
                // The pipe-separated product name carries the same keys as the SaveToArchiv and
                // FillKeys calls below.
                starter.ProductName = "AMICUS|USER|" + Db + "|12";
                starter.ConfigXML = "<configuration><Login>demo</Login><Password>demo-heslo</Password><Url>http://127.0.0.1:1</Url><Provider>O2</Provider></configuration>";
                starter.OpenDB(this.folder);
                var main = Inner(starter);
                IPersistor persistor = main.GetPersistor();
                // Three archive entries go to the same number and the third is deleted, so the
                // thread has two sent SMS, or three when deleted ones are shown.
                foreach (bool deleted in new[] { false, false, true })
                {
                    persistor.SaveToArchiv(deleted, new MessageSms(3, "Lékař", 7, "111", "Jan", "Novák", "601123456", "Připomínka"), "demo", "AMICUS", Db, "12");
                }
                // This entry goes to another number and must not appear in the thread.
                persistor.SaveToArchiv(false, new MessageSms(3, "Lékař", 8, "111", "Eva", "Nová", "602123456", "Jiný pacient"), "demo", "AMICUS", Db, "12");
                var received = new ReceivedSms();
                // The received SMS comes from the first number in its prefixed form and is dated
                // an hour back, so it precedes the sent SMS saved just now.
                received.FillFromO2("00420601123456", "Ano", "o2-1", DateTime.Now.AddHours(-1), "", SmsEnviroment.CZ);
                received.FillKeys("demo", "AMICUS", Db, "12");
                persistor.SaveToDosle(received);
                // The database is new, so it holds exactly one received row.
                ReceivedSmsGridStub start = persistor.LoadDataFromDosle("AMICUS", Db, "12", new IFilter[0]).Single();
                Assert.Equal(EnumVieved.No, start.Viewed);

                int bubbles;
                List<ConversationFlowItem> thread = Thread(main, start, false, out bubbles);
                Assert.Equal(3, thread.Count);
                Assert.Equal(3, bubbles);
                Assert.Equal(thread.Select(i => i.ResponseTime).OrderBy(t => t), thread.Select(i => i.ResponseTime));
                // Because the received SMS is older, it comes first in the thread, ahead of the
                // two sent ones.
                Assert.Equal(new[] { EnumSmsTypes.Prichozi, EnumSmsTypes.Odchozi, EnumSmsTypes.Odchozi }, thread.Select(i => i.TypSms).ToArray());
                // The SMS is reloaded by its id, which shows that opening the thread saved it as
                // viewed.
                Assert.Equal(EnumVieved.Yes, persistor.LoadDataFromDosle(start.SmsId).Viewed);

                // With deleted SMS shown, the deleted archive entry joins: 1 received plus 3 sent
                // makes 4.
                Assert.Equal(4, Thread(main, start, true, out bubbles).Count);
            }
        }
    }
}
