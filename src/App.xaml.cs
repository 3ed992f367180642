/*
 * Starts the WPF application: Main creates App, points its startup window at Window1.xaml and runs
 * the dispatcher loop on an STA thread, which WPF windows require.
 */
using System;
using System.Windows;

namespace GraphViewer
{
    public class App : Application
	{
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public void InitializeComponent()
        {

            this.StartupUri = new System.Uri("Window1.xaml", System.UriKind.Relative);
        }

        /// <summary>
        /// Main
        /// </summary>
        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
