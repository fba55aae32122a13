using System;
using System.Data;

namespace OMClient.Charting
{
    /// <summary>
    /// The rows read from the database for one plotted value, with the settings of its tree node.
    /// </summary>
    internal class SeriesDatabaseData
    {
        #region Constructor
        public SeriesDatabaseData(DataTable dataRawTable, DS300SeriesProperties ds300SeriesProperties, String sName)
        {
            this.dataRawTable = dataRawTable;
            this.ds300SeriesProperties = ds300SeriesProperties;
            this.sName = sName;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Rows of DbHandler.GetDataRange; null when nothing was read.
        /// </summary>
        public DataTable dataRawTable { get; private set; }

        /// <summary>
        /// Settings of the value's tree node.
        /// </summary>
        public DS300SeriesProperties ds300SeriesProperties { get; private set; }

        /// <summary>
        /// Name of the value.
        /// </summary>
        public String sName { get; private set; }
        #endregion
    }
}
