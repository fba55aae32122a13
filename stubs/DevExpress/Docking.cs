// Stand-in for the DevExpress controls (here: DevExpress.XtraBars and its docking panels), which no registry
// serves. Plain Windows Forms code with only the types and members the client uses: a dock panel is a panel
// docked to a side of its form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Shared look of bars and dock panels; the stand-in keeps the settings.
    /// </summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController(IContainer container)
        {
            container?.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public BarProperties PropertiesBar { get; } = new BarProperties();

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Settings of bars.
    /// </summary>
    public class BarProperties
    {
        public bool AllowLinkLighting { get; set; }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Keeps this namespace, which FrmDataControl.cs imports without using a type from it.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// Where a dock panel sits.
    /// </summary>
    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    /// <summary>
    /// Keeps the dock panels of a form and saves and restores their layout (side, size and
    /// visibility by panel name) in its own format.
    /// </summary>
    public class DockManager : Component, ISupportInitialize
    {
        private const string sLayoutTag = "DevExpress.StandIn.DockLayout.1";

        public DockManager(IContainer container)
        {
            container?.Add(this);
        }

        public BarAndDockingController Controller { get; set; }
        public DockingOptions DockingOptions { get; } = new DockingOptions();
        public int DockModeVS2005FadeFramesCount { get; set; }
        public ContainerControl Form { get; set; }
        public List<DockPanel> RootPanels { get; } = new List<DockPanel>();
        public List<string> TopZIndexControls { get; } = new List<string>();

        public void SaveLayoutToStream(Stream stream)
        {
            var writer = new BinaryWriter(stream);
            writer.Write(sLayoutTag);
            writer.Write(RootPanels.Count);
            foreach (DockPanel panel in RootPanels)
            {
                writer.Write(panel.Name);
                writer.Write((int)panel.Dock);
                writer.Write(panel.Width);
                writer.Write(panel.Height);
                writer.Write(panel.Visible);
            }
            writer.Flush();
        }

        /// <summary>
        /// Restores a layout written by <see cref="SaveLayoutToStream"/>; empty or other input
        /// is ignored.
        /// </summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            var reader = new BinaryReader(stream);
            try
            {
                if (stream.Length - stream.Position == 0 || reader.ReadString() != sLayoutTag)
                {
                    return;
                }
                int i32Count = reader.ReadInt32();
                for (int i = 0; i < i32Count; i++)
                {
                    string sName = reader.ReadString();
                    var dock = (DockingStyle)reader.ReadInt32();
                    var size = new Size(reader.ReadInt32(), reader.ReadInt32());
                    bool xVisible = reader.ReadBoolean();
                    DockPanel panel = RootPanels.Find(p => p.Name == sName);
                    if (panel != null)
                    {
                        panel.Dock = dock;
                        panel.Size = size;
                        panel.Visible = xVisible;
                    }
                }
            }
            catch (EndOfStreamException)
            {
                // A truncated layout is ignored like any other foreign input.
            }
            catch (FormatException)
            {
                // Not a layout of this manager.
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Options of a dock manager.
    /// </summary>
    public class DockingOptions
    {
        public bool HideImmediatelyOnAutoHide { get; set; }
    }

    /// <summary>
    /// A panel docked to a side of its parent.
    /// </summary>
    public class DockPanel : Panel
    {
        private DockingStyle _dock = DockingStyle.Float;

        public new DockingStyle Dock
        {
            get { return _dock; }
            set
            {
                _dock = value;
                base.Dock = value == DockingStyle.Float ? DockStyle.None : (DockStyle)Enum.Parse(typeof(DockStyle), value.ToString());
            }
        }

        public Size FloatSize { get; set; }

        /// <summary>
        /// The docked size; setting it sizes the panel.
        /// </summary>
        public Size OriginalSize
        {
            get { return Size; }
            set { Size = value; }
        }

        public Guid ID { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public bool TabsScroll { get; set; }
    }

    /// <summary>
    /// Options of a dock panel.
    /// </summary>
    public class DockPanelOptions
    {
        public bool AllowDockBottom { get; set; } = true;
        public bool AllowDockTop { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
    }

    /// <summary>
    /// The area of a dock panel that holds its controls; it fills the panel.
    /// </summary>
    public class ControlContainer : Panel
    {
        public ControlContainer()
        {
            base.Dock = DockStyle.Fill;
        }
    }
}
