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
    /// Runs a form as Program runs it, on a UI thread of its own, reading and closing each message
    /// box that appears meanwhile. A form that is still open once its messages have been answered and
    /// a second has passed quietly is closed, as a user would close it.
    /// </summary>
    public static class MessageBoxes
    {
        public static List<string> Run(Func<Form> create, Action<Form> start)
        {
            List<string> messages = new List<string>();
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    Form form = create();
                    Stopwatch quiet = Stopwatch.StartNew();
                    Stopwatch total = Stopwatch.StartNew();
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                        {
                            messages.Add(Text(box));
                            box.Close();
                            quiet.Restart();
                        }
                        if ((messages.Count > 0 && quiet.ElapsedMilliseconds > 1000) || total.ElapsedMilliseconds > 30000)
                        {
                            form.Close();
                        }
                    };
                    form.Shown += (s, e) => { timer.Start(); start(form); };
                    Application.Run(form);
                    timer.Dispose();
                    form.Dispose();
                }
                catch (Exception e)
                {
                    failure = e;
                }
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

        /// <summary>
        /// The message a box shows (Mono's message box keeps it apart from the window title).
        /// </summary>
        static string Text(Form box)
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text != null ? (string)text.GetValue(box) : box.Text;
        }
    }
}
