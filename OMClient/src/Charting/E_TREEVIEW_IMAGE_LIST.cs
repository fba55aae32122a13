namespace OMClient.Charting
{
    /// <summary>
    /// Images of the chart view's tree (imageTreeViewMarkers): an area or device without and with
    /// plotted values, a device without values, a value that can be activated (added to the
    /// chart) and a plotted value.
    /// </summary>
    internal enum E_TREEVIEW_IMAGE_LIST
    {
        Closed = 0,
        Open = 1,
        Empty = 2,
        Active = 3,
        Plotted = 4
    }
}
