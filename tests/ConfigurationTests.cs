/*
 * Checks the configuration dialog that ConfigurationUser.ShowDialog opens: edited values come back
 * on OK and stay untouched on Cancel, and a password changed through the nested change-password
 * dialog ends up both at the gateway and in the configuration. It also checks what Starter reports
 * as the migration status for a configured account. Each dialog test registers a Dialogs.WhenShown
 * callback before the blocking ShowDialog call. That callback runs inside the dialog's own message
 * loop, fills controls found by name and presses a button to close it.
 */
using System;
using System.Windows.Forms;
using SytaNor.Sms.Configuration;
using Xunit;

namespace SytaNor.Sms.Tests
{
    /// <summary>
    /// Joining the "Gateway" collection makes xUnit inject one GatewayFixture, shared with the
    /// other classes of that collection.
    /// </summary>
    [Collection("Gateway")]
    public class ConfigurationTests
    {
        private readonly GatewayFixture gateway;

        public ConfigurationTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

        [Fact]
        public void DialogConfirmedCarriesValuesBack()
        {
            var user = new ConfigurationUser();

            Dialogs.WhenShown<ConfigFrm>(f =>
            {
                Dialogs.Find<TextBox>(f, "txtLogin").Text = "novy-ucet";
                // The provider is set as an enum value, and the saved XML carries the member's
                // name, as checked below.
                Dialogs.Find<ComboBox>(f, "cmbProvider").SelectedItem = SmsProvider.O2;
                Dialogs.Find<CheckBox>(f, "chkSmsFromEbooking").Checked = true;
                Dialogs.Find<NumericUpDown>(f, "numMaxAutonomSms").Value = 25;
                Dialogs.Find<Button>(f, "btnOK").PerformClick();
            });
            // This call blocks until the callback above presses btnOK, and it returns that
            // button's DialogResult.
            DialogResult result = user.ShowDialog(0, true, true);

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("novy-ucet", user.Configuration.Login);
            // Config is the XML form of Configuration, so the edited login must appear in it as
            // well as in the object.
            Assert.Contains("<Login>novy-ucet</Login>", user.Config);
            Assert.Contains("<Provider>O2</Provider>", user.Config);
            Assert.True(user.SmsFromEbooking);
            Assert.Equal(25, user.MaxAutonomSms);
        }

        [Fact]
        public void DialogCancelledLeavesValues()
        {
            var user = new ConfigurationUser();
            user.Configuration.Login = "puvodni";
            // The XML is taken as a snapshot so that Cancel can be shown to leave it exactly as it
            // was.
            string before = user.Config;

            Dialogs.WhenShown<ConfigFrm>(f =>
            {
                Dialogs.Find<TextBox>(f, "txtLogin").Text = "jiny";
                Dialogs.Find<NumericUpDown>(f, "numMaxAutonomSms").Value = 25;
                Dialogs.Find<Button>(f, "btnCancel").PerformClick();
            });
            DialogResult result = user.ShowDialog(0, true, true);

            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(before, user.Config);
            // The numeric field was set to 25 before Cancel, yet MaxAutonomSms keeps its default
            // of zero.
            Assert.Equal(0, user.MaxAutonomSms);
        }

        [Fact]
        public void PasswordChangedAtGatewayAndTakenIntoConfiguration()
        {
            var user = new ConfigurationUser();
            user.Configuration.Url = this.gateway.Url;
            user.Configuration.Login = "pwchange";
            user.Configuration.Password = "stare-heslo";
            user.Configuration.Provider = SmsProvider.O2;
            // This is set from inside the change-password dialog, once the warning about differing
            // passwords has been answered.
            bool openAfterWarning = false;

            Dialogs.WhenShown<ConfigFrm>(f =>
            {
                // This callback is registered before btnChangePassword is clicked, so it can catch
                // the dialog that click opens.
                Dialogs.WhenShown<ChngPasswordFrm>(p =>
                {
                    // Passwords that differ are refused with a warning before the gateway is asked (the change
                    // below would fail otherwise), and the dialog stays open for correction.
                    Dialogs.Find<TextBox>(p, "txtNewPassword").Text = "nove-heslo";
                    Dialogs.Find<TextBox>(p, "txtNewPassConfirmation").Text = "jine-heslo";
                    // Answering polls for message boxes while the click's handler waits on its
                    // warning, and answers each one with OK.
                    Dialogs.Answering(DialogResult.OK, () => Dialogs.Find<Button>(p, "btnOK").PerformClick());
                    // BeginInvoke queues the retry to run after this callback returns, on the
                    // dialog's loop, so the dialog's visibility after the warning can be read.
                    p.BeginInvoke(new Action(() =>
                    {
                        openAfterWarning = p.Visible;
                        Dialogs.Find<TextBox>(p, "txtNewPassConfirmation").Text = "nove-heslo";
                        Dialogs.Find<Button>(p, "btnOK").PerformClick();
                    }));
                });
                Dialogs.Find<Button>(f, "btnChangePassword").PerformClick();
                // The configuration dialog is confirmed only once the click on btnChangePassword
                // has returned.
                Dialogs.Find<Button>(f, "btnOK").PerformClick();
            });
            DialogResult result = user.ShowDialog(0, true, true);

            Assert.True(openAfterWarning);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("nove-heslo", user.Configuration.Password);
            // A non-empty token for the new password shows that the gateway itself now accepts it.
            Assert.NotEmpty(new O2TokenAuthController(this.gateway.Url).GetAuthToken("pwchange", "nove-heslo", false));
        }

        /// <summary>
        /// Each row pairs a login with the exact status text that Starter must return for that
        /// account.
        /// </summary>
        [Theory]
        [InlineData("KONZ123456789", "2|1")]
        [InlineData("KONZ987654321", "1|")]
        public void MigrationStatusOfConfiguredAccount(string login, string expected)
        {
            var user = new ConfigurationUser();
            user.Configuration.Url = this.gateway.Url;
            user.Configuration.Login = login;
            user.Configuration.Password = "konz-heslo";

            using (var starter = new Starter())
            {
                // The configuration reaches Starter only in its XML form, and the Starter is
                // disposed when the block ends.
                starter.ConfigXML = user.Config;
                Assert.Equal(expected, starter.GetMigrationStatus());
            }
        }
    }
}
