using System;

namespace OMClient.Charting
{
    /// <summary>
    /// How an exported chart is split into pages.
    /// </summary>
    public enum E_TIMESPAN_LIMIT_TYPE
    {
        None,
        Hour,
        Day,
        Week
    }

    /// <summary>
    /// The page split of a chart export and the span of the page being built.
    /// A struct, so a dialog or a method gets its own copy.
    /// </summary>
    public struct LimitProperties
    {
        #region Fields
        /// <summary>
        /// Page split of the export.
        /// </summary>
        public E_TIMESPAN_LIMIT_TYPE eLimitType;

        /// <summary>
        /// Start of the page being built.
        /// </summary>
        public DateTime dtStart;

        /// <summary>
        /// End of the page being built.
        /// </summary>
        public DateTime dtEnd;
        #endregion
    }
}
