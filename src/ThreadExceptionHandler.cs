/*
 * Shows each exception passed to OnThreadException in a modal ExceptionDialog, so the handler
 * returns only after the user closes the dialog.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using log4net;

    public class ThreadExceptionHandler
    {
        private static ILog log = LogManager.GetLogger(typeof(ThreadExceptionHandler));

        public void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Exception t = e.Exception;
            ExceptionDialog tc = new ExceptionDialog(t);
            tc.ShowDialog();
        }
    
    }
