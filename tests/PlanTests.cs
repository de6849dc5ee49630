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
    public class PlanTests : IDisposable
    {
        private static readonly Guid Db = Guid.NewGuid();
        private readonly GatewayFixture gateway;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sytanor-" + Guid.NewGuid().ToString("N"));

        public PlanTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        private static string Item(Guid smsId, DateTime? validFrom)
        {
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
                Dialogs.WhenShown<MainFrm.MainFrm>(main =>
                {
                    Dialogs.WhenShown<PlanSmsFrm>(plan =>
                    {
                        action(main, plan);
                        plan.Close();
                    });
                    Dialogs.Find<Button>(main, "btnPlan").PerformClick();
                    main.Close();
                });
                var input = new MemoryStream(Encoding.UTF8.GetBytes("<Sms><DataArray>" + items + "</DataArray><NewSms IdUser='3' NameUser='Lékař'/></Sms>"));
                starter.SendSMS(0, input, new MemoryStream());
            }
        }

        private DefaultPersistor Persistor(out SytaNorSQL sql)
        {
            sql = new SytaNorSQL();
            sql.Open(this.folder, "sytanor.db3", null);
            return new DefaultPersistor(sql);
        }

        [Fact]
        public void LaterSmsIsPlannedAndReplanningToTodayMovesItToTheSendScreen()
        {
            Guid today = Guid.NewGuid(), later = Guid.NewGuid();
            List<Guid> send = null, planned = null, plannedAfter = null;
            this.OnPlanScreen(Item(today, null) + Item(later, DateTime.Today.AddDays(3)), (main, plan) =>
            {
                send = Dialogs.Rows(main.Controls.Find("CtrSendSms", true)[0]);
                planned = Dialogs.Rows(plan);
                Dialogs.WhenShown<ReplanFrm>(replan =>
                {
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
            MessageSms moved = this.Persistor(out sql).LoadDataFromFronta("demo", "AMICUS", Db, "12", new IFilter[0], "", false).Single(m => m.SmsId == later);
            sql.Close();
            Assert.True(moved.IsValidFromValidTo(FiltrNaplanovaneObdobi.BeforeAndActual));
        }

        [Fact]
        public void PeriodFilterKeepsThePeriodAndDeleteArchivesAsDeleted()
        {
            Guid soon = Guid.NewGuid(), late = Guid.NewGuid();
            List<Guid> all = null, inPeriod = null, afterDelete = null;
            this.OnPlanScreen(Item(soon, DateTime.Today.AddDays(3)) + Item(late, DateTime.Today.AddDays(10)), (main, plan) =>
            {
                all = Dialogs.Rows(plan);
                Dialogs.WhenShown<UserFilterNaplanovaneFrm>(filter =>
                {
                    filter.NaplanovaneObdobi = FiltrNaplanovaneObdobi.IntervalZacatekPlatnosti;
                    filter.ValidFromBegin = DateTime.Today.AddDays(2);
                    filter.ValidFromEnd = DateTime.Today.AddDays(5);
                    Dialogs.Find<Button>(filter, "btnOK").PerformClick();
                });
                Dialogs.Find<Button>(plan, "btnNastavOmezeni").PerformClick();
                inPeriod = Dialogs.Rows(plan);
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

    /// <summary>
    /// Drives modal dialogs: a dialog runs its own message loop, in which a WinForms timer still ticks.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>Runs the action once a form of the type is shown (within 20 s).</summary>
        internal static void WhenShown<T>(Action<T> action) where T : Form
        {
            When(f => f is T, f => action((T)f));
        }

        /// <summary>Answers the next message box.</summary>
        internal static void Answer(DialogResult answer)
        {
            When(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = answer);
        }

        private static void When(Func<Form, bool> match, Action<Form> action)
        {
            var timer = new Timer { Interval = 50 };
            DateTime end = DateTime.Now.AddSeconds(20);
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null && DateTime.Now < end)
                {
                    return;
                }
                timer.Stop();
                timer.Dispose();
                if (form != null)
                {
                    action(form);
                }
            };
            timer.Start();
        }

        internal static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true).Single();
        }

        /// <summary>The SmsId of each row of the first grid under the owner.</summary>
        internal static List<Guid> Rows(Control owner)
        {
            var grid = Find<DataGridView>(owner, "dataGridView");
            return grid.Rows.Cast<DataGridViewRow>().Select(r => ((MessageSms)r.DataBoundItem).SmsId).ToList();
        }
    }
}
