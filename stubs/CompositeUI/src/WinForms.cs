// Stand-in for the Composite UI Application Block (Microsoft.Practices.CompositeUI.WinForms, .SmartParts,
// .Configuration), written from this project's callers: the application start, the deck workspace and
// the configuration section.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI.WinForms
{
    /// <summary>
    /// Starts a CAB application: root work item, its required services, the shell, the modules of the
    /// catalog, then Start. It does not rely on Assembly.GetEntryAssembly(), which is null when the program
    /// is hosted by a native executable.
    /// </summary>
    public abstract class WindowsFormsApplication<TWorkItem, TShell>
        where TWorkItem : WorkItem, new()
        where TShell : Form
    {
        private TWorkItem myRootWorkItem;
        private TShell myShell;

        protected WindowsFormsApplication()
        {
        }

        public TWorkItem RootWorkItem
        {
            get { return myRootWorkItem; }
        }

        public TShell Shell
        {
            get { return myShell; }
        }

        public void Run()
        {
            Builder builder = new Builder();
            TWorkItem root = new TWorkItem();
            root.Attach(null, builder);
            myRootWorkItem = root;

            ServiceCollection services = root.Services;
            services.AddNew<ModuleLoaderService, IModuleLoaderService>();
            services.AddNew<FileCatalogModuleEnumerator, IModuleEnumerator>();
            services.AddNew<WorkItemTypeCatalogService, IWorkItemTypeCatalogService>();
            services.AddNew<TypeCatalogService, ITypeCatalogService>();

            // The root's own services hook runs once the required services exist, and before anything is
            // injected into the root.
            root.CallInitializeServices();
            builder.BuildUp(root.Locator, root);

            myShell = (TShell)root.Items.AddNew(typeof(TShell));
            AfterShellCreated();

            IModuleEnumerator catalog = services.Get<IModuleEnumerator>(true);
            services.Get<IModuleLoaderService>(true).Load(root, catalog.EnumerateModules());

            root.FinishInitialization();
            root.Run();
            Start();
        }

        protected virtual void AfterShellCreated()
        {
        }

        /// <summary>Shows the shell until it closes.</summary>
        protected virtual void Start()
        {
            Application.Run(myShell);
        }
    }

    /// <summary>
    /// A workspace showing one smart part at a time, stacked like a deck: showing a control docks it to fill
    /// and brings it to the front; showing it again only activates it.
    /// </summary>
    public class DeckWorkspace : Control, IWorkspace
    {
        private Control myActiveSmartPart;

        public DeckWorkspace()
        {
        }

        public void Show(object smartPart)
        {
            Control control = GetControl(smartPart);
            if (Controls.Contains(control))
                OnActivate(control);
            else
                OnShow(control, new SmartPartInfo());
        }

        public void Activate(object smartPart)
        {
            Control control = GetControl(smartPart);
            if (!Controls.Contains(control))
                throw new ArgumentException("The smart part is not shown in this workspace.", "smartPart");
            OnActivate(control);
        }

        public void Hide(object smartPart)
        {
            OnHide(GetControl(smartPart));
        }

        public void Close(object smartPart)
        {
            OnClose(GetControl(smartPart));
        }

        protected virtual void OnShow(Control smartPart, SmartPartInfo smartPartInfo)
        {
            smartPart.Dock = DockStyle.Fill;
            Controls.Add(smartPart);
            OnActivate(smartPart);
        }

        protected virtual void OnActivate(Control smartPart)
        {
            smartPart.Show();
            smartPart.BringToFront();
            myActiveSmartPart = smartPart;
        }

        /// <summary>Hides the smart part and brings the next one of the deck forward.</summary>
        protected virtual void OnHide(Control smartPart)
        {
            smartPart.Hide();
            smartPart.SendToBack();
            if (myActiveSmartPart == smartPart)
                ActivateTopmost(smartPart);
        }

        /// <summary>Takes the smart part out of the workspace without disposing it.</summary>
        protected virtual void OnClose(Control smartPart)
        {
            Controls.Remove(smartPart);
            if (myActiveSmartPart == smartPart)
                ActivateTopmost(null);
        }

        private void ActivateTopmost(Control except)
        {
            myActiveSmartPart = null;
            foreach (Control control in Controls)
            {
                if (control != except)
                {
                    OnActivate(control);
                    return;
                }
            }
        }

        private static Control GetControl(object smartPart)
        {
            Control control = smartPart as Control;
            if (control == null)
                throw new ArgumentException("The smart part must be a Control.", "smartPart");
            return control;
        }
    }

    /// <summary>Base of a visualizer configured under &lt;CompositeUI&gt;&lt;visualizer&gt;.</summary>
    public class WinFormsVisualizer : IDisposable
    {
        public WinFormsVisualizer()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    public interface IWorkspace
    {
        void Show(object smartPart);
        void Activate(object smartPart);
        void Hide(object smartPart);
        void Close(object smartPart);
    }

    public class SmartPartInfo
    {
    }
}

namespace Microsoft.Practices.CompositeUI.Configuration
{
    /// <summary>The "CompositeUI" configuration section: &lt;visualizer&gt;&lt;add type="..."/&gt;&lt;/visualizer&gt;.</summary>
    public class SettingsSection : ConfigurationSection
    {
        [ConfigurationProperty("visualizer")]
        public VisualizerElementCollection Visualizer
        {
            get { return (VisualizerElementCollection)this["visualizer"]; }
        }
    }

    [ConfigurationCollection(typeof(VisualizerElement))]
    public class VisualizerElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new VisualizerElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((VisualizerElement)element).Type;
        }
    }

    public class VisualizerElement : ConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true, IsKey = true)]
        public string Type
        {
            get { return (string)this["type"]; }
        }
    }
}
