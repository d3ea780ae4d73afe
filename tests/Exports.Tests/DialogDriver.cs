using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Exports.Tests
{
    /// <summary>
    /// Answers the windows the program opens while a job runs on the test thread: a form named in
    /// On with its action, a message box with OK or Yes (its text is kept), a file dialog with the
    /// next path given.
    /// </summary>
    internal sealed class DialogDriver : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 300 };
        private readonly Queue<string> _paths;
        private readonly Dictionary<string, Action<Form>> _answers = new Dictionary<string, Action<Form>>();
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        public readonly List<string> Messages = new List<string>();

        public DialogDriver(params string[] paths)
        {
            _paths = new Queue<string>(paths);
            _timer.Tick += delegate { Answer(); };
            _timer.Start();
        }

        public void Expect(string path)
        {
            _paths.Enqueue(path);
        }

        public DialogDriver On(string formType, Action<Form> answer)
        {
            _answers[formType] = answer;
            return this;
        }

        private void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || _answered.Contains(form))
                {
                    continue;
                }
                string name = form.GetType().Name;
                Action<Form> answer;
                if (_answers.TryGetValue(name, out answer))
                {
                    _answered.Add(form);
                    answer(form);
                }
                else if (name == "MessageBoxForm")
                {
                    _answered.Add(form);
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    Click(form, "OK", "Yes");
                }
                else if (form.Modal && name != "DialogForm")
                {
                    // any other window (an error report, say) is noted with its texts and closed
                    _answered.Add(form);
                    Messages.Add(name + ": " + string.Join(" | ", All<Control>(form).Where(c => !string.IsNullOrEmpty(c.Text)).Select(c => c.Text)));
                    form.Close();
                }
                else if (name == "DialogForm" && _paths.Count > 0)
                {
                    _answered.Add(form);
                    Label label = All<Label>(form).First(l => l.Text == "File name:");
                    ComboBox fileName = All<ComboBox>(form).Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => Math.Abs(c.Top - label.Top)).First();
                    fileName.Text = _paths.Dequeue();
                    Click(form, "Save", "Open");
                }
            }
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T grandChild in All<T>(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// Clicks the first visible button whose text (without its access key) is one of these.
        /// </summary>
        public static void Click(Control parent, params string[] texts)
        {
            IButtonControl button = (IButtonControl)All<Control>(parent).First(b => b is IButtonControl && b.Visible && texts.Contains(b.Text.Replace("&", "")));
            button.PerformClick();
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
