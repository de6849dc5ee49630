using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.PlanSms;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.Tools;
using Xunit;

namespace SytaNor.Sms.Tests
{
    /// <summary>
    /// The plan screen as the send dialog opens it (Starter.SendSMS, button Plan): it holds the queue items whose
    /// validity starts after today, the send screen the rest.
    /// </summary>
    [Collection("Gateway")]
    public class PlanTests : TempFolder
    {
        /// <summary>
        /// One database id for both tests of the class. Each test adds items with fresh SmsIds, so
        /// lookups by SmsId aren't affected by the other test's items.
        /// </summary>
        private static readonly Guid Db = Guid.NewGuid();
        private readonly GatewayFixture gateway;

        public PlanTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

        private static string Item(Guid smsId, DateTime? validFrom)
        {
            // ValidFrom is left out when null, which puts the item on the send screen, and is
            // written as yyyy-MM-dd otherwise. The SmsId is also put into the text, so each
            // message's text differs.
            return "<DataItem SmsId='" + smsId + "' IdUser='3' NameUser='Lékař' SurnamePac='Novák' ForenamePac='Jan' MobileTerm='601123456' Text='Text "
                + smsId + "'" + (validFrom.HasValue ? " ValidFrom='" + validFrom.Value.ToString("yyyy-MM-dd") + "'" : "") + "/>";
        }

        /// <summary>Opens the send dialog with the items and runs the action on the plan screen opened from it.</summary>
        private void OnPlanScreen(string items, Action<MainFrm.MainFrm, PlanSmsFrm> action)
        {
            using (var starter = new Starter())
            {
                starter.ProductName = "AMICUS|USER|" + Db + "|12";
                starter.ConfigXML = "<configuration><Login>demo</Login><Password>demo-heslo</Password><Url>" + this.gateway.Url
                    + "</Url><Provider>O2</Provider></configuration>";
                starter.OpenDB(this.folder);
                // Registered before SendSMS so the callback is ready when SendSMS shows the main
                // form.
                Dialogs.WhenShown<MainFrm.MainFrm>(main =>
                {
                    Dialogs.WhenShown<PlanSmsFrm>(plan =>
                    {
                        action(main, plan);
                        // Closing the plan form returns control to the main-form callback. That
                        // callback then closes the main form, and SendSMS can return.
                        plan.Close();
                    });
                    Dialogs.Find<Button>(main, "btnPlan").PerformClick();
                    main.Close();
                });
                // The NewSms element carries the same IdUser 3 as the items built by Item.
                var input = new MemoryStream(Encoding.UTF8.GetBytes("<Sms><DataArray>" + items + "</DataArray><NewSms IdUser='3' NameUser='Lékař'/></Sms>"));
                starter.SendSMS(0, input, new MemoryStream());
            }
        }

        [Fact]
        public void LaterSmsIsPlannedAndReplanningToTodayMovesItToTheSendScreen()
        {
            Guid today = Guid.NewGuid(), later = Guid.NewGuid();
            List<Guid> send = null, planned = null, plannedAfter = null;
            // The today item has no ValidFrom and goes to the send screen. The later item starts
            // in three days and goes to the plan screen.
            this.OnPlanScreen(Item(today, null) + Item(later, DateTime.Today.AddDays(3)), (main, plan) =>
            {
                send = Dialogs.Rows(main.Controls.Find("CtrSendSms", true)[0]);
                planned = Dialogs.Rows(plan);
                Dialogs.WhenShown<ReplanFrm>(replan =>
                {
                    // Replanning to start today with MaxValue as the end is expected to take the
                    // item off the plan screen.
                    replan.ValidFrom = DateTime.Today;
                    replan.ValidTo = DateTime.MaxValue;
                    Dialogs.Find<Button>(replan, "btnOK").PerformClick();
                });
                Dialogs.Find<Button>(plan, "btnPreplanuj").PerformClick();
                plannedAfter = Dialogs.Rows(plan);
            });

            Assert.Equal(new[] { today }, send);
            Assert.Equal(new[] { later }, planned);
            Assert.Empty(plannedAfter);
            SytaNorSQL sql;
            // Reloads the queue with no filters and picks the moved item by SmsId. Its validity
            // must now fall in the BeforeAndActual period rather than in the future.
            MessageSms moved = this.Persistor(out sql).LoadDataFromFronta("demo", "AMICUS", Db, "12", new IFilter[0], "", false).Single(m => m.SmsId == later);
            // Closes the connection handed back together with the persistor.
            sql.Close();
            Assert.True(moved.IsValidFromValidTo(FiltrNaplanovaneObdobi.BeforeAndActual));
        }

        [Fact]
        public void PeriodFilterKeepsThePeriodAndDeleteArchivesAsDeleted()
        {
            Guid soon = Guid.NewGuid(), late = Guid.NewGuid();
            List<Guid> all = null, inPeriod = null, afterDelete = null;
            // The soon item starts on day 3 and the late item on day 10.
            this.OnPlanScreen(Item(soon, DateTime.Today.AddDays(3)) + Item(late, DateTime.Today.AddDays(10)), (main, plan) =>
            {
                all = Dialogs.Rows(plan);
                Dialogs.WhenShown<UserFilterNaplanovaneFrm>(filter =>
                {
                    // A start window from day 2 to day 5 keeps soon (day 3) and hides late (day
                    // 10).
                    filter.NaplanovaneObdobi = FiltrNaplanovaneObdobi.IntervalZacatekPlatnosti;
                    filter.ValidFromBegin = DateTime.Today.AddDays(2);
                    filter.ValidFromEnd = DateTime.Today.AddDays(5);
                    Dialogs.Find<Button>(filter, "btnOK").PerformClick();
                });
                Dialogs.Find<Button>(plan, "btnNastavOmezeni").PerformClick();
                inPeriod = Dialogs.Rows(plan);
                // btnVymaz is clicked while only soon is listed. Afterwards soon is expected gone
                // from the queue and archived as deleted, while late, hidden by the filter, stays
                // in the queue.
                Dialogs.Find<Button>(plan, "btnVymaz").PerformClick();
                afterDelete = Dialogs.Rows(plan);
            });

            Assert.Equal(2, all.Count);
            Assert.Equal(new[] { soon }, inPeriod);
            Assert.Empty(afterDelete);
            SytaNorSQL sql;
            DefaultPersistor persistor = this.Persistor(out sql);
            Assert.False(persistor.ExistsInFronta(soon));
            Assert.True(persistor.LoadDataFromArchiv(soon).Deleted);
            Assert.True(persistor.ExistsInFronta(late));
            sql.Close();
        }
    }
}
