namespace OutlookAddinFromAPI
{
    [System.Diagnostics.DebuggerNonUserCode()]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        internal Microsoft.Office.Interop.Outlook.Application Application;

        public ThisAddIn(Microsoft.Office.Tools.Outlook.Factory factory, System.IServiceProvider serviceProvider) :
                base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Outlook.Application>(typeof(Microsoft.Office.Interop.Outlook.Application), "Application");
            Globals.ThisAddIn = this;
        }

        protected override void FinishInitialization()
        {
            this.InternalStartup();
            this.OnStartup();
        }

        internal System.Collections.Generic.IList<Microsoft.Office.Tools.Outlook.IFormRegion> GetFormRegions()
        {
            return new System.Collections.Generic.List<Microsoft.Office.Tools.Outlook.IFormRegion>();
        }

        internal object GetFormRegions(object windowOrInspector, System.Type type)
        {
            return System.Activator.CreateInstance(type, GetFormRegions());
        }
    }

    internal sealed partial class Globals
    {
        private static ThisAddIn _ThisAddIn;
    }
}
