// Stand-in for the DevExpress controls (here: the editors of DevExpress.XtraEditors and their repository
// items), which no registry serves. Plain Windows Forms code with only the types and members the client uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A date and time editor on a DateTimePicker. DateTime returns what was set or picked,
    /// also values outside the range the picker can show.
    /// </summary>
    public class DateEdit : DateTimePicker
    {
        private DateTime _dtValue;

        public DateEdit()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = ToPattern("G");
            _dtValue = Value;
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        public DateTime DateTime
        {
            get { return _dtValue; }
            set
            {
                Value = value < MinDate ? MinDate : (value > MaxDate ? MaxDate : value);
                _dtValue = value;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            CustomFormat = ToPattern(Properties.DisplayFormat.FormatString);
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            _dtValue = Value;
            base.OnValueChanged(eventargs);
        }

        /// <summary>
        /// Turns a standard date format ("G", "g", "d") into the pattern of the current culture;
        /// other formats are used as they are.
        /// </summary>
        private static string ToPattern(string sFormat)
        {
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            switch (sFormat)
            {
                case "":
                case "G":
                    return format.ShortDatePattern + " " + format.LongTimePattern;
                case "g":
                    return format.ShortDatePattern + " " + format.ShortTimePattern;
                case "d":
                    return format.ShortDatePattern;
                default:
                    return sFormat;
            }
        }
    }

    /// <summary>
    /// A drop-down list whose items show images of the SmallImages list.
    /// </summary>
    public class ImageComboBoxEdit : ComboBox
    {
        public ImageComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            Properties.Items._owner = this;
        }

        public RepositoryItemImageComboBox Properties { get; } = new RepositoryItemImageComboBox();

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            var images = Properties.SmallImages as ImageList;
            var item = e.Index >= 0 && e.Index < Items.Count ? Items[e.Index] as ImageComboBoxItem : null;
            if (images != null && item != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count)
            {
                e.Graphics.DrawImage(images.Images[item.ImageIndex], e.Bounds.Left + 2, e.Bounds.Top + (e.Bounds.Height - images.ImageSize.Height) / 2);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Kinds of editor buttons.
    /// </summary>
    public enum ButtonPredefines
    {
        Glyph,
        Combo,
        Ellipsis
    }

    /// <summary>
    /// A button of a button editor.
    /// </summary>
    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }

    /// <summary>
    /// An item of an image combo box, shown by its image.
    /// </summary>
    public class ImageComboBoxItem
    {
        public int ImageIndex { get; set; } = -1;
    }

    /// <summary>
    /// The items of an image combo box; they also make the items of the combo box that shows
    /// them.
    /// </summary>
    public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem>
    {
        internal ComboBox _owner;

        protected override void InsertItem(int i32Index, ImageComboBoxItem item)
        {
            base.InsertItem(i32Index, item);
            _owner?.Items.Insert(i32Index, item);
        }

        protected override void RemoveItem(int i32Index)
        {
            base.RemoveItem(i32Index);
            _owner?.Items.RemoveAt(i32Index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _owner?.Items.Clear();
        }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    /// <summary>
    /// Data of a value conversion; a handler sets Value and Handled to give the converted value.
    /// </summary>
    public class ConvertEditValueEventArgs : EventArgs
    {
        internal ConvertEditValueEventArgs(object oValue)
        {
            Value = oValue;
        }

        public object Value { get; set; }
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// The input mask of an editor.
    /// </summary>
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor, also used for in-place editing in grid columns.
    /// </summary>
    public abstract class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public string NullText { get; set; } = "";

        /// <summary>
        /// Raised with the editor's value before it is stored; handlers may convert it.
        /// </summary>
        public event ConvertEditValueEventHandler ParseEditValue;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        internal ConvertEditValueEventArgs OnParseEditValue(object oValue)
        {
            var args = new ConvertEditValueEventArgs(oValue);
            ParseEditValue?.Invoke(this, args);
            return args;
        }
    }

    /// <summary>
    /// Settings of an editor with buttons and a mask.
    /// </summary>
    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    /// <summary>
    /// Settings of a check box editor.
    /// </summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
    }

    /// <summary>
    /// Settings of a time editor; in a grid its edited text is read as a DateTime.
    /// </summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    /// <summary>
    /// Settings of a date editor.
    /// </summary>
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public object NullDate { get; set; }
        public bool ShowWeekNumbers { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean VistaEditTime { get; set; } = DefaultBoolean.Default;
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
    }

    /// <summary>
    /// Settings of an image combo box.
    /// </summary>
    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();

        /// <summary>
        /// The ImageList the item images come from.
        /// </summary>
        public object SmallImages { get; set; }
    }
}
