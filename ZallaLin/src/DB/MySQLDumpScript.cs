/*
 * Rewrites a mysqldump script into a temporary copy so it can run against an existing database
 * without dropping tables. Each listed DROP TABLE line is removed, and the next CREATE TABLE line
 * becomes CREATE TABLE IF NOT EXISTS. Call RemoveDropAndAddCreateIfNotExists, read the copy at
 * TempMySQLScriptPath, then dispose, which deletes the copy.
 */
using System;
using System.IO;

namespace ZallaLin.DB
{
    public class MySQLDumpScript : IDisposable
    {
        /// <summary>
        /// Temp folder plus the current tick count plus tempdump.tmp; for example, ticks 123 gives
        /// &lt;temp&gt;123tempdump.tmp.
        /// </summary>
        public string TempMySQLScriptPath { get; private set; }
        private readonly string _sMySQLScriptPath;


        #region Dispose
        private bool disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes the temporary file whatever the disposing flag is. The disposed flag makes later
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                RemoveTemporaryFile();
                disposed = true;
            }
        }
        #endregion

        #region Drops to Remove
        /// <summary>
        /// Matched as whole lines after whitespace normalisation, ignoring case; any other DROP
        /// line is kept.
        /// </summary>
        private readonly string[] dropStatementsToRemove = new string[]
                                                               {
                                                                   "DROP TABLE IF EXISTS `alarm`;",
                                                                   "DROP TABLE IF EXISTS `alarm_act`;",                                                                   
                                                                   "DROP TABLE IF EXISTS `alarmdef`;",                                                                   
                                                                   "DROP TABLE IF EXISTS `analysis`;",                                                                   
                                                                   "DROP TABLE IF EXISTS `area`;",
                                                                   "DROP TABLE IF EXISTS `area_user_matrix`;",                                                                   
                                                                   "DROP TABLE IF EXISTS `data`;",
                                                                   "DROP TABLE IF EXISTS `device`;",                                                                   
                                                                   "DROP TABLE IF EXISTS `mailrecipients`;",
                                                                   "DROP TABLE IF EXISTS `servererror`;",
                                                                   "DROP TABLE IF EXISTS `smsrecipients`;",
                                                                   "DROP TABLE IF EXISTS `statistics`;",                                                                   
                                                                   "DROP TABLE IF EXISTS `user`;",
                                                                   "DROP TABLE IF EXISTS `value`;"
                                                               };
        #endregion

        public MySQLDumpScript(string sScript)
        {
            disposed = false;
            this.TempMySQLScriptPath = String.Format("{0}{1}tempdump.tmp", Path.GetTempPath(), DateTime.Now.Ticks);
            this._sMySQLScriptPath = sScript;
        }


        #region Functions
        /// <summary>
        /// Remove all Drop-Statements in MySQL dump and add "IF NOT EXISTS"
        /// </summary>
        public void RemoveDropAndAddCreateIfNotExists()
        {
            // CreateText overwrites any earlier copy at the same path.
            StreamWriter tmpDump = File.CreateText(this.TempMySQLScriptPath);
            StreamReader dump = File.OpenText(this._sMySQLScriptPath);

            while (!dump.EndOfStream)
            {
                string line = dump.ReadLine();
                // RemoveDrop may read further lines from dump and write them to tmpDump itself, so
                // the loop and the helpers share the reader position.
                tmpDump.WriteLine(this.RemoveDrop(line, dump, tmpDump));
            }
            tmpDump.Flush();
            tmpDump.Close();
            tmpDump.Dispose();
            dump.Close();
            dump.Dispose();
        }
        /// <summary>
        /// Removes all Drop-Statements in the stream.
        /// </summary>
        private string RemoveDrop(string line, StreamReader dump, StreamWriter tmpDump)
        {
            // The normalised form is only used for matching; lines that do not match are returned
            // unchanged.
            string cleanLine = this.ReplaceWhiteSpace(line);
            if (cleanLine.StartsWith("DROP", StringComparison.OrdinalIgnoreCase))
            {
                foreach (string toRemove in dropStatementsToRemove)
                {
                    if (cleanLine.Equals(toRemove, StringComparison.OrdinalIgnoreCase))
                    {
                        // The DROP line is never written; the CREATE line found later is written
                        // in its place. If no CREATE follows, a blank line is written.
                        return line = this.AddCreateIfNotExists(dump, tmpDump);
                    }
                }
            }
            return line;
        }
        /// <summary>
        /// Add "IF NOT EXISTS" to all Create-Statements
        /// </summary>
        private string AddCreateIfNotExists(StreamReader dump, StreamWriter tmpDump)
        {
            // Lines between the DROP and the CREATE, such as comments or SET statements, are
            // copied unchanged.
            while (!dump.EndOfStream)
            {
                string line = dump.ReadLine();
                string cleanLine = this.ReplaceWhiteSpace(line);
                if (cleanLine.IndexOf("CREATE TABLE", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // The written CREATE line is the normalised one, with doubled spaces collapsed
                    // and tabs turned into spaces.
                    line = cleanLine.Replace("CREATE TABLE", "CREATE TABLE IF NOT EXISTS");
                    return line;
                }
                else
                {
                    tmpDump.WriteLine(line);
                }
            }
            return string.Empty;
        }
        private string ReplaceWhiteSpace(string line)
        {
            // A single pass: "DROP  TABLE" becomes "DROP TABLE", but four spaces become two. Tabs
            // are replaced afterwards, so a tab beside a space leaves two spaces.
            return line.Replace("  ", " ").Replace('\t', ' ');
        }
        /// <summary>
        /// Removes the temporary file.
        /// </summary>
        private void RemoveTemporaryFile()
        {
            if (this.TempMySQLScriptPath != null) File.Delete(this.TempMySQLScriptPath);
        }
        #endregion
    }
}
