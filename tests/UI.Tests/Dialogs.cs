using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace UI.Tests
{
    /// <summary>
    /// Answers the modal dialogs the code under test opens: a timer on the UI thread finds the
    /// dialog among the open forms and acts on it as a user would (Mono's file dialog and
    /// message box are forms of their own).
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>Calls answer once for each newly shown form that matches, until the timer is disposed.</summary>
        public static Timer Answer(Func<Form, bool> matches, Action<Form> answer)
        {
            var answered = new System.Collections.Generic.HashSet<Form>();
            var timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !answered.Contains(f) && matches(f));
                if (form == null) return;
                answered.Add(form);
                answer(form);
            };
            timer.Start();
            return timer;
        }

        public static bool IsFileDialog(Form form) => form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm";
        public static bool IsMessageBox(Form form) => form.GetType().Name == "MessageBoxForm";
        public static string MessageText(Form messageBox) => (string)Field(messageBox, "msgbox_text");

        /// <summary>Types the files into the file dialog's name box and presses Open.</summary>
        public static void ChooseFiles(Form fileDialog, params string[] files)
        {
            object dialog = Field(fileDialog, "owner");
            ((ComboBox)Field(dialog, "fileNameComboBox")).Text = files.Length == 1 ? files[0] : string.Join(" ", files.Select(f => "\"" + f + "\""));
            // Mono's file view makes thumbnails of the folder's images on a thread that, holding a lock
            // the Open button takes, waits for this thread: it is stopped, and Open is pressed once the
            // message loop has run what it still waits for.
            object thumbnails = Field(Field(dialog, "mwfFileView"), "thumbCreator");
            if (thumbnails != null) thumbnails.GetType().GetField("stopped", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(thumbnails, true);
            var open = new Timer { Interval = 300 };
            open.Tick += delegate
            {
                open.Dispose();
                ((Button)Field(dialog, "openSaveButton")).PerformClick();
            };
            open.Start();
        }

        public static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }
    }
}
