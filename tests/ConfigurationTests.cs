using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SytaNor.Sms.Configuration;
using Xunit;

namespace SytaNor.Sms.Tests
{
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

            DialogResult result = Drive(() => user.ShowDialog(0, true, true), Step<ConfigFrm>(f =>
            {
                Find<TextBox>(f, "txtLogin").Text = "novy-ucet";
                Find<ComboBox>(f, "cmbProvider").SelectedItem = SmsProvider.O2;
                Find<CheckBox>(f, "chkSmsFromEbooking").Checked = true;
                Find<NumericUpDown>(f, "numMaxAutonomSms").Value = 25;
                Find<Button>(f, "btnOK").PerformClick();
            }));

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("novy-ucet", user.Configuration.Login);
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
            string before = user.Config;

            DialogResult result = Drive(() => user.ShowDialog(0, true, true), Step<ConfigFrm>(f =>
            {
                Find<TextBox>(f, "txtLogin").Text = "jiny";
                Find<NumericUpDown>(f, "numMaxAutonomSms").Value = 25;
                Find<Button>(f, "btnCancel").PerformClick();
            }));

            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(before, user.Config);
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

            DialogResult result = Drive(() => user.ShowDialog(0, true, true),
                Step<ConfigFrm>(f => Find<Button>(f, "btnChangePassword").PerformClick()),
                Step<ChngPasswordFrm>(f =>
                {
                    Find<TextBox>(f, "txtNewPassword").Text = "nove-heslo";
                    Find<TextBox>(f, "txtNewPassConfirmation").Text = "nove-heslo";
                    Find<Button>(f, "btnOK").PerformClick();
                }),
                Step<ConfigFrm>(f => Find<Button>(f, "btnOK").PerformClick()));

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("nove-heslo", user.Configuration.Password);
            Assert.NotEmpty(new O2TokenAuthController(this.gateway.Url).GetAuthToken("pwchange", "nove-heslo", false));
        }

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
                starter.ConfigXML = user.Config;
                Assert.Equal(expected, starter.GetMigrationStatus());
            }
        }

        private static KeyValuePair<Type, Action<Form>> Step<T>(Action<Form> action) where T : Form
        {
            return new KeyValuePair<Type, Action<Form>>(typeof(T), action);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs the modal call and, from a timer, each step on the topmost visible form once it is of
        /// the step's type; after 20 s every open form is closed, so a stuck dialog fails the test.
        /// </summary>
        private static DialogResult Drive(Func<DialogResult> showModal, params KeyValuePair<Type, Action<Form>>[] steps)
        {
            var pending = new Queue<KeyValuePair<Type, Action<Form>>>(steps);
            // Forms another test left open are not this call's.
            var before = Application.OpenForms.Cast<Form>().ToList();
            DateTime deadline = DateTime.Now.AddSeconds(20);
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !before.Contains(f));
                    if (DateTime.Now > deadline)
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
                    }
                    else if (top != null && pending.Count > 0 && pending.Peek().Key == top.GetType())
                    {
                        // Run outside the tick, so the timer goes on ticking in a dialog the step opens.
                        Action<Form> step = pending.Dequeue().Value;
                        top.BeginInvoke(new Action(() => step(top)));
                    }
                };
                timer.Start();
                DialogResult result = showModal();
                Assert.Empty(pending);
                return result;
            }
        }
    }
}
