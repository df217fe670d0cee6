using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ElvoRa.Tests
{
    /// <summary>
    /// Runs test bodies on one UI thread, and answers the dialogs they open.
    /// </summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try { body(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null) throw new Exception(error.Message, error);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }

    /// <summary>
    /// While alive, hands each modal dialog that opens (message boxes included) to the next step,
    /// and records the texts of the dialogs it saw.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Queue<Action<Form>> _steps;
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 300 };
        private bool _busy;

        public List<string> Shown { get; } = new List<string>();

        public Dialogs(params Action<Form>[] steps)
        {
            _steps = new Queue<Action<Form>>(steps);
            _timer.Tick += Tick;
            _timer.Start();
        }

        public static Action<Form> Answer(DialogResult result) => form => form.DialogResult = result;

        private void Tick(object sender, EventArgs e)
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (_busy || top == null) return;
            FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            Shown.Add(text != null ? (string)text.GetValue(top) : top.Text);
            Action<Form> step = _steps.Count > 0 ? _steps.Dequeue() : Answer(DialogResult.Cancel);
            _busy = true;
            top.BeginInvoke(new Action(() =>
            {
                _busy = false;
                step(top);
            }));
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
