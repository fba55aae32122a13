/*
 * A form that remembers its size, position and window state across runs. OnClosing records them in
 * WindowRestoreState, a settings-bindable property that raises PropertyChanged. OnLoad reapplies
 * any saved state, clipped to a screen's working area.
 */
using System.ComponentModel;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZallaLin.Forms
{
    public class RestorableForm : Form, INotifyPropertyChanged
    {
        WindowRestoreStateInfo windowRestoreState;

        [Browsable(false)]
        [SettingsBindable(true)]
        public WindowRestoreStateInfo WindowRestoreState
        {
            get { return windowRestoreState; }
            set
            {
                windowRestoreState = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("WindowRestoreState"));
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            WindowRestoreState = new WindowRestoreStateInfo();
            // RestoreBounds gives the normal-state rectangle when the window is maximized or
            // minimized, so a later restore does not keep a full-screen size.
            WindowRestoreState.Bounds = WindowState == FormWindowState.Normal
                ? Bounds
                : RestoreBounds;
            WindowRestoreState.WindowState = WindowState;

            base.OnClosing(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (WindowRestoreState != null)
            {
                Bounds = ConstrainToScreen(WindowRestoreState.Bounds);
                WindowState = WindowRestoreState.WindowState;
            }
        }

        Rectangle ConstrainToScreen(Rectangle bounds)
        {
            var screen = Screen.FromRectangle(WindowRestoreState.Bounds);
            var workingArea = screen.WorkingArea;

            var width = Math.Min(bounds.Width, workingArea.Width);
            var height = Math.Min(bounds.Height, workingArea.Height);
            // Size is clamped first, then position: with a 1920x1040 working area at 0,0 and
            // bounds 1800,100,400x300, left becomes min(1520, 1800) = 1520.
            var left = Math.Min(workingArea.Right - width, Math.Max(bounds.Left, workingArea.Left));
            var top = Math.Min(workingArea.Bottom - height, Math.Max(bounds.Top, workingArea.Top));

            return new Rectangle(left, top, width, height);
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
