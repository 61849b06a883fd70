using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WingChecker.Tests
{
    /// <summary>
    /// Runs an action of the add-in and meets the dialogs and message boxes that it opens: a Windows Forms
    /// timer finds each open form, notes its title and hands it to respond (by default, closes it).
    /// </summary>
    internal static class Dialogs
    {
        public static List<string> Handle(Action action, Action<Form> respond = null)
        {
            var titles = new List<string>();
            var handled = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Each form is handed over only once, even if it is still open at the next
                    // tick. ToList takes a copy, because a response may close forms while
                    // OpenForms is read.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && handled.Add(f)).ToList())
                    {
                        titles.Add(form.Text);
                        // Queued, so that a dialog opened by the response meets this timer again.
                        form.BeginInvoke(new Action(() => (respond ?? (f => f.Close()))(form)));
                    }
                };
                timer.Start();
                // Ticks fire on this thread only while the action pumps messages, as a modal
                // dialog or message box does.
                action();
            }
            return titles;
        }

        /// <summary>Clicks the message box's button with that text ("Yes", "No").</summary>
        public static void Answer(Form messageBox, string button)
        {
            // Button texts may carry an access-key ampersand ("&Yes"). First throws if no button
            // matches.
            Descendants(messageBox).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
        }

        /// <summary>
        /// Depth first: each child comes before its own children.
        /// </summary>
        public static IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
    }
}
