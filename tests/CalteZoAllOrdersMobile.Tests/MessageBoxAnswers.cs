using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// Answers the message boxes that the code under test shows on the test's thread, which would
    /// otherwise wait for a click: each is closed with the next of the given answers (OK when
    /// none are left), and its text is kept in Shown. It relies on Mono's MessageBox, a modal
    /// form whose loop runs this thread's timer.
    /// </summary>
    public sealed class MessageBoxAnswers : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly Queue<DialogResult> answers;

        public List<string> Shown { get; private set; }

        public MessageBoxAnswers(params DialogResult[] answers)
        {
            this.answers = new Queue<DialogResult>(answers);
            Shown = new List<string>();
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Shown.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    form.DialogResult = this.answers.Count > 0 ? this.answers.Dequeue() : DialogResult.OK;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
