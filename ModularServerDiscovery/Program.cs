/*
 * Starts the discovery form and turns its outcome into the process exit code. When the form
 * reports an error at construction, its message box replaces the run and the exit code stays at
 * its starting value. Otherwise the form either runs as the single instance or hands focus to the
 * copy already running.
 */
using System;
using System.Windows.Forms;


namespace ModularServerDiscovery
{
    static class Program
    {
        /// <summary>
        /// Starts as DialogResult.OK (value 1) and is overwritten only on the no-error path, from
        /// the form's ReturnVal.
        /// </summary>
        public static int iReturnVal = (int)System.Windows.Forms.DialogResult.OK;

        [STAThread]
        static int Main()
        {
            // Both settings must come before any window exists; SetCompatibleTextRenderingDefault
            // throws once a window has been created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The using block disposes the form on every path, including the error and
            // second-instance branches where it is never shown.
            using (Discovery formDiscovery = new Discovery())
            {
                if (false == formDiscovery.GetErrorStatus())
                {
                    if (formDiscovery.IsSingleInstance == true)
                    {
                        Application.Run(formDiscovery);
                    }
                    else
                    {
                        formDiscovery.RaiseOtherProcess();
                    }
                    iReturnVal = formDiscovery.ReturnVal;
                }
                else
                {
                    MessageBox.Show(formDiscovery.GetErrorString());
                }
            }
            return iReturnVal;
        }
    }
}
