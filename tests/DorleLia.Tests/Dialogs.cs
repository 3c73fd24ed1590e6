using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace DorleLia.Tests
{
    /// <summary>
    /// Works the modal dialogs that a call opens, from a timer that ticks inside their modal loop.
    /// </summary>
    static class Dialogs
    {
        /// <summary>
        /// Calls show and runs act on the first visible form that match accepts. What act throws
        /// closes that form and is thrown again once show returns.
        /// </summary>
        public static void Drive(Action show, Func<Form, bool> match, Action<Form> act)
        {
            Exception failure = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                    if (form == null)
                    {
                        return;
                    }
                    timer.Stop();
                    try
                    {
                        act(form);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                        form.Close();
                    }
                };
                timer.Start();
                show();
            }
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>
        /// Calls action and returns the text of the "Error" message box that it opens, closing it.
        /// </summary>
        public static string ErrorFrom(Action action)
        {
            string text = null;
            Drive(action, f => f.Text == "Error", box =>
            {
                // Mono's message box keeps its text in a private field.
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                box.Close();
            });
            return text;
        }

        /// <summary>
        /// Handles messages until done holds, for ten seconds at most.
        /// </summary>
        public static void Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
