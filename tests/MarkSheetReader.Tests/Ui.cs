using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MarkSheetReader.Tests
{
    /// <summary>
    /// Runs test code on one thread that owns every window, and answers the modal dialogs that
    /// the program opens, as a user would.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => Fail(e.Exception);
                foreach (Action a in Queue.GetConsumingEnumerable()) a();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Runs the action on the UI thread and waits; its exception is rethrown.</summary>
        public static void Run(Action action)
        {
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Queue.Add(() =>
                {
                    System.Windows.Forms.Timer watchdog = Watchdog();
                    try { action(); }
                    catch (Exception e) { Fail(e); }
                    finally { watchdog.Dispose(); CloseDialogs(); error = failure; failure = null; done.Set(); }
                });
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)), "UI action timed out");
            }
            error?.Throw();
        }

        /// <summary>
        /// When a form of type T (by name, for the toolkit's own dialogs) is next shown, runs
        /// answer on it. A failed answer closes the form so that the test does not hang.
        /// </summary>
        public static void OnDialog<T>(Action<T> answer, string typeName = null) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            Timers.Add(timer);
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible
                    && (typeName == null || f.GetType().Name == typeName) && !Answered.Contains(f));
                if (form == null) return;
                timer.Stop();
                // A dialog object may be shown again later, such as a form's own file dialog.
                Answered.Add(form);
                EventHandler hidden = null;
                hidden = (o, e2) => { if (!form.Visible) { Answered.Remove(form); form.VisibleChanged -= hidden; } };
                form.VisibleChanged += hidden;
                try { answer(form); }
                catch (Exception error) { Fail(error); form.Close(); }
            };
            timer.Start();
        }

        private static ExceptionDispatchInfo failure;

        /// <summary>Keeps the first failure of a test, to rethrow when its UI action ends.</summary>
        private static void Fail(Exception e)
        {
            if (failure == null) failure = ExceptionDispatchInfo.Capture(e);
        }

        private static readonly HashSet<Form> Answered = new HashSet<Form>();
        private static readonly List<System.Windows.Forms.Timer> Timers = new List<System.Windows.Forms.Timer>();

        /// <summary>Answers the next file dialog with path and its OK button.</summary>
        public static void OnFileDialog(string path)
        {
            OnDialog<Form>(f =>
            {
                // Mono's dialog makes thumbnails of the images it lists on a thread that waits on
                // this one while holding a lock that the Open button takes: let it finish first.
                DateTime end = DateTime.Now.AddSeconds(1.5);
                while (DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                ComboBox name = All(f).Where(c => c.GetType() == typeof(ComboBox)).Cast<ComboBox>().OrderBy(c => c.Top).First();
                name.Text = path;
                All(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            }, "DialogForm");
        }

        /// <summary>Fails the test and closes a modal dialog that no answer took within 10 s.</summary>
        private static System.Windows.Forms.Timer Watchdog()
        {
            Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (!seen.ContainsKey(f)) seen[f] = DateTime.Now;
                    else if (DateTime.Now - seen[f] > TimeSpan.FromSeconds(10))
                    {
                        Fail(new Exception("unanswered dialog " + f.GetType().Name));
                        f.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Closes whatever a failed test left open.</summary>
        private static void CloseDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Close();
            }
            Answered.Clear();
            foreach (System.Windows.Forms.Timer timer in Timers)
            {
                timer.Dispose();
            }
            Timers.Clear();
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>A private field of a form, such as one of its controls.</summary>
        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        /// <summary>Calls a private method, such as an event handler the designer wires.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, Any).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Presses and releases an owner-drawn button, which raises its OnClickEvent.</summary>
        public static void Press(Control button)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, button.Width / 2, button.Height / 2, 0);
            Call(button, "OnMouseDown", e);
            Call(button, "OnMouseUp", e);
        }

        /// <summary>Clicks a button of a form by its field name.</summary>
        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }
    }
}
