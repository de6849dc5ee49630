/*
 * Tests the persistor and the user configuration against a database file opened in a temporary
 * folder. Each test gets a fresh instance, so the constructor opens the connection and wraps it in
 * a DefaultPersistor, and Dispose closes it. The tests cover the outgoing queue, the archive,
 * received messages, phrases and the stored configuration. All rows are saved and read under the
 * same three keys P, Db and A. The tests check results only through persistor calls, apart from
 * one direct table read.
 */
using System;
using System.Linq;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.PhraseDictionary;
using SytaNor.Sms.ReceiveSms;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.Tools;
using Xunit;

namespace SytaNor.Sms.Tests
{
    /// <summary>
    /// The persistor over a new sytanor.db3 in a temp folder, opened as OpenDB does it.
    /// </summary>
    public class DatabaseTests : TempFolder
    {
        /// <summary>
        /// P, A and Db are the keys passed to every save and load. Db is static, so every test in a
        /// run uses the same Guid.
        /// </summary>
        private const string P = "AMICUS";
        private const string A = "12";
        private static readonly Guid Db = Guid.NewGuid();
        private readonly SytaNorSQL sql = new SytaNorSQL();
        private readonly DefaultPersistor persistor;

        public DatabaseTests()
        {
            // The connection is opened before the persistor is built, because the persistor is
            // constructed over it.
            this.sql.Open(this.folder, "sytanor.db3", null);
            this.persistor = new DefaultPersistor(this.sql);
        }

        public override void Dispose()
        {
            // The connection is closed first, and only then does the base class run its own
            // disposal.
            this.sql.Close();
            base.Dispose();
        }

        /// <summary>
        /// Every fixture has the same user, "Lékař", and the same phone, 601123456. Only the text
        /// differs, so the tests tell rows apart by SmsId and Text.
        /// </summary>
        private static MessageSms Sms(string text)
        {
            return new MessageSms(3, "Lékař", 7, "111", "Jan", "Novák", "601123456", text);
        }

        [Fact]
        public void QueueLoadsTheAccountsValidSmsCountsExpiredAndDeletes()
        {
            MessageSms today = Sms("Dnes");
            MessageSms expired = Sms("Včera");
            // Two days back puts this SMS before the validto >= today filter, and before the
            // cutoff that GetExpiratedCount uses.
            expired.ValidTo = DateTime.Now.AddDays(-2);
            this.persistor.SaveToFronta(today, "demo", P, Db, A);
            this.persistor.SaveToFronta(expired, "demo", P, Db, A);
            // This row has the same keys but account "jiny", so it must not appear in the "demo"
            // results.
            this.persistor.SaveToFronta(Sms("Jiný účet"), "jiny", P, Db, A);

            IFilter[] valid = { new SqlFilter(SytaNorSQL.EnumFronta.validto.ToString(), OperatorEnum.GreaterEqual, DateTime.Now.Date, true) };
            MessageSms loaded = Assert.Single(this.persistor.LoadDataFromFronta("demo", P, Db, A, valid, "", false));
            Assert.Equal(today.SmsId, loaded.SmsId);
            Assert.Equal("Dnes", loaded.Text);
            // Only the SMS set two days back counts as expired. The other "demo" SMS is valid, and
            // the "jiny" SMS has a different account.
            Assert.Equal(1, this.persistor.GetExpiratedCount("demo", P, Db, A, DateTime.Now.Date));

            // Deleting by SmsId removes only that row, and the expired SMS stays in the queue.
            this.persistor.DeleteFromFronta(today.SmsId);
            Assert.False(this.persistor.ExistsInFronta(today.SmsId));
            Assert.True(this.persistor.ExistsInFronta(expired.SmsId));
        }

        [Fact]
        public void ArchiveKeepsDeliveryStatusAndDeletedFlag()
        {
            MessageSms delivered = Sms("Doručená");
            MessageSms deleted = Sms("Smazaná");
            this.persistor.SaveToArchiv(false, delivered, "demo", P, Db, A);
            this.persistor.SaveToArchiv(false, deleted, "demo", P, Db, A);

            this.persistor.SaveDeliveryStatusToArchiv(delivered.SmsId, 0, DateTime.Now);
            this.persistor.SaveDeleteToArchiv(deleted.SmsId, true);

            Assert.Equal(0, this.persistor.LoadDataFromArchiv(delivered.SmsId).StatusSms);
            Assert.Equal(-1, this.persistor.LoadDataFromArchiv(deleted.SmsId).StatusSms);
            Assert.True(this.persistor.LoadDataFromArchiv(deleted.SmsId).Deleted);
            // An unknown SmsId gives null rather than an exception.
            Assert.Null(this.persistor.LoadDataFromArchiv(Guid.NewGuid()));
            IFilter[] both = { new SqlFilter(SytaNorSQL.EnumArchiv.smsid.ToString(), OperatorEnum.In, new[] { delivered.SmsId, deleted.SmsId }) };
            // The In filter takes an array of Guids and matches both archived rows.
            Assert.Equal(2, this.persistor.LoadDataFromArchiv(P, Db, A, both, false).Count);
            IFilter[] notDeleted = { new SqlFilter(SytaNorSQL.EnumArchiv.deleted.ToString(), OperatorEnum.IsFalse) };
            Assert.Equal(delivered.SmsId, Assert.Single(this.persistor.LoadDataFromArchiv(P, Db, A, notDeleted, false)).SmsId);
            // Both SMS were saved for user "Lékař", and the list has one entry, so the names come
            // back without duplicates.
            Assert.Equal(new[] { "Lékař" }, this.persistor.GetUserListFromArchiv("demo"));
        }

        [Theory]
        [InlineData("Jan", "Novák Jan", "Ano, přijdu", ReceivedSms.EnumReceivedSmsResult.Positive)]
        [InlineData("", "Novák", "Dobrý den, omlouvám se, jsem nemocná.", ReceivedSms.EnumReceivedSmsResult.Negative)]
        public void ReceivedSmsGetsThePatientAnswersTheArchivedSmsAndTurnsViewed(string forename, string name, string reply, ReceivedSms.EnumReceivedSmsResult result)
        {
            // The forename varies by case. With "Jan" the expected NamePac is "Novák Jan", and
            // with an empty forename it is just "Novák".
            var sent = new MessageSms(3, "Lékař", 7, "111", forename, "Novák", "601123456", "Přijdete zítra?");
            this.persistor.SaveToArchiv(false, sent, "demo", P, Db, A);
            var received = new ReceivedSms();
            // The sender has the 00420 prefix, yet the test expects a match with the SMS archived
            // for 601123456. The reply is timed one minute after that SMS.
            received.FillFromO2("00420601123456", reply, "ext-1", DateTime.Now.AddMinutes(1), "900", SmsEnviroment.CZ);
            received.FillKeys("demo", P, Db, A);

            // Saving the reply fills NamePac from the archived SMS. It also stores the reply's
            // SmsId and its Positive or Negative result on that archived row.
            this.persistor.SaveToDosle(received);

            Assert.Equal(name, this.persistor.LoadDataFromDosle(received.SmsId).NamePac);
            Assert.Equal(received.SmsId, this.persistor.LoadDataFromArchiv(sent.SmsId).ReplySmsId);
            Assert.Equal(result, this.persistor.LoadDataFromArchiv(sent.SmsId).ReplySmsResult);
            // This filter counts unread replies. There is 1 before SaveViewedToDosle and 0 after
            // it.
            IFilter[] unread = { new SqlFilter(SytaNorSQL.EnumDosle.viewed.ToString(), OperatorEnum.Equal, (int)EnumVieved.No) };
            Assert.Equal(1, this.persistor.CountReceivedSMS(P, Db, A, unread));
            this.persistor.SaveViewedToDosle(received.SmsId);
            Assert.Equal(0, this.persistor.CountReceivedSMS(P, Db, A, unread));
            // An empty filter array loads every received SMS for the keys.
            Assert.Equal(EnumVieved.Yes, Assert.Single(this.persistor.LoadDataFromDosle(P, Db, A, new IFilter[0])).Viewed);
        }

        [Fact]
        public void PhrasesPageThroughMoreThanOneBulkAndDelete()
        {
            // Saving 600 phrases, more than the 512 in one page, makes the load go over two pages.
            for (int i = 0; i < 600; i++)
            {
                this.persistor.SaveToPhrases(new Phrase("Fráze " + i, "Text " + i), P, Db, A);
            }
            Phrase first = this.persistor.LoadDataFromPhrases(P, Db, A).First();
            this.persistor.DeleteFromPhrases(first.PhraseId);

            // Over two pages of 512 rows each row comes exactly once.
            var phrases = this.persistor.LoadDataFromPhrases(P, Db, A);
            Assert.Equal(599, phrases.Count);
            Assert.Equal(599, phrases.Select(p => p.PhraseId).Distinct().Count());
            // Reading the phrases table directly confirms there are 599 distinct ids stored, and
            // not just in what the persistor returns.
            Assert.Equal(599, this.sql.ReadTable(SytaNorSQL.EnumTable.phrases.ToString(), new[] { SytaNorSQL.EnumPhrase.phraseid.ToString() }, new object[1]).Select(r => r[0]).Distinct().Count());
            // A different P value returns no phrases, so the phrases are kept separate by that
            // key.
            Assert.Empty(this.persistor.LoadDataFromPhrases("PCDENT", Db, A));
        }

        [Fact]
        public void ConfigSmsKeepsItsDefaultsUntilSaved()
        {
            var config = new ConfigurationUser { MaxAutonomSms = 5 };
            // The config table is still empty, so loading leaves the preset value of 5 untouched.
            this.persistor.LoadFromConfigSms(config);
            Assert.Equal(5, config.MaxAutonomSms);

            config.SmsFromEbooking = true;
            config.MaxAutonomSms = 25;
            this.persistor.SaveToConfigSms(config);
            var loaded = new ConfigurationUser();
            this.persistor.LoadFromConfigSms(loaded);
            Assert.True(loaded.SmsFromEbooking);
            Assert.Equal(25, loaded.MaxAutonomSms);
        }

        [Fact]
        public void ConfigXmlRoundTripsInPlaceAndEmptyResets()
        {
            var config = new ConfigurationUser();
            XmlConfigurationUser settings = config.Configuration;
            config.Config = "<configuration><Login>demo</Login><Password>heslo</Password><Url>http://localhost</Url><Provider>O2</Provider>"
                + "<Language>SK</Language><Footer>MUDr. Novák</Footer><DiacriticsSupported>true</DiacriticsSupported><SendTimePlanSms>08:30:00</SendTimePlanSms></configuration>";

            // Setting Config parses into the existing Configuration object, so a reference taken
            // earlier stays current.
            Assert.Same(settings, config.Configuration);
            Assert.Equal(GuiEnviroment.SK, settings.Language);
            Assert.Equal(new TimeSpan(8, 30, 0), settings.SendTimePlanSms);
            Assert.True(settings.Valid(out string message));
            // Assigning the XML to another instance gives back the same string, so the serialised
            // form round-trips.
            var copy = new ConfigurationUser { Config = config.Config };
            Assert.StartsWith("<configuration>", copy.Config);
            Assert.Equal(config.Config, copy.Config);

            // An unknown Provider throws, and the values parsed before stay in place, as Login
            // shows.
            Assert.ThrowsAny<Exception>(() => config.Config = "<configuration><Provider>X</Provider></configuration>");
            Assert.Equal("demo", settings.Login);
            config.Config = "<configuration></configuration>";
            Assert.False(settings.Valid(out message));
            // After the empty configuration resets the values, Valid fails and its message names
            // Url.
            Assert.Equal("Url", message);
        }
    }
}
