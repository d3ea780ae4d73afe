using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Printing.Tests
{
    /// <summary>
    /// Answers the modal dialogs a job opens, as a user would: while the job runs, a timer on the
    /// same thread looks at the open forms and hands each new visible one to the answer given for
    /// it (by form type name). Forms without an answer are left alone.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Dictionary<string, Action<Form>> _answers = new Dictionary<string, Action<Form>>();
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        private readonly Timer _timer = new Timer { Interval = 300 };
        private readonly HashSet<Form> _waiting = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();
        /// <summary>The windows closed unanswered (by any closer) during the job that runs.</summary>
        public static readonly List<string> Unexpected = new List<string>();

        private static int _active;

        /// <summary>
        /// A closer of unexpected windows only, active while no job's own answers are.
        /// </summary>
        public static Dialogs Background()
        {
            var background = new Dialogs();
            _active--;
            background._isBackground = true;
            return background;
        }

        private bool _isBackground;

        public Dialogs()
        {
            _active++;
            _timer.Tick += (s, e) =>
            {
                if (_isBackground && _active > 0)
                    return;
                List<Form> open = Application.OpenForms.Cast<Form>().ToList();
                // a dialog closed (and so no longer open) or hidden, then shown again after a preview, is answered again
                _answered.IntersectWith(open.Where(f => f.Visible));
                foreach (Form form in open)
                {
                    if (!form.Visible)
                        continue;
                    if (_answered.Contains(form))
                        continue;
                    string name = form.GetType().Name;
                    Action<Form> answer;
                    if (!_answers.TryGetValue(name, out answer) && !_answers.TryGetValue(form.Text, out answer))
                    {
                        // any other modal window (an error report, a message) is closed and noted
                        if (form.Modal && !_waiting.Add(form))
                        {
                            Unexpected.Add(name + ": " + form.Text + " " + string.Join(" ", All<Control>(form).Select(c => c.Text).Where(t => t.Length > 0)));
                            form.Close();
                        }
                        continue;
                    }
                    _answered.Add(form);
                    Seen.Add(name);
                    // answered after the tick: Mono's timer ticks no more while a tick runs, so a
                    // dialog the answer opens (the Print dialog) would never be answered
                    form.BeginInvoke((MethodInvoker)(() => answer(form)));
                }
            };
            _timer.Start();
        }

        /// <summary>Answers the forms of this type name (or title) with the action.</summary>
        public Dialogs On(string formTypeOrTitle, Action<Form> answer)
        {
            _answers[formTypeOrTitle] = answer;
            return this;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().First();
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T grandChild in All<T>(child))
                    yield return grandChild;
            }
        }

        /// <summary>Clicks the button showing this text.</summary>
        public static void Click(Control parent, string text)
        {
            IButtonControl button = (IButtonControl)All<Control>(parent).First(b => b is IButtonControl && b.Text.Replace("&", "") == text);
            button.PerformClick();
        }

        /// <summary>Answers a file dialog with this full path and Save.</summary>
        public static Action<Form> SaveAs(string path)
        {
            return form =>
            {
                Label label = All<Label>(form).First(l => l.Text == "File name:");
                ComboBox fileName = All<ComboBox>(form).Where(c => c.GetType() == typeof(ComboBox))
                    .OrderBy(c => Math.Abs(c.Top - label.Top)).First();
                fileName.Text = path;
                Click(form, "Save");
            };
        }

        public void Dispose()
        {
            if (!_isBackground)
                _active--;
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
