using System;
using System.Collections.Generic;
using System.Drawing;

namespace OMClient.SerializableForm
{
    /// <summary>
    /// Stores the layout of the overview (background image, size, design mode and the device
    /// windows) so that it can be saved to a file or the user settings and restored later.
    /// </summary>
    [Serializable]
    public class SerializableFrmMainControl
    {
        public SerializableFrmMainControl(String sImageFilePath, Size pnlMainSize, Boolean xIsBackgroundSet, String sLastFileSaveLocation, Boolean IsInDesignMode)
        {
            this.sImageFilePath = sImageFilePath;
            this.pnlMainSize = pnlMainSize;
            this.xIsBackgroundSet = xIsBackgroundSet;
            this.sLastFileSaveLocation = sLastFileSaveLocation;
            this.IsInDesignMode = IsInDesignMode;
            this.serializableDevice = new List<SerializableDevice>();
        }

        public String sImageFilePath { get; private set; }
        public Size pnlMainSize { get; private set; }
        public Boolean xIsBackgroundSet { get; private set; }
        public String sLastFileSaveLocation { get; private set; }
        public Boolean IsInDesignMode { get; private set; }
        /// <summary>
        /// The device windows of the overview; the caller adds them after construction.
        /// </summary>
        public List<SerializableDevice> serializableDevice { get; private set; }
    }
}
