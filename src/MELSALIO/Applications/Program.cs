/*
 * Runs the program: creates the main form, runs the message loop on it, swallows any exception
 * from either step, and afterwards calls AfterClosed only if the form got created.
 */
using System;
using System.Windows.Forms;
using MELSALIO.Plugins;
using MELSALIO.Classes;
using MELSALIO.Classes.Options;

namespace MELSALIO.Applications
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            MELSALIO.Forms.FormMain oForm = null;

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                oForm = new MELSALIO.Forms.FormMain();
                Application.Run(oForm);
            }
            catch
            {
            }

            if (oForm != null)
            {
                oForm.AfterClosed();
            }
        }
    }
}
