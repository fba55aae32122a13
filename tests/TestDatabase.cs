using System;
using System.IO;
using System.Runtime.InteropServices;
using MySql.Data.MySqlClient;
using Xunit;
using ZallaLin;
using ZallaLin.DB;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OMTests
{
    /// <summary>
    /// A fresh schema for the tests, made the way the programs make one: DbHandler.CreateNewShema and
    /// RunMySQLCreateScriptFile with OMConfig/CreateCSDatabase.sql, then DbHandler.Init on it.
    /// </summary>
    public static class TestDatabase
    {
        /// <summary>
        /// The test schema; OM_TEST_SCHEMA names another one, so that two runs don't share it.
        /// </summary>
        public static readonly string sSchemaName = Environment.GetEnvironmentVariable("OM_TEST_SCHEMA") ?? "omtest";

        /// <summary>
        /// Base of the ports the tests listen on.
        /// </summary>
        public static readonly int i32PortBase = int.Parse(Environment.GetEnvironmentVariable("OM_TEST_PORT_BASE") ?? "18700");

        private static bool _xIsReady;

        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int i32Argc, string[] asArgv);

        public static string ConnectionString(string sDatabase)
        {
            string sHost = "", sDb = "", sUser = "", sPassword = "";
            int i32Port = 0, i32Cycle = 0, i32Factor = 0;
            ConfigXML.ReadDbConfig(ref sHost, ref i32Port, ref sDb, ref sUser, ref sPassword, ref i32Cycle, ref i32Factor);
            return "SERVER=" + sHost + ";PORT=" + i32Port + ";DATABASE=" + (sDatabase ?? sDb) + ";UID=" + sUser +
                   ";PASSWORD=" + sPassword + ";allow user variables = true;CharSet = utf8;AutoEnlist=false;";
        }

        /// <summary>
        /// Makes the test schema once and points DbHandler at it.
        /// </summary>
        public static void Use()
        {
            if (_xIsReady)
            {
                return;
            }
            // The client's dialogs read the logo beside the running program (Application.ExecutablePath, the first
            // command-line argument), here the test host in the SDK's folder: the client's exe in the test output,
            // beside Logo/, becomes the running program.
            mono_runtime_set_main_args(1, new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OMClient.exe") });
            DbHandler.Instance.Init(ConnectionString(null));
            CreateSchema(sSchemaName);
            DbHandler.Instance.Init(ConnectionString(sSchemaName), 0, 1);
            _xIsReady = true;
        }

        public static void CreateSchema(string sSchema)
        {
            DbHandler.Instance.DeleteDatabase(sSchema);
            using (MySqlConnection conn = DbHandler.Instance.CreateNewShema(sSchema))
            {
                IAsyncResult ar = DbHandler.Instance.RunMySQLCreateScriptFile(conn, sSchema, null, null, null, null);
                ((AsyncDatabaseScript)ar.AsyncState).EndExecuteScript(ar);
            }
        }

        /// <summary>
        /// Runs one SQL statement with parameters on the test schema and returns the first column of the first row.
        /// </summary>
        public static object Scalar(string sSql, params object[] aParameters)
        {
            using (var conn = new MySqlConnection(ConnectionString(sSchemaName)))
            {
                conn.Open();
                var cmd = new MySqlCommand(sSql, conn);
                for (int i = 0; i < aParameters.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, aParameters[i]);
                }
                return cmd.ExecuteScalar();
            }
        }
    }
}
