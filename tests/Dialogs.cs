using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the modal dialogs the GUI opens while it is in use: each one's text is kept, and
    /// the answer function closes it (it may first fill the dialog in).
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Func<Form, DialogResult> answer;
        private readonly Timer timer = new Timer { Interval = 50 };

        public Dialogs(Func<Form, DialogResult> answer)
        {
            this.answer = answer;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Texts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    form.DialogResult = this.answer(form);
                }
            };
            timer.Start();
        }

        /// <summary>The texts of the dialogs answered, message boxes by their message.</summary>
        public List<string> Texts { get; } = new List<string>();

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
