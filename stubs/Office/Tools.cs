// Stand-in for VSTO (Microsoft.Office.Tools, .Tools.Outlook, .Tools.Ribbon): custom task panes shown in a
// small window each, the add-in base class that stubs/OutlookHost starts, and the ribbon and form-region
// collection bases that Globals.cs derives from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools
{
    public class CustomTaskPane : IDisposable
    {
        readonly Form form;
        bool visible;

        internal CustomTaskPane(UserControl control, string title, object window)
        {
            Control = control;
            Window = window;
            form = new Form { Name = control.GetType().Name, Text = title, ShowInTaskbar = false, ClientSize = control.Size };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.FormClosing += (s, e) =>
            {
                if (e.CloseReason != CloseReason.UserClosing)
                    return;
                e.Cancel = true;
                Visible = false;
            };
        }

        public event EventHandler VisibleChanged;
        public UserControl Control { get; private set; }
        public object Window { get; private set; }
        public string Title { get { return form.Text; } }
        /// <summary>
        /// DockPosition and DockPositionRestrict are only stored here and never move or constrain
        /// the form, whereas in VSTO setting DockPosition re-docks the pane in the Office window.
        /// </summary>
        public MsoCTPDockPosition DockPosition { get; set; } = MsoCTPDockPosition.msoCTPDockPositionRight;
        public MsoCTPDockPositionRestrict DockPositionRestrict { get; set; }
        /// <summary>
        /// Width and Height are set on the form in every case here, while VSTO throws when Width is
        /// set on a pane docked top or bottom, or Height on one docked left or right.
        /// </summary>
        public int Width { get { return form.Width; } set { form.Width = value; } }
        public int Height { get { return form.Height; } set { form.Height = value; } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value || form.IsDisposed)
                    return;
                visible = value;
                if (value)
                    form.Show();
                else
                    form.Hide();
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            visible = false;
            if (!form.IsDisposed)
                form.Dispose();
        }
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
    {
        readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();

        public int Count { get { return panes.Count; } }
        public CustomTaskPane this[int index] { get { return panes[index]; } }

        /// <summary>
        /// Here the pane gets a null Window, while VSTO's two-argument Add ties the pane to the
        /// currently active window.
        /// </summary>
        public CustomTaskPane Add(UserControl control, string title) { return Add(control, title, null); }

        public CustomTaskPane Add(UserControl control, string title, object window)
        {
            CustomTaskPane pane = new CustomTaskPane(control, title, window);
            panes.Add(pane);
            return pane;
        }

        public bool Remove(CustomTaskPane customTaskPane)
        {
            if (customTaskPane == null || !panes.Remove(customTaskPane))
                return false;
            customTaskPane.Dispose();
            return true;
        }

        public IEnumerator<CustomTaskPane> GetEnumerator() { return panes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return panes.GetEnumerator(); }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    /// <summary>
    /// It has no members in this stub, while VSTO's RibbonFactory creates ribbon controls.
    /// </summary>
    public class RibbonFactory
    {
    }

    public class RibbonCollectionBase
    {
        readonly Dictionary<object, object> contexts = new Dictionary<object, object>();

        protected RibbonCollectionBase(RibbonFactory factory) { Factory = factory; }

        public RibbonFactory Factory { get; private set; }
        public object Context { get; private set; }

        /// <summary>The collection of the ribbons shown in one window (one per window, made on first use).</summary>
        protected T GetRibbonContextCollection<T>(object window) where T : RibbonCollectionBase
        {
            object c;
            if (!contexts.TryGetValue(window, out c))
            {
                T made = (T)Activator.CreateInstance(typeof(T), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { Factory }, null);
                made.Context = window;
                contexts[window] = c = made;
            }
            return (T)c;
        }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public interface IFormRegion
    {
    }

    public class FormRegionCollectionBase : IEnumerable<IFormRegion>
    {
        readonly IList<IFormRegion> list;

        public FormRegionCollectionBase(IList<IFormRegion> list) { this.list = list; }

        public int Count { get { return list.Count; } }
        public IFormRegion this[int index] { get { return list[index]; } }
        public IEnumerator<IFormRegion> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Factory
    {
        readonly Microsoft.Office.Tools.Ribbon.RibbonFactory ribbonFactory = new Microsoft.Office.Tools.Ribbon.RibbonFactory();
        public Microsoft.Office.Tools.Ribbon.RibbonFactory GetRibbonFactory() { return ribbonFactory; }
    }

    public class OutlookAddInBase
    {
        readonly IServiceProvider serviceProvider;

        public OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
            CustomTaskPanes = new CustomTaskPaneCollection();
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;
        public CustomTaskPaneCollection CustomTaskPanes { get; private set; }

        protected virtual void Initialize() { }
        protected virtual void FinishInitialization() { OnStartup(); }
        protected virtual void OnStartup() { Startup?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnShutdown() { Shutdown?.Invoke(this, EventArgs.Empty); }
        protected virtual object CreateRibbonExtensibilityObject() { return null; }

        protected T GetHostItem<T>(Type type, string cookie)
        {
            return (T)serviceProvider.GetService(type);
        }

        // The loader's entry points (stubs/OutlookHost's, not VSTO's): start, ribbon, stop.
        public void HostStart()
        {
            Initialize();
            FinishInitialization();
        }

        public object HostRibbon() { return CreateRibbonExtensibilityObject(); }

        public void HostStop() { OnShutdown(); }
    }
}
