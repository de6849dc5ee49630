/*
 * Tests the screen controls on their own, without Starter or a database. Each control is created
 * directly and is often put on a form by Hosted so its load-time code runs. Field and Call reach
 * its private fields and event handlers through reflection. The checks cover the validity
 * control's rounding and range limits, the filter controls' defaults and how they keep periods
 * ordered, the delivery status groups, and the detail controls' labels. A last test checks that
 * every part and three forms open without raising a thread exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.ConversationFlow;
using SytaNor.Sms.PhraseDictionary;
using SytaNor.Sms.PlanSms;
using SytaNor.Sms.ReceiveSms;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.StoreSms;
using Xunit;

namespace SytaNor.Sms.Tests
{
    /// <summary>
    /// The controls the screens are built of, on their own: the rules they hold for the send, plan and archive jobs.
    /// </summary>
    public class ScreenPartsTests
    {
        [Fact]
        public void ValidityCountsCheckedDaysInclusiveAndDropsPastOrFarDates()
        {
            DateTime today = DateTime.Today;
            using (var validity = new SendSms.CtrValidFromValidTo())
            {
                // A start at 10:00 on day 2 and an end at 08:00 on day 4 read back as day 2 at
                // midnight and the last second of day 4, so both end days count whole.
                validity.ValidFrom = today.AddDays(2).AddHours(10);
                validity.ValidTo = today.AddDays(4).AddHours(8);
                Assert.Equal(today.AddDays(2), validity.ValidFrom);
                Assert.Equal(today.AddDays(5).AddSeconds(-1), validity.ValidTo);

                // Without a start the days count from today, so the end stays on its day.
                validity.ValidFrom = null;
                Assert.Equal(DateTime.MinValue, validity.ValidFrom);
                Assert.Equal(today.AddDays(5).AddSeconds(-1), validity.ValidTo);

                // Yesterday as the start and six years ahead as the end are both out of range.
                // They read back as MinValue and MaxValue.
                validity.ValidFrom = today.AddDays(-1);
                validity.ValidTo = today.AddYears(6);
                Assert.Equal(DateTime.MinValue, validity.ValidFrom);
                Assert.Equal(DateTime.MaxValue, validity.ValidTo);
            }
        }

        [Fact]
        public void ArchiveFilterStartsOnAllAndOffersDeliveredThenNotDelivered()
        {
            using (var filter = new CtrStoreUserFilter())
            {
                ComboBox status = Field<ComboBox>(filter, "cmbDeliveryStatus");
                // The filter starts with the status box checked at index 0, the first of the three
                // entries. DeliveryStatusFilter then follows the combo's selected index.
                Assert.True(filter.DeliveryStatusChecked);
                Assert.Equal(0, filter.DeliveryStatusFilter);
                Assert.Equal(new[] { "Všechny", "Doručené", "Nedoručené" }, status.Items.Cast<string>());
                status.SelectedIndex = 2;
                Assert.Equal(2, filter.DeliveryStatusFilter);
            }
        }

        [Fact]
        public void DeliveryStatusGroupsAndFinalCodes()
        {
            // Status 0 is the one delivered code; the refresh asks again only for codes that are not final.
            Assert.Equal(StatusDeliverySms.DeliveryIcon.OK, StatusDeliverySms.GeDeliveryStatus(0));
            Assert.Equal(StatusDeliverySms.DeliveryIcon.WAITING, StatusDeliverySms.GeDeliveryStatus(StatusDeliverySms.NotDefined));
            Assert.False(StatusDeliverySms.IsFinal(StatusDeliverySms.NotDefined));
            // Codes 1, 7 and 10 are expected to show as not delivered and to be final.
            foreach (int failed in new[] { 1, 7, 10 })
            {
                Assert.Equal(StatusDeliverySms.DeliveryIcon.NOTDELIVERED, StatusDeliverySms.GeDeliveryStatus(failed));
                Assert.True(StatusDeliverySms.IsFinal(failed));
            }
            // Code 12 waits and is not final. Code 100 is final, and 8 is not final, and the text
            // for 8 contains the code itself.
            Assert.Equal(StatusDeliverySms.DeliveryIcon.WAITING, StatusDeliverySms.GeDeliveryStatus(12));
            Assert.False(StatusDeliverySms.IsFinal(12));
            Assert.True(StatusDeliverySms.IsFinal(100));
            Assert.False(StatusDeliverySms.IsFinal(8));
            Assert.Contains("8", StatusDeliverySms.TextDescription(8));
        }

        [Fact]
        public void FilterPeriodsAreKeptInOrderAndShort()
        {
            DateTime today = DateTime.Today;
            Hosted(new CtrStoreUserFilter(), store =>
            {
                DateTimePicker from = Field<DateTimePicker>(store, "dtpPeriodFrom"), to = Field<DateTimePicker>(store, "dtpPeriodTo");
                // The archive filter defaults to the last seven days up to today.
                Assert.Equal(today.AddDays(-7), from.Value.Date);
                Assert.Equal(today, to.Value.Date);

                // A start after the end pushes the end to a month after the start: a start on day
                // 5 gives an end on day 5 plus one month.
                from.Value = today.AddDays(5);
                Call(store, "dtpPeriodFrom_Leave");
                Assert.Equal(today.AddDays(5).AddMonths(1), to.Value.Date);

                // A four-month period is cut back to three months: the end becomes the start plus
                // three months minus one day.
                from.Value = to.Value.AddMonths(-4);
                Call(store, "dtpPeriodFrom_Leave");
                Assert.Equal(from.Value.AddMonths(3).AddDays(-1).Date, to.Value.Date);
            });
            Hosted(new CtrReceiveUserFilter(), received =>
            {
                DateTimePicker from = Field<DateTimePicker>(received, "dtpRecPeriodFrom"), to = Field<DateTimePicker>(received, "dtpRecPeriodTo");
                // The received filter defaults to one month back. An end moved before the start
                // pulls the start to a month before the end.
                Assert.Equal(today.AddMonths(-1), from.Value.Date);
                to.Value = from.Value.AddDays(-2);
                Call(received, "dtpRecPeriodTo_Leave");
                Assert.Equal(to.Value.AddMonths(-1).Date, from.Value.Date);
            });
            Hosted(new CtrUserFilterPlan(), plan =>
            {
                // In the plan filter, a begin after the end moves the end up to the begin.
                // Likewise, an end before the begin moves the begin down to the end.
                plan.ValidFromEnd = today;
                plan.ValidFromBegin = today.AddDays(3);
                Call(plan, "dtpValidFromBegin_Validated");
                Assert.Equal(today.AddDays(3), plan.ValidFromEnd);

                plan.ValidToBegin = today.AddDays(3);
                plan.ValidToEnd = today;
                Call(plan, "dtpValidToEnd_Validated");
                Assert.Equal(today, plan.ValidToBegin);
            });
        }

        [Fact]
        public void DetailsCountTheFooterAndShowDeliveryDatesAndHighlightTheNumber()
        {
            using (var send = new CtrSendSmsDetail())
            {
                ConfigurationUser configuration = new ConfigurationUser();
                // The footer is trimmed and appended on a new line below the text.
                configuration.Configuration.Footer = " MUDr. Novák ";
                send.SetFooterAttributes(configuration);
                send.SmsText = "Dobrý den";
                Assert.Equal("Dobrý den" + Environment.NewLine + "MUDr. Novák", Field<Label>(send, "lblTxtText").Text);
                // Of the 21 counted characters, 9 are the text, 1 the line break and 11 the
                // trimmed footer, all in one part.
                Assert.Equal("21/1", Field<Label>(send, "lblTxtPocetZnaku").Text);

                Label mobile = Field<Label>(send, "lblMobil");
                send.IsMobileTermHighlighted = true;
                Assert.Equal(Color.Red, mobile.ForeColor);
                send.IsMobileTermHighlighted = false;
                // With the highlight off, the number label goes back to the colour of
                // lblTxtNameTerm.
                Assert.Equal(Field<Label>(send, "lblTxtNameTerm").ForeColor, mobile.ForeColor);
            }

            using (var stored = new CtrStoreSmsDetail())
            {
                DateTime server = new DateTime(2024, 3, 1, 10, 0, 0), delivered = server.AddMinutes(1);
                Label dates = Field<Label>(stored, "lblTxtDeliveryDate"), status = Field<Label>(stored, "lblTxtDeliveryStatus");
                stored.DateTimeServer = server;
                stored.DeliveryDate = delivered;
                stored.DeliveryStatus = 0;
                // With status 0 the dates label joins the server time and the delivery time with a
                // comma, each in DateTime's default string form.
                Assert.Equal(server + ", " + delivered, dates.Text);
                Assert.Equal(StatusDeliverySms.TextDescription(0), status.Text);

                DateTime plan = DateTime.Today.AddDays(3);
                stored.SendPlan = plan;
                stored.DeliveryStatus = StatusDeliverySms.NotDefined;
                // With a plan date and a NotDefined status, the plan date in short date form takes
                // the place of the delivery time.
                Assert.Equal(server + ", plán " + plan.ToString("d"), dates.Text);

                stored.DeleledSms = true;
                // A deleted message shows an empty status and the deleted caption on
                // lblDeliveryDate.
                Assert.Equal("", status.Text);
                Assert.Equal(LocalizerControl.DELIVERYDATE_DELETED, Field<Label>(stored, "lblDeliveryDate").Text);
            }

            using (var phrase = new CtrPhraseDictionaryDetail())
            {
                phrase.IsEdit = true;
                phrase.TextPhrase = "  Dobrý den  ";
                // In edit mode the phrase text is trimmed and then counted: 9 characters, one
                // part.
                Assert.Equal("Dobrý den", phrase.TextPhrase);
                Assert.Equal("9/1", Field<Label>(phrase, "lblTxtPocetZnaku").Text);
            }
        }

        [Fact]
        public void EveryPartOpens()
        {
            // Exceptions thrown in UI event handlers go to Application.ThreadException while a
            // handler is attached. They are collected here and asserted empty at the end instead
            // of being lost.
            List<Exception> errors = new List<Exception>();
            ThreadExceptionEventHandler collect = (sender, e) => errors.Add(e.Exception);
            Application.ThreadException += collect;
            try
            {
                // The SendSms and PlanSms validity controls share a class name, hence the
                // namespace prefixes. Each part is hosted and refreshed once.
                Control[] parts =
                {
                    new CtrValidFromValidToBase(), new SendSms.CtrValidFromValidTo(), new PlanSms.CtrValidFromValidTo(), new CtrKredit(),
                    new CtrSendSmsDetail(), new CtrStoreSmsDetail(), new CtrStoreUserFilter(), new CtrReceiveUserFilter(),
                    new CtrReceivedSmsDetail(), new CtrNotificationSmsDetail(), new CtrReplan(), new CtrUserFilterPlan(),
                    new CtrSendUserFilter(), new CtrPhraseDictionaryDetail(), new CtrNamePac(),
                };
                foreach (Control part in parts)
                {
                    Hosted(part, p => p.Refresh());
                }
                // A bubble sizes itself by the scaling of the conversation form it sits on.
                var bubble = new CtrSms();
                var flow = new FlowHost();
                flow.Controls.Add(bubble);
                bubble.TypSms = EnumSmsTypes.Prichozi;
                bubble.TextSms = "Dobrý den,\nzítra v 10:00 se nemohu dostavit.";
                // The two dialogs are built with an empty string argument, and the third form is
                // the FlowHost that carries the bubble.
                foreach (Form form in new Form[] { new ReplanFrm("") { AutoPersistBounds = false }, new UserFilterNaplanovaneFrm("") { AutoPersistBounds = false }, flow })
                {
                    using (form)
                    {
                        // Show followed by DoEvents lets the form's load and first paint run
                        // before it is closed.
                        form.Show();
                        Application.DoEvents();
                        form.Close();
                    }
                }
            }
            finally
            {
                // Unhooked in finally, so a failed part doesn't leave the handler attached for
                // later tests.
                Application.ThreadException -= collect;
            }

            Assert.Empty(errors);
        }

        /// <summary>
        /// The conversation form without its own conversation, which needs a database.
        /// </summary>
        private class FlowHost : ConversationFlowFrm
        {
            /// <summary>
            /// UserConfiguration is set to an empty XmlConfigurationUser before the form is shown.
            /// </summary>
            public FlowHost()
            {
                AutoPersistBounds = false;
                UserConfiguration = new XmlConfigurationUser();
            }

            /// <summary>
            /// Left empty so that the base form's shown handling does not run.
            /// </summary>
            protected override void OnShown(EventArgs e)
            {
            }
        }

        /// <summary>
        /// Shows the control on a form, as the screens do, with every message box of the action answered Yes.
        /// </summary>
        private static void Hosted<T>(T part, Action<T> action) where T : Control
        {
            // The form's client area takes the control's size. The whole sequence from adding the
            // control to closing the form runs inside Dialogs.Answering.
            using (var form = new Form { ClientSize = part.Size })
            {
                Dialogs.Answering(DialogResult.Yes, () =>
                {
                    form.Controls.Add(part);
                    form.Show();
                    Application.DoEvents();
                    action(part);
                    form.Close();
                });
            }
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name. A wrong name makes GetField return null, and
            // the call then fails with NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Runs an event handler of the control; the sender is the field the handler is named after.
        /// </summary>
        private static void Call(object owner, string handler)
        {
            // The sender is the field named by the handler up to its last underscore, so
            // dtpPeriodFrom_Leave gets dtpPeriodFrom.
            object sender = Field<object>(owner, handler.Substring(0, handler.LastIndexOf('_')));
            // The handler is invoked with EventArgs.Empty, the same arguments that Leave and
            // Validated events pass.
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { sender, EventArgs.Empty });
        }
    }
}
