/*
 * Builds a SytaNorMain by hand: an init document points it at the gateway fixture's port and
 * enables the ebooking module. It then opens a database in the temp folder, queues one SMS, and
 * has the gateway offer three booking items. Those items are one for today, one reusing the queued
 * SMS's id, and one a week ahead. The test checks that only today's new item is taken, and only
 * while the switch is on, and that CountSMSToSend goes by the switch saved in the database rather
 * than the one in memory.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using SytaNor.Sms.SendSms;
using Xunit;

namespace SytaNor.Sms.Tests
{
    /// <summary>
    /// The booking system's scheduled SMS, taken by SytaNorMain from the booking stand-in named by the init document.
    /// </summary>
    [Collection("Gateway")]
    public class EBookingTests : TempFolder
    {
        private static readonly Guid Db = Guid.NewGuid();
        private readonly GatewayFixture gateway;

        public EBookingTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

        /// <summary>
        /// This builds one booking item element, whose ValidFrom carries only the date in
        /// yyyy-MM-dd form.
        /// </summary>
        private static string Item(Guid smsId, DateTime validFrom)
        {
            return "<DataItem SmsId='" + smsId + "' MobileTerm='601123456' Text='Připomínka termínu' IdUser='3' NameUser='Lékař' ValidFrom='"
                + validFrom.ToString("yyyy-MM-dd") + "'/>";
        }

        [Fact]
        public void ScheduledSmsOfThePeriodComeUnlessQueuedAndOnlyWhenSwitchedOn()
        {
            const string eCommunication = "{3850A53F-8A0E-45E1-9F11-D801237D3694}";
            var init = new XmlDocument();
            init.LoadXml("<Init><ServerName>127.0.0.1</ServerName><ServerPort>" + new Uri(this.gateway.Url).Port + "</ServerPort>"
                + "<aisDb><aisType>AMICUS</aisType><modules><module name='ebooking'/></modules><deploy computer='pc'>"
                + "<product productCode='" + eCommunication + "'><s pc='" + eCommunication + "' pv='1.4.127.0'/></product></deploy></aisDb></Init>");
            var main = new SytaNorMain();
            // A host that takes over the errors gets them thrown instead of shown.
            main.ReceiveSmsFailExceptionRequested += (s, e) => e.Handled = true;
            // The product configuration is static and is set before Initialize, which reads it.
            // Tests in this assembly run one at a time, so it cannot clash with others.
            SytaNorMain.ProductConfiguration.SetFromProductName("AMICUS|USER|" + Db + "|12");
            main.Initialize(init.DocumentElement);
            main.SytaNorSQLOpen(this.folder, "sytanor.db3");
            // The persistor is created over the connection just opened, and GetPersistor below
            // depends on it.
            main.CreateDefaultPersistor(main.SytaNorSQL);
            var queued = new MessageSms(3, "Lékař", 7, "111", "Jan", "Novák", "601123456", "Ve frontě");
            main.GetPersistor().SaveToFronta(queued, "demo", "AMICUS", Db, "12");
            Guid today = Guid.NewGuid();
            this.gateway.Schedule(Item(today, DateTime.Today) + Item(queued.SmsId, DateTime.Today) + Item(Guid.NewGuid(), DateTime.Today.AddDays(7)));
            int count;

            main.ConfigurationUser.SmsFromEbooking = true;
            // Of the three items, the one already queued is skipped by its id and next week's
            // falls outside the period, so one SMS and a count of 1 remain.
            List<MessageSms> scheduled = main.GetSchedulledMessages(out count, true, DateTime.Now, DateTime.Now, false);
            Assert.Equal(today, Assert.Single(scheduled).SmsId);
            Assert.Equal(1, count);

            main.ConfigurationUser.SmsFromEbooking = false;
            // With the switch off in memory, nothing is fetched and the count drops to zero.
            Assert.Empty(main.GetSchedulledMessages(out count, true, DateTime.Now, DateTime.Now, false));
            Assert.Equal(0, count);

            // The count of SMS to send takes the saved switch: the queued SMS and today's booking SMS.
            main.ConfigurationUser.SmsFromEbooking = true;
            main.GetPersistor().SaveToConfigSms(main.ConfigurationUser);
            main.ConfigurationUser.SmsFromEbooking = false;
            // The switch saved as on counts, even though the in-memory one is off: 1 queued plus 1
            // booking SMS for today makes 2.
            Assert.Equal(2, main.CountSMSToSend(true, true, 0));
            main.Dispose();
        }
    }
}
