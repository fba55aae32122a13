using DevExpress.XtraCharts;
using System.Drawing;
using ZallaLin.DB;

namespace OMClient.Charting
{
    /// <summary>
    /// Simple class which holds the the selected Device, and all selected parameters
    /// normally device id and parameter id, refering to DS300
    /// </summary>
    [System.Serializable]
    public struct DS300SeriesProperties
    {
        /// <summary>
        /// Gives the index of the DS300 device of the native response structure
        /// </summary>
        public readonly int i32Ds300Index;

        /// <summary>
        /// Is the index the actual value of a device too.
        /// </summary>
        public readonly int i32ValueIndex;

        /// <summary>
        /// Dash style of the graph line
        /// </summary>
        public DashStyle dashStyle;

        /// <summary>
        /// Marker kind of the graph
        /// </summary>
        public MarkerKind markerKind;
 
        /// <summary>
        /// Color of the graph
        /// </summary>
        public Color color;

        /// <summary>
        /// Stores the thickness of a grpah
        /// </summary>
        public int i32Thickness;

        /// <summary>
        /// Flag to highlight over limitsa
        /// </summary>
        public bool xHighlightAlarms;

        /// <summary>
        /// Show average
        /// </summary>
        public bool xShowAverage;

        /// <summary>
        /// Show maximum
        /// </summary>
        public bool xShowMax;

        /// <summary>
        /// Show mimimum
        /// </summary>
        public bool xShowMin;

        /// <summary>
        /// Value Kind
        /// </summary>
        public E_DB_VALUE_KIND valueKind;

        /// <summary>
        /// Constructor of that structure
        /// </summary>
        public DS300SeriesProperties(int i32Ds300Index,
            int i32ValueIndex,
            DashStyle dashStyle,
            Color color,
            MarkerKind markerKind, 
            int i32Thickness,
            bool xHighlightAlarms,
            E_DB_VALUE_KIND valueKind,
            bool xShowAverage,
            bool xShowMax,
            bool xShowMin)
        {
            // The two indices are readonly, so they can be set only here and a series keeps them
            // for its lifetime. default(DS300SeriesProperties) has both at zero.
            this.i32Ds300Index = i32Ds300Index;
            this.i32ValueIndex = i32ValueIndex;
            this.dashStyle = dashStyle;
            // The parameters come in a different order from the fields: color before markerKind,
            // and valueKind before the show flags. Positional callers must follow the signature.
            this.color = color;
            this.markerKind = markerKind;
            // Stored as given; no range is checked.
            this.i32Thickness = i32Thickness;
            this.xHighlightAlarms = xHighlightAlarms;
            this.valueKind = valueKind;
            // This is a struct, so a copy taken from a collection is independent. Changing a flag
            // on the copy does not change the stored series until it is written back.
            this.xShowAverage = xShowAverage;
            this.xShowMax = xShowMax;
            this.xShowMin = xShowMin;
        }
    }
}
