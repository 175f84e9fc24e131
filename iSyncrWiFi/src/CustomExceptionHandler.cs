using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace iSyncrWiFi
{
    /// <summary>
    /// Global Error Handler    
    /// </summary>
    class CustomExceptionHandler
    {
        /// <summary>
        /// Global Error handler for UnhandledException, since all exceptions should derive from
        /// Exception class.
        /// </summary>
        /// <param name="sender">The sender Object</param>
        /// <param name="t">The exception</param>
        public void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs t)
        {
            // Starts as Cancel so that only an explicit Abort from the dialog reaches the Exit
            // call at the end; Retry and Ignore both just return.
            DialogResult result = DialogResult.Cancel;
            try
            {
                // A thrown object that is not an Exception fails this cast, and the fallback path
                // below handles it.
                Exception ex = (Exception)t.ExceptionObject;

                result = this.ShowThreadExceptionDialog(ex);
            }
            catch
            {
                try
                {
                    // The button chosen here is ignored, and Exit runs in the finally block even
                    // if this box cannot be shown.
                    MessageBox.Show("Fatal Error", "Fatal Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
                }
                finally
                {
                    // The result is still Cancel here, so the Abort check below does not call Exit
                    // a second time.
                    Application.Exit();
                }
            }

            // Exits the program when the user clicks Abort.
            if (result == DialogResult.Abort)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Handle the UI exceptions by showing a dialog box, and asking the user whether
        /// or not they wish to abort execution.
        /// </summary>
        /// <param name="sender">The sender Object</param>
        /// <param name="t">The exception</param>
        public void OnThreadException(object sender, ThreadExceptionEventArgs t)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                // Same flow as the unhandled-exception handler: any failure showing the dialog
                // falls back to the fatal box and exits.
                result = this.ShowThreadExceptionDialog(t.Exception);
            }
            catch
            {
                try
                {
                    MessageBox.Show("Fatal Error", "Fatal Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }

            // Exits the program when the user clicks Abort.
            if (result == DialogResult.Abort)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Creates the error message and displays it.
        /// </summary>
        /// <param name="e">The exception</param>        
        private DialogResult ShowThreadExceptionDialog(Exception e)
        {
            // The caller exits only on Abort, so the Retry and Ignore buttons both keep the
            // application running.
            return MessageBox.Show("An error occurred in verison: " + Application.ProductVersion + ". Please contact support@vendor.example with the following information:\n\n" + e.Message + "\n\n" + "Stack Trace:\n" + e.StackTrace, "Application Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
        }
    }
}
