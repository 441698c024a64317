using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// Drives the program's modal forms as a user would, since ShowDialog waits for clicks: each
    /// step waits until a form of its type is the top one, then acts on it from this thread's timer.
    /// A step may open the next form and wait for it, as a click does. Message boxes are left to
    /// MessageBoxAnswers. A step that throws, or a minute gone, close every form, and Verify throws
    /// that failure.
    /// </summary>
    public sealed class ModalSteps : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();
        private readonly DateTime deadline = DateTime.Now.AddMinutes(1);
        private Exception failure;

        public ModalSteps()
        {
            timer.Tick += delegate
            {
                List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                if (failure == null && DateTime.Now > deadline)
                    failure = new TimeoutException(steps.Count > 0 ? "No " + steps.Peek().Key.Name + " came up." : "A form stayed open.");
                if (open.Count == 0)
                    return;
                Form top = open[open.Count - 1];
                if (failure != null)
                    top.DialogResult = DialogResult.Cancel;
                else if (steps.Count > 0 && top.GetType() == steps.Peek().Key && !open.Any(f => f.GetType().Name == "MessageBoxForm"))
                {
                    Action<Form> act = steps.Dequeue().Value;
                    top.BeginInvoke((MethodInvoker)delegate
                    {
                        try { act(top); }
                        catch (Exception ex) { if (failure == null) failure = ex; }
                    });
                }
            };
            timer.Start();
        }

        public ModalSteps On<T>(Action<T> act) where T : Form
        {
            steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
            return this;
        }

        public void Verify()
        {
            if (failure != null)
                throw new Exception("A step failed", failure);
            if (steps.Count > 0)
                throw new Exception("No " + steps.Peek().Key.Name + " came up.");
        }

        /// <summary>A control or other field of a form, as its designer code names it.</summary>
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Members).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
        }

        /// <summary>Clicks a button or picture box of the form.</summary>
        public static void Click(object form, string control)
        {
            Call(Get<Control>(form, control), "OnClick", EventArgs.Empty);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
