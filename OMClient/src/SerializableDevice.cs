/*
 * Holds the saved state of one device window: the device id, the active filter text, two column
 * widths, and the window bounds, state and border style. Every value is set once in the
 * constructor, because the setters are private. The Serializable attribute lets serializers that
 * honour it store and restore an instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace

OMClient.SerializableForm
{
    [Serializable]
    public class SerializableDevice
    {
        /// <summary>
        /// Copies each argument unchanged into its property, with no checks, so negative widths or
        /// a null filter string are kept as given.
        /// </summary>
        public SerializableDevice(Int32 i32DeviceID, String ActiveFilterString, Int32 i32ColumnNameWidth, Int32 i32ColumnValueWidth, Rectangle Bounds, FormWindowState WindowState, FormBorderStyle BorderStyle)
        {
            this.i32DeviceID = i32DeviceID;
            this.ActiveFilterString = ActiveFilterString;
            this.i32ColumnNameWidth = i32ColumnNameWidth;
            this.i32ColumnValueWidth = i32ColumnValueWidth;
            this.Bounds = Bounds;
            this.WindowState = WindowState;
            this.BorderStyle = BorderStyle;
        }

        public Rectangle Bounds { get; private set; }
        public FormWindowState WindowState { get; private set; }
        public FormBorderStyle BorderStyle { get; private set; }
        public Int32 i32DeviceID { get; private set; }
        public String ActiveFilterString { get; private set; }
        public Int32 i32ColumnNameWidth { get; private set; }
        public Int32 i32ColumnValueWidth { get; private set; }
    }
}
