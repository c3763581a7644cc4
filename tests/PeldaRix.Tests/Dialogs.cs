using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PeldaRix.Tests
{
    /// <summary>
    /// Answers, as a user would, the forms and message boxes a job opens: each one is recorded
    /// (its class, or "MessageBox: " and its text) and handed to the next answer; a form left open
    /// once nothing new appears is closed, and so is every form past the given answers.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Answer(Action job, params Action<Form>[] answers)
        {
            var seen = new List<string>();
            var handled = new List<Form>(Application.OpenForms.Cast<Form>());
            var startedOpen = handled.Count;
            int quietTicks = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var fresh = Application.OpenForms.Cast<Form>().Where(f => f.Visible && !handled.Contains(f)).ToList();
                foreach (var form in fresh)
                {
                    handled.Add(form);
                    seen.Add(Describe(form));
                    var answer = seen.Count <= answers.Length ? answers[seen.Count - 1] : Close;
                    form.BeginInvoke(new Action(() => answer(form)));
                }
                quietTicks = fresh.Count > 0 ? 0 : quietTicks + 1;
                var left = handled.Skip(startedOpen).LastOrDefault(f => f.Visible && !f.IsDisposed);
                if (quietTicks > 10 && left != null)
                {
                    quietTicks = 0;
                    left.BeginInvoke(new Action(left.Close));
                }
            };
            timer.Start();
            try
            {
                job();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        public static string Describe(Form form)
        {
            var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text != null ? "MessageBox: " + text.GetValue(form) : form.GetType().Name;
        }

        public static void Close(Form form) => form.Close();

        /// <summary>Clicks the button showing this text (on a message box: "Yes", "No", "OK").</summary>
        public static Action<Form> Click(string buttonText) => form => Find<Button>(form, b => b.Text.Replace("&", "") == buttonText).PerformClick();

        /// <summary>Types into the form's text box, then clicks the button.</summary>
        public static Action<Form> Type(string text, string buttonText) => form =>
        {
            Find<TextBox>(form, t => t.Visible && !t.ReadOnly).Text = text;
            Click(buttonText)(form);
        };

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T found && match(found))
                {
                    return found;
                }
                var inner = Find(control, match);
                if (inner != null)
                {
                    return inner;
                }
            }
            return null;
        }
    }
}
