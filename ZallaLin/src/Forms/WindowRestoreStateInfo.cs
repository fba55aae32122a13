namespace ZallaLin.Forms
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Stores info about the state of the window that was open during the last session.
    /// </summary>
    public class WindowRestoreStateInfo
    {
        /// <summary>
        /// Plain holder for form bounds and window state, with no checks of its own.
        /// </summary>
        private Rectangle bounds;
        private FormWindowState windowState;

        /// <summary>
        /// Gets or sets the form bounds.
        /// </summary>
        /// <value>The form bounds.</value>
        public Rectangle Bounds
        {
            get
            {
                return this.bounds;
            }

            set
            {
                this.bounds = value;
            }
        }

        /// <summary>
        /// Gets or sets the window state.
        /// </summary>
        /// <value>The window state.</value>
        public FormWindowState WindowState
        {
            get
            {
                return this.windowState;
            }

            set
            {
                this.windowState = value;
            }
        }
    }
}
