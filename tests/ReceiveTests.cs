using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.Tools;
using Xunit;

namespace SytaNor.Sms.Tests
{
    /// <summary>
    /// Receiving in the background and the counters, through Starter against the gateway stand-in. The receiver
    /// works on the thread that starts it, so the tests pump its messages.
    /// </summary>
    [Collection("Gateway")]
    public class ReceiveTests : TempFolder
    {
        private static readonly Guid Db = Guid.NewGuid();
        private readonly GatewayFixture gateway;
        /// <summary>
        /// Holds the latest exception reported by either error event. Pump stops as soon as it is
        /// set and asserts it is null.
        /// </summary>
        private Exception error;
        /// <summary>
        /// Counts the ReceiveSmsFinished events; Pump waits on this count.
        /// </summary>
        private int finished;

        public ReceiveTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

        private Starter Start(SmsProvider provider, string login, string password)
        {
            var starter = new Starter();
            starter.ProductName = "AMICUS|USER|" + Db + "|12";
            // The provider enum's name, such as O2 or KONZULTA, becomes the Provider element text.
            starter.ConfigXML = "<configuration><Login>" + login + "</Login><Password>" + password + "</Password><Url>" + this.gateway.Url
                + "</Url><Provider>" + provider + "</Provider></configuration>";
            starter.OpenDB(this.folder);
            // A host that takes over the receiver's errors gets Starter's errors thrown.
            starter.ReceiveSmsFailExceptionRequested += (s, e) => { this.error = e.Exception; e.Handled = true; };
            starter.ReceiveSmsShowErrorRequested += (s, e) => { this.error = e.Exception; e.Handled = true; };
            starter.ReceiveSmsFinished += (s, e) => this.finished++;
            return starter;
        }

        /// <summary>
        /// A fresh stream on each call, since every ReceiveSMSStart is given its own.
        /// </summary>
        private static Stream NewSms()
        {
            return new MemoryStream(Encoding.UTF8.GetBytes("<Sms><NewSms IdUser='3' NameUser='Lékař'/></Sms>"));
        }

        /// <summary>Pumps the thread's messages until the receiver finished the given number of polls or failed, or the time is up.</summary>
        private void Pump(int finishedPolls, double seconds = 10)
        {
            // DoEvents is needed because the receiver's work runs as messages on this thread;
            // without it no poll would finish. On timeout the loop just returns, and the caller's
            // count assert then fails.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (this.finished < finishedPolls && this.error == null && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.Null(this.error);
        }

        [Theory]
        [InlineData(SmsProvider.O2, "demo", "demo-heslo", "00420601123456")]
        [InlineData(SmsProvider.KONZULTA, "KONZ987654321", "konz-heslo", "00420601123456")]
        [InlineData(SmsProvider.O2, "demo", "demo-heslo", "7400")]
        public void ReceivedSmsIsStoredOnceCountedAndFinished(SmsProvider provider, string login, string password, string sender)
        {
            // The message is added before Starter exists, so the first poll finds it. The third
            // case uses a short code as the sender instead of a full number.
            this.gateway.Incoming(login, sender, "Ano, přijdu");
            using (Starter starter = this.Start(provider, login, password))
            {
                starter.ReceiveSMSStart(0, NewSms());
                this.Pump(1);
                Assert.Equal(1, this.finished);
                Assert.Equal(1, starter.CountReceivedSMS(false));

                // The provider was told it is taken over: the next poll brings nothing new.
                starter.ReceiveSMSStop();
                // Starting again runs one more poll. finished reaches 2 but the count stays at 1,
                // so the same message is neither fetched nor stored twice.
                starter.ReceiveSMSStart(0, NewSms());
                this.Pump(2);
                Assert.Equal(2, this.finished);
                Assert.Equal(1, starter.CountReceivedSMS(false));
                starter.ReceiveSMSStop();
            }
        }

        [Fact]
        public void StopEndsPollingAndResumeStartsItAgain()
        {
            // The separate prijem account keeps this test's incoming message apart from the demo
            // account used by the theory.
            using (Starter starter = this.Start(SmsProvider.O2, "prijem", "prijem-heslo"))
            {
                starter.ReceiveSMSStart(0, NewSms());
                // Stopping right after starting, before any pumping, means no poll completes. The
                // message added next must not be picked up within 2.5 s.
                starter.ReceiveSMSStop();
                this.gateway.Incoming("prijem", "00420601123456", "Děkuji");
                this.Pump(1, 2.5);
                Assert.Equal(0, this.finished);

                starter.ReceiveSMSStart(0, NewSms());
                starter.ReceiveSMSSuspend();
                // Suspending while already suspended is expected to throw NotSupportedException.
                Assert.Throws<NotSupportedException>(() => starter.ReceiveSMSSuspend());
                this.Pump(1, 2.5);
                Assert.Equal(0, this.finished);

                // Resume lets polling run again, and the first poll picks up the message added
                // while receiving was stopped.
                starter.ReceiveSMSResume();
                this.Pump(1);
                Assert.Equal(1, this.finished);
                Assert.Equal(1, starter.CountReceivedSMS(false));
                starter.ReceiveSMSStop();
            }
        }

        [Fact]
        public void SmsToSendAreCountedByAccountAndUser()
        {
            using (Starter starter = this.Start(SmsProvider.O2, "demo", "demo-heslo"))
            {
                SytaNorSQL sql;
                DefaultPersistor persistor = this.Persistor(out sql);
                // Two messages on account demo, for users 3 and 4, and one on account jiny for
                // user 3.
                persistor.SaveToFronta(new MessageSms(3, "Lékař", 7, "111", "Jan", "Novák", "601123456", "Dobrý den"), "demo", "AMICUS", Db, "12");
                persistor.SaveToFronta(new MessageSms(4, "Sestra", 7, "111", "Jan", "Novák", "601123456", "Dobrý den"), "demo", "AMICUS", Db, "12");
                persistor.SaveToFronta(new MessageSms(3, "Lékař", 8, "111", "Eva", "Nová", "602123456", "Dobrý den"), "jiny", "AMICUS", Db, "12");
                sql.Close();

                // Expected counts: (false, false, 3) gives 1, only user 3 on demo. (false, true,
                // 0) gives 2, both demo messages. (true, true, 0) gives 3, all accounts.
                Assert.Equal(1, starter.CountSMSToSend(false, false, 3));
                Assert.Equal(2, starter.CountSMSToSend(false, true, 0));
                Assert.Equal(3, starter.CountSMSToSend(true, true, 0));
            }
        }
    }
}
