// Stand-in for the VSTO runtime: the add-in base class, custom task panes and the ribbon types.
// The host window (stubs/PowerPointHost) plays the part of PowerPoint: it starts the add-in,
// shows the ribbon's buttons and docks the task panes.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools
{
    public abstract class AddInBase
    {
        /// <summary>The host's application object, handed in when the add-in is loaded.</summary>
        protected object HostApplication { get; private set; }
        /// <summary>The ribbons the add-in made, in order.</summary>
        public IList<Ribbon.RibbonBase> RibbonObjects { get; private set; } = new List<Ribbon.RibbonBase>();
        /// <summary>The task panes the add-in made; the host docks the visible ones.</summary>
        public CustomTaskPaneCollection CustomTaskPanes { get; } = new CustomTaskPaneCollection();

        protected virtual void Initialize() { }
        protected virtual Ribbon.RibbonBase[] CreateRibbonObjects() => new Ribbon.RibbonBase[0];

        /// <summary>What the VSTO runtime does on load: hand in the host, start up, then make the ribbons.</summary>
        public void Load(object application)
        {
            HostApplication = application;
            Initialize();
            RibbonObjects = CreateRibbonObjects();
        }
    }

    public class CustomTaskPane
    {
        internal CustomTaskPane(UserControl control) { Control = control; }
        public UserControl Control { get; }
        public bool Visible { get; set; }
        private int width = 300, height = 300;
        /// <summary>As in VSTO, the width of a pane docked top or bottom (the height of one docked left or right) can't be set.</summary>
        public int Width
        {
            get => width;
            set { if (DockPosition == MsoCTPDockPosition.msoCTPDockPositionTop || DockPosition == MsoCTPDockPosition.msoCTPDockPositionBottom) throw new System.Runtime.InteropServices.COMException("The width of a task pane docked top or bottom can't be set."); width = value; }
        }
        public int Height
        {
            get => height;
            set { if (DockPosition == MsoCTPDockPosition.msoCTPDockPositionLeft || DockPosition == MsoCTPDockPosition.msoCTPDockPositionRight) throw new System.Runtime.InteropServices.COMException("The height of a task pane docked left or right can't be set."); height = value; }
        }
        public MsoCTPDockPosition DockPosition { get; set; } = MsoCTPDockPosition.msoCTPDockPositionRight;
    }

    public class CustomTaskPaneCollection : List<CustomTaskPane>
    {
        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control);
            base.Add(pane);
            return pane;
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonControlEventArgs : EventArgs { }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
    }

    public abstract class RibbonBase
    {
        public RibbonFactory Factory { get; } = new RibbonFactory();
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
    }

    public abstract class RibbonControl
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class RibbonTab : RibbonControl
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;
        /// <summary>What PowerPoint does when the user clicks the button: nothing while it is disabled.</summary>
        public void PerformClick()
        {
            if (Enabled) Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }
}
