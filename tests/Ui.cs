using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the host list, the settings and the windows' thread
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WoL_Manager.Tests
{
    /// <summary>
    /// Drives the windows as a user would: fills fields, clicks buttons and answers the modal
    /// dialogs that a click opens
    /// </summary>
    static class Ui
    {
        // The steps in the order they are to run
        private static readonly Queue<object> order = new Queue<object>();

        public static T find<T>(Control parent, string name) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                Control found = control.Name == name ? control : find<Control>(control, name);
                if (found != null)
                    return (T)found;
            }
            return null;
        }

        public static void type(Control parent, string name, string text)
        {
            find<Control>(parent, name).Text = text;
        }

        public static bool click(Control parent, string text)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is Button && control.Text == text)
                {
                    ((Button)control).PerformClick();
                    return true;
                }
                if (click(control, text))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs each step, in the order given, on the open form with its title as soon as that
        /// form is open; after 10 seconds without it the open dialogs are closed, so no test hangs.
        /// Each step has a timer of its own, made on the test's thread, as a timer does not tick
        /// again while its last tick waits for a dialog.
        /// </summary>
        public static void whenOpen(string title, Action<Form> step)
        {
            object turn = new object();
            order.Enqueue(turn);
            DateTime deadline = DateTime.Now.AddSeconds(10);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form[] forms = Application.OpenForms.Cast<Form>().ToArray();
                Form form = forms.FirstOrDefault(f => f.Text == title && f.Visible);
                if (order.Count > 0 && order.Peek() == turn && form != null)
                {
                    timer.Dispose();
                    order.Dequeue();
                    step(form);
                }
                else if (DateTime.Now > deadline)
                {
                    timer.Dispose();
                    order.Clear();
                    foreach (Form f in forms.Where(f => f.Modal))
                        f.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Lets the window's thread run until the condition holds or 10 seconds have passed
        /// </summary>
        public static bool waitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }
    }
}
