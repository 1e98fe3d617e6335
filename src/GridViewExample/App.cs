/*
 * Sets up the application: the constructor hooks the startup, exit and unhandled-error handlers
 * and then loads App.xaml. Startup shows MainPage as the root visual. When no debugger is
 * attached, an unhandled error is kept from ending the app and is reported to the host page's
 * script instead.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Browser;

namespace GridViewExample
{
	public class App : Application
	{
        /// <summary>
        /// Makes repeated InitializeComponent calls do nothing, so App.xaml is loaded at most once.
        /// </summary>
        private bool _contentLoaded;

		public App()
		{
			this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;
            this.InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }

        private void Application_UnhandledException(
          object sender,
          ApplicationUnhandledExceptionEventArgs e)
        {
            // With a debugger attached, the error stays unhandled so the debugger can break on it;
            // otherwise it is marked handled and reported on a later dispatcher turn.
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                Deployment.Current.Dispatcher.BeginInvoke(() => this.ReportErrorToDOM(e));
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMessage = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF pairs become a literal backslash-n,
                // so the message cannot end the script's string literal or split it across lines;
                // for example, say "x" becomes say 'x'.
                string scriptContent = "throw new Error(\"Unhandled Error in Silverlight Application " + errorMessage.Replace('"', '\'').Replace("\r\n", "\\n") + "\");";
                HtmlPage.Window.Eval(scriptContent);
            }
            catch (Exception)
            {
            }
        }
        
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;
            this._contentLoaded = true;
            Application.LoadComponent(this, new Uri("/GridViewExample;component/App.xaml", UriKind.Relative));
        }

	}
}
