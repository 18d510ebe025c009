using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ModularServer.Tests
{
    /// <summary>
    /// Runs work on a UI thread of its own, reading and closing each message box that appears
    /// meanwhile. A form that work runs and that is still open once its messages have been answered
    /// and a second has passed quietly is closed, as a user would close it.
    /// </summary>
    public static class MessageBoxes
    {
        public static List<string> Run(Action work)
        {
            List<string> messages = new List<string>();
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                Stopwatch quiet = Stopwatch.StartNew();
                Stopwatch total = Stopwatch.StartNew();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null)
                        {
                            messages.Add((string)text.GetValue(form));
                            form.Close();
                            quiet.Restart();
                        }
                        else if ((messages.Count > 0 && quiet.ElapsedMilliseconds > 1000) || total.ElapsedMilliseconds > 30000)
                        {
                            form.Close();
                        }
                    }
                };
                timer.Start();
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                timer.Dispose();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            if (failure != null)
            {
                throw failure;
            }
            return messages;
        }
    }
}
