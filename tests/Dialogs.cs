using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SytaNor.Sms.Persistor;
using SytaNor.Sms.SendSms;
using SytaNor.Sms.Tools;

namespace SytaNor.Sms.Tests
{
    /// <summary>
    /// Drives modal dialogs: a dialog runs its own message loop, in which a WinForms timer still ticks, though not
    /// while its own Tick handler runs a nested one.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>
        /// Runs the action once a form of the type is shown (within 20 s), outside the timer's tick, so that
        /// dialogs and message boxes the action opens can be driven in turn.
        /// </summary>
        internal static void WhenShown<T>(Action<T> action) where T : Form
        {
            When(f => f is T, f => f.BeginInvoke(new Action(() => action((T)f))));
        }

        /// <summary>Answers the next message box.</summary>
        internal static void Answer(DialogResult answer)
        {
            When(IsMessageBox, f => f.DialogResult = answer);
        }

        /// <summary>Runs the job with every message box shown meanwhile answered; returns their texts in order.</summary>
        internal static List<string> Answering(DialogResult answer, Action job)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => IsMessageBox(f) && f.DialogResult == DialogResult.None).ToList())
                    {
                        // Mono's message box keeps its text in this field.
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                job();
            }
            return texts;
        }

        private static bool IsMessageBox(Form form)
        {
            return form.GetType().DeclaringType == typeof(MessageBox);
        }

        private static void When(Func<Form, bool> match, Action<Form> action)
        {
            // Forms another test left open are not the one awaited.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 50 };
            DateTime end = DateTime.Now.AddSeconds(20);
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !before.Contains(f) && match(f));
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

    /// <summary>A test on a database in its own temporary folder, deleted afterwards.</summary>
    public abstract class TempFolder : IDisposable
    {
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "sytanor-" + Guid.NewGuid().ToString("N"));

        protected TempFolder()
        {
            Directory.CreateDirectory(this.folder);
        }

        public virtual void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        /// <summary>The SytaNorMain behind the starter.</summary>
        internal static SytaNorMain Inner(Starter starter)
        {
            return (SytaNorMain)typeof(Starter).GetField("inner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(starter);
        }

        /// <summary>A second connection to the folder's database, as the caller's own persistor.</summary>
        internal DefaultPersistor Persistor(out SytaNorSQL sql, string file = "sytanor.db3")
        {
            sql = new SytaNorSQL();
            sql.Open(this.folder, file, null);
            return new DefaultPersistor(sql);
        }
    }
}
