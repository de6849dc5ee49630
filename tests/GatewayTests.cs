using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using Newtonsoft.Json.Linq;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.General;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.Tools.UI.Exceptions;
using Xunit;

namespace SytaNor.Sms.Tests
{
    [Collection("Gateway")]
    public class GatewayTests
    {
        private readonly GatewayFixture gateway;

        public GatewayTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

        /// <summary>
        /// Builds a fresh ConfigurationUser pointed at the fixture's Url with the given account and
        /// provider. The messages built by Sms read this configuration.
        /// </summary>
        private ConfigurationUser Config(string login, string password, SmsProvider provider)
        {
            var configurationUser = new ConfigurationUser();
            configurationUser.Configuration.Url = this.gateway.Url;
            configurationUser.Configuration.Login = login;
            configurationUser.Configuration.Password = password;
            configurationUser.Configuration.Provider = provider;
            configurationUser.Configuration.ReceiveAllowed = true;
            return configurationUser;
        }

        /// <summary>
        /// Builds a DataItem element the way the booking input carries one. Each call gets a fresh
        /// GUID SmsId, so every message is distinct, and the element becomes a Common MessageSms
        /// bound to the configuration.
        /// </summary>
        private static MessageSms Sms(ConfigurationUser configurationUser, string mobileTerm, string text)
        {
            var doc = new XmlDocument();
            XmlElement item = doc.CreateElement("DataItem");
            item.SetAttribute("SmsId", Guid.NewGuid().ToString());
            item.SetAttribute("IdUser", "1");
            item.SetAttribute("MobileTerm", mobileTerm);
            item.SetAttribute("Text", text);
            return new MessageSms(item, CommonSms.SmsTypeEnum.Common, configurationUser);
        }

        /// <summary>Reads one O2 status the way the delivery refresh does.</summary>
        private static int Status(SenderJsonO2 sender, string messageId)
        {
            // The status request itself must succeed. The code is then derived from the reply's
            // status text and from whether deliveredAt is absent, since the JObject indexer gives
            // null for a missing key.
            Assert.True(sender.GetSmsStatus("demo", "demo-heslo", messageId));
            JObject reply = sender.ResponseFromServerJson;
            return ResponseJsonO2SmsList.GetStatusByServerText((string)reply["status"], reply["deliveredAt"] == null);
        }

        [Fact]
        public void O2SendGivesEachSmsItsMessageIdAndTheStatusTurnsDelivered()
        {
            ConfigurationUser configurationUser = this.Config("demo", "demo-heslo", SmsProvider.O2);
            this.gateway.TopUp("demo", 5);
            // The second number carries a +420 prefix and spaces, and MessageSmsAdd is expected to
            // accept both forms.
            var messages = new List<MessageSms> { Sms(configurationUser, "601123456", "Dobrý den"), Sms(configurationUser, "+420 602 123 456", "Připomínka") };
            var request = new RequestJsonO2Sms();
            foreach (MessageSms message in messages)
            {
                Assert.True(request.MessageSmsAdd(message, 0, configurationUser));
            }
            var sender = new SenderJsonO2(this.gateway.Url);

            Assert.True(sender.SendSms("demo", "demo-heslo", request.GetSmsJson()));
            // Maps the send reply back onto the same message list. This is what sets the
            // ResponseStatusServer and SmsIdExternal values asserted below.
            Assert.True(new ResponseJsonO2Sms(sender.ResponseFromServerJson).MessagesSmsJson(messages, 0, false));

            Assert.All(messages, m => Assert.Equal(CommonSms.StatusServerEnum.OK, m.ResponseStatusServer));
            Assert.All(messages, m => Assert.False(string.IsNullOrEmpty(m.SmsIdExternal)));
            // Distinct ids show the reply was matched message by message, not one id copied to
            // both.
            Assert.NotEqual(messages[0].SmsIdExternal, messages[1].SmsIdExternal);
            Assert.Equal(-1, Status(sender, messages[0].SmsIdExternal));
            Thread.Sleep(1500);
            Assert.Equal(0, Status(sender, messages[0].SmsIdExternal));
        }

        [Fact]
        public void StatisticsGiveTheCreditAndItsExpiryAYearAfterTheLastTopUp()
        {
            // The top-up answer carries the resulting total. It is compared below instead of 7,
            // because earlier tests in the collection may have changed the balance.
            int credit = (int)JObject.Parse(this.gateway.TopUp("demo", 7))["credit"];
            var sender = new SenderJsonO2(this.gateway.Url);

            Assert.True(sender.GetStatistic("demo", "demo-heslo", DateTime.Now.AddMonths(-18), false));
            var kreditInfo = new KreditInfo(new ResponseJsonO2Kredit(sender.ResponseFromServerJson));

            Assert.Equal(credit.ToString(), kreditInfo.SmsCount);
            // Expiry is expected a year and a day after today, the day of the top-up just made,
            // written in the current culture's short date form.
            Assert.Equal(DateTime.Now.Date.AddYears(1).AddDays(1).ToShortDateString(), kreditInfo.ExpDate);
        }

        [Fact]
        public void LoginWithABadPasswordIsRefused()
        {
            var controller = new O2TokenAuthController(this.gateway.Url);

            var exception = Assert.Throws<UserException>(() => controller.GetAuthToken("demo", "spatne-heslo", false));
            Assert.Contains("Invalid username or password", exception.Message);
        }

        [Fact]
        public void XmlProtocolSendIsConfirmedPerSmsId()
        {
            ConfigurationUser configurationUser = this.Config("KONZ987654321", "konz-heslo", SmsProvider.KONZULTA);
            // Only one part of credit is added, so the second message is expected to come back as
            // Error while the first is OK.
            this.gateway.TopUp("KONZ987654321", 1);
            var messages = new List<MessageSms> { Sms(configurationUser, "601123456", "Dobrý den"), Sms(configurationUser, "601123457", "Bez kreditu") };
            var request = new RequestXml("KONZ987654321", "konz-heslo");
            // The header goes into the document first; each message is then appended to that same
            // document.
            Assert.True(request.MessagesSmsHeaderXml());
            foreach (MessageSms message in messages)
            {
                Assert.True(request.MessageSmsAdd(message, configurationUser));
            }
            var sender = new SenderXml(this.gateway.Url);

            Assert.True(sender.SendXML(request.XmlDocument));
            // The XML reply is matched to the messages by SmsId and sets each one's server status.
            Assert.True(new ResponseXmlSms(sender.ResponseFromServerXML).MessagesSmsXml(messages, false));

            Assert.Equal(CommonSms.StatusServerEnum.OK, messages[0].ResponseStatusServer);
            Assert.Equal(CommonSms.StatusServerEnum.Error, messages[1].ResponseStatusServer);

            // A password with an ampersand still gives a header that carries it as it is.
            var ampersand = new RequestXml("KONZ987654321", "konz&heslo");
            Assert.True(ampersand.KreditXml());
            // InnerText gives the unescaped value. "konz&heslo" here means the ampersand was
            // stored once, not as escaped entity text.
            Assert.Equal("konz&heslo", ampersand.XmlDocument.SelectSingleNode("//Password").InnerText);
        }
    }
}
