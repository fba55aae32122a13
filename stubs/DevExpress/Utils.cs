// Stand-in for the DevExpress controls (here: DevExpress.Utils and DevExpress.LookAndFeel), which no registry
// serves. Plain Windows Forms code with only the types and members the client uses.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// A boolean option that may also be left at its default.
    /// </summary>
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    /// <summary>
    /// How a <see cref="FormatInfo"/> applies its format string.
    /// </summary>
    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    /// <summary>
    /// Horizontal text alignment.
    /// </summary>
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    /// <summary>
    /// Colours and font of a visual element; values left empty mean "not set".
    /// </summary>
    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    /// <summary>
    /// Which values of an <see cref="AppearanceObject"/> are in use.
    /// </summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
    }

    /// <summary>
    /// Text layout options of an appearance.
    /// </summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>
    /// A format string and the kind of value it is meant for.
    /// </summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        /// <summary>
        /// Formats a value for display: a composite string ("{0:...}") or a plain format
        /// ("F4", "G") for formattable values; null and DBNull give "".
        /// </summary>
        internal string Format(object oValue)
        {
            if (oValue == null || oValue is DBNull)
            {
                return "";
            }
            if (String.IsNullOrEmpty(FormatString))
            {
                return Convert.ToString(oValue, CultureInfo.CurrentCulture);
            }
            var formattable = oValue as IFormattable;
            try
            {
                if (FormatString.Contains("{0"))
                {
                    return String.Format(CultureInfo.CurrentCulture, FormatString, oValue);
                }
                return formattable != null ? formattable.ToString(FormatString, CultureInfo.CurrentCulture) : oValue.ToString();
            }
            catch (FormatException)
            {
                // A format that does not fit the value (e.g. a date format on a TimeSpan) shows
                // the value as it is.
                return oValue.ToString();
            }
        }
    }

    /// <summary>
    /// Shows hint texts at screen positions.
    /// </summary>
    public class ToolTipController
    {
        private readonly ToolTip _toolTip = new ToolTip();

        /// <summary>
        /// Shows the text at a screen point over the active form, else over the shown form that
        /// holds the point; without such a form nothing is shown.
        /// </summary>
        public void ShowHint(string sText, Point screenPoint)
        {
            Form form = Form.ActiveForm;
            for (int i = Application.OpenForms.Count - 1; form == null && i >= 0; i--)
            {
                Form openForm = Application.OpenForms[i];
                form = openForm.Visible && openForm.Bounds.Contains(screenPoint) ? openForm : null;
            }
            if (form != null)
            {
                _toolTip.Show(sText, form, form.PointToClient(screenPoint), 5000);
            }
        }
    }

    /// <summary>
    /// A small window that tells the user to wait while work runs; it is shown at once, does not
    /// block, and closes when disposed.
    /// </summary>
    public class WaitDialogForm : Form
    {
        public WaitDialogForm(string sCaption, string sTitle, Size size, Form parent)
        {
            Text = sCaption;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = parent != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            ClientSize = size;
            Controls.Add(new Label { Text = sTitle, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            if (parent != null && parent.Visible)
            {
                Show(parent);
            }
            else
            {
                Show();
            }
            Refresh();
        }
    }
}

namespace DevExpress.Utils.Serializing
{
    /// <summary>
    /// Keeps this namespace, which FrmDataControl.cs imports without using a type from it.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Utils.Win
{
    /// <summary>
    /// Keeps this namespace, which FrmDataControl.cs imports without using a type from it.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Keeps this namespace, which FrmDataControl_SeriesOperations.cs imports without using a type from it.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// The look of a control; the stand-in keeps the values and draws with Windows Forms.
    /// </summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; } = "";
        public bool UseWindowsXPTheme { get; set; }
    }
}
