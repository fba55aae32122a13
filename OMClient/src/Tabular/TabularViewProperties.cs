/*
 * Builds a one-column table of timestamps from start to end in fixed steps, together with the step
 * size.
 */
using System;
using System.Data;

namespace OMClient.Tabular {
    struct TabularViewProperties {
        public int shiftSeconds;
        public DataTable data;

        public TabularViewProperties(int shiftSeconds, DateTime start, DateTime end) {
            this.shiftSeconds = shiftSeconds;
            DateTime current = start;
            data = new DataTable();
            data.Columns.Add("Time", typeof(DateTime));
            // Because this is a do-while, the start row is always added, even when start is after
            // end. Example: start 0s, end 25s, step 10 gives rows 0, 10 and 20.
            do {
                DataRow row = data.NewRow();
                row[0] = current;
                data.Rows.Add(row);
                current = current.AddSeconds(shiftSeconds);
            }while(current <= end);
        }
    }
}
