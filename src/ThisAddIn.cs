/*
 * Runs the Outlook add-in's startup: it loads settings, publishes the instance and the Outlook
 * application through static fields, adds an options page and a ribbon, and can sign in at launch.
 * Credentials and the PKI flag are kept in public static fields.
 */
using System;
using System.Reflection;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookAddinFromAPI
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// Assigned in ThisAddIn_Startup and null until it runs.
        /// </summary>
        public static ThisAddIn singleton = null;
        public static Outlook.Application OutlookApplication = null;

        public static string Login = null;
        public static string Password = null;
        public static string SharedUser = null;
        public static string SharedPassword = null;
        public static bool UsePKI = false;
        /// <summary>
        /// Worked out once, when the class is first initialised.
        /// </summary>
        public static string Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            // Settings first: the contexts read them from their field initialisers.
            LorvoNoSettings.Load();
            singleton = this;
            OutlookApplication = Application;
            Application.OptionsPagesAdd += Application_OptionsPagesAdd;
            // Until the ribbon's onLoad hooks its refresh, a sign-in at start has no ribbon to refresh.
            if (BlueFilesContext.SessionStateUpdate == null)
                BlueFilesContext.SessionStateUpdate = delegate { };

            // Sign-in at launch happens only when the authOnStartup setting is on, with false
            // passed as its default.
            if (LorvoNoSettings.GetBoolSetting("authOnStartup", false))
                BlueFilesContext.MainContext.Authenticate(true);
        }

        private void Application_OptionsPagesAdd(Outlook.PropertyPages Pages)
        {
            // Registers the add-in's options control as a page in Outlook's options dialog.
            Pages.Add(new AddinOptions(), "");
        }

        protected override object CreateRibbonExtensibilityObject()
        {
            return new Ribbon();
        }

        private void InternalStartup()
        {
            // Hooks ThisAddIn_Startup to the Startup event.
            this.Startup += new EventHandler(ThisAddIn_Startup);
        }
    }
}
