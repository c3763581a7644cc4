// Stand-in for the VSTO runtime's programming model (Microsoft.Office.Tools, Microsoft.Office.Tools.Excel,
// Microsoft.VisualStudio.Tools.Applications.Runtime), which can't be had here: the add-in base the
// host constructs and starts, task panes, the application factory and the worksheet host item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    /// <summary>The calls the VSTO runtime makes on an add-in it has constructed, in this order.</summary>
    public interface IEntryPoint
    {
        void Initialize(IServiceProvider hostContext);
        IRibbonExtension[] CreateRibbonObjects();
        void FinishInitialization();
        object RequestComAddInAutomationService();
        void OnShutdown();
    }
}

namespace Microsoft.Office.Tools
{
    public abstract class AddInBase : IEntryPoint
    {
        private readonly Excel.ApplicationFactory factory;

        /// <summary>
        /// serviceProvider, primaryCookie and identifier are ignored here, and this stub reaches
        /// Excel only through the factory, whereas the VSTO add-in base keeps them to reach its
        /// host.
        /// </summary>
        protected AddInBase(Excel.ApplicationFactory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.factory = factory;
            CustomTaskPanes = new CustomTaskPaneCollection();
        }

        public CustomTaskPaneCollection CustomTaskPanes { get; }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        protected virtual void Initialize()
        {
        }

        protected virtual void FinishInitialization()
        {
        }

        protected virtual void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }

        protected virtual IRibbonExtension[] CreateRibbonObjects()
        {
            return new IRibbonExtension[0];
        }

        protected virtual object RequestComAddInAutomationService()
        {
            return null;
        }

        /// <summary>The host's object behind a cookie; the host here offers its Excel application.</summary>
        protected T GetHostItem<T>(Type type, string cookie)
        {
            // type and cookie are ignored, so every call returns the same Excel application
            // whatever cookie is asked for, and a reference type T the application does not
            // implement throws InvalidCastException; VSTO instead resolves the cookie through its
            // host.
            return (T)(object)factory.Application;
        }

        void IEntryPoint.Initialize(IServiceProvider hostContext) => Initialize();

        IRibbonExtension[] IEntryPoint.CreateRibbonObjects() => CreateRibbonObjects();

        void IEntryPoint.FinishInitialization() => FinishInitialization();

        object IEntryPoint.RequestComAddInAutomationService() => RequestComAddInAutomationService();

        void IEntryPoint.OnShutdown() => OnShutdown();
    }

    public class CustomTaskPane
    {
        private bool visible;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
            Width = control.Width;
            Height = control.Height;
        }

        public UserControl Control { get; }

        public string Title { get; }

        public int Width { get; set; }

        public int Height { get; set; }

        public Core.MsoCTPDockPosition DockPosition { get; set; } = Core.MsoCTPDockPosition.msoCTPDockPositionRight;

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler VisibleChanged;
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
    {
        private readonly List<CustomTaskPane> items = new List<CustomTaskPane>();

        public int Count => items.Count;

        public CustomTaskPane this[int index] => items[index];

        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title);
            items.Add(pane);
            Changed?.Invoke(this, EventArgs.Empty);
            return pane;
        }

        public bool Remove(CustomTaskPane customTaskPane)
        {
            bool removed = items.Remove(customTaskPane);
            Changed?.Invoke(this, EventArgs.Empty);
            return removed;
        }

        /// <summary>Raised when a pane is added or removed, so the host can lay its panes out.</summary>
        public event EventHandler Changed;

        public IEnumerator<CustomTaskPane> GetEnumerator() => items.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory
    {
        private readonly Dictionary<Interop.Excel.Worksheet, Worksheet> hostItems = new Dictionary<Interop.Excel.Worksheet, Worksheet>();
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public ApplicationFactory(Interop.Excel.Application application)
        {
            Application = application;
        }

        public Interop.Excel.Application Application { get; }

        /// <summary>The host item of a sheet: the same one for the same sheet.</summary>
        public Worksheet GetVstoObject(Interop.Excel.Worksheet worksheet)
        {
            if (!hostItems.TryGetValue(worksheet, out var item))
            {
                item = new Worksheet(worksheet);
                hostItems[worksheet] = item;
            }
            return item;
        }

        public RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }

    /// <summary>The VSTO host item of a sheet: the sheet's members plus the Windows Forms controls placed on it.</summary>
    public class Worksheet
    {
        internal Worksheet(Interop.Excel.Worksheet sheet)
        {
            InnerObject = sheet;
            Controls = new ControlCollection();
        }

        public Interop.Excel.Worksheet InnerObject { get; }

        public ControlCollection Controls { get; }

        public string Name
        {
            get => InnerObject.Name;
            set => InnerObject.Name = value;
        }

        public Interop.Excel.XlSheetVisibility Visible
        {
            get => InnerObject.Visible;
            set => InnerObject.Visible = value;
        }

        public Interop.Excel.Range Cells => InnerObject.Cells;

        public Interop.Excel.Range Rows => InnerObject.Rows;

        public Interop.Excel.Range UsedRange => InnerObject.UsedRange;

        public Interop.Excel.RangeIndexer Range => InnerObject.Range;

        public void Activate() => InnerObject.Activate();
    }

    public class ControlCollection : IEnumerable<Control>
    {
        private readonly Dictionary<string, Control> items = new Dictionary<string, Control>();

        public int Count => items.Count;

        /// <summary>Places a control on the sheet under a name, which must be free.</summary>
        public Control AddControl(Control control, double left, double top, double width, double height, string name)
        {
            if (items.ContainsKey(name))
            {
                throw new ArgumentException("A control named '" + name + "' is already on the sheet.");
            }
            control.SetBounds((int)left, (int)top, (int)width, (int)height);
            control.Name = name;
            items[name] = control;
            return control;
        }

        /// <summary>Removes a control, given itself or its name; false when it is not on the sheet.</summary>
        public bool Remove(object control)
        {
            string name = control as string ?? items.FirstOrDefault(c => c.Value == control).Key;
            return name != null && items.Remove(name);
        }

        public IEnumerator<Control> GetEnumerator() => items.Values.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
