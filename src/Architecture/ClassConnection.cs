/*
 * Runs MySQL queries and commands and keeps a plain-text error log. The Connect overloads run
 * non-query commands and then close whichever connection they used. The stored-procedure readers
 * build a fresh connection from the string that ClassModule returns for local or remote use. They
 * refill named tables in one shared DataSet, clearing earlier rows first. Several methods swallow
 * database failures and report them only through a false flag or an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Windows.Forms;

// MySQl
using MySql.Data.MySqlClient;
using System.Data;


namespace appConnection_ralleTor.Architecture
{
    class ClassConnection
    {
        ClassModule cm = new ClassModule();

        MySqlConnection myConnection = new MySqlConnection();

        /// <summary>
        /// Holds the MainData and SynchronismAgents tables across calls, and ViewData_Synchronism
        /// returns this same instance to its callers.
        /// </summary>
        DataSet ds = new DataSet();

        public MySqlConnection MyCnn()
        {
            return myConnection;
        }

        public DataSet Connect(string sSqlStr, string sTable)
        {
            // Open is called unconditionally, so the shared connection must be closed on entry.
            // Fill leaves an already-open connection open, so Disconnect is what closes it.
            MyCnn().Open();
            MySqlCommand cmd = new MySqlCommand(sSqlStr, MyCnn());
            MySqlDataAdapter da = new MySqlDataAdapter(cmd);
            // A new local DataSet is built on each call, separate from the ds field.
            DataSet ds = new DataSet();
            da.Fill(ds, sTable);
            return ds;
        }

        public void Connect(MySqlCommand cmd)
        {
            if (MyCnn().State.ToString() != "Open")
            {
                MyCnn().Open();
            }
            try
            {
                cmd.ExecuteNonQuery();
                // The command is disposed only after a successful execute. If it throws, the
                // finally block still closes the connection and the exception reaches the caller.
                cmd.Dispose();
            }
            finally
            {
                MyCnn().Close();
            }
        }
        public void Disconnect()
        {
            MyCnn().Close();
        }
        public void Connect(MySqlCommand cmd, MySqlConnection myConn)
        {
            if (myConn.State.ToString() != "Open")
                myConn.Open();

            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            finally
            {
                myConn.Close();
            }
        }
        public void Connect(MySqlCommand cmd, MySqlConnection myConn, ref bool bAnswer)
        {
            // Reset first so the flag ends true only when Open and ExecuteNonQuery both return
            // without throwing; any failure is swallowed and leaves it false.
            bAnswer = false;

            try
            {
                if (myConn.State.ToString() != "Open")
                    myConn.Open();

                cmd.ExecuteNonQuery();
                cmd.Dispose();
                myConn.Close();

                bAnswer = true;
            }
            catch
            {
            }
            finally
            {
                myConn.Close();
            }
        }

        public static void ErrorLogging(Exception ex)
        {
            String pathError = "C:" + @"\Electron\";
            String fileNameError = "e-GigaErrorLogging.txt";

            string pathFileNameError = pathError + fileNameError;

            // File.Create returns an open stream, which is disposed at once so AppendText can open
            // the file. The folder must already exist or the call throws.
            if (!File.Exists(pathFileNameError))
            {
                File.Create(pathFileNameError).Dispose();
            }
            using (StreamWriter sw = File.AppendText(pathFileNameError))
            {
                sw.WriteLine("========== Error Logging ===========");
                sw.WriteLine("========== Start ================== " + DateTime.Now);
                sw.WriteLine("Error Message: " + ex.Message);
                sw.WriteLine("Stack Trace: " + ex.StackTrace);
                sw.WriteLine("========== End ============= " + DateTime.Now);
            }
        }

        public static void ReadError()
        {
            String pathError = "C:" + @"\Electron\";
            String fileNameError = "e-GigaErrorLogging.txt";

            string pathFileNameError = pathError + fileNameError;

            // Throws if nothing has been logged yet, because the reader needs an existing file.
            using (StreamReader sr = new StreamReader(pathFileNameError))
            {
                String line;
                // Read and display lines from the file until the end of 
                // the file is reached.
                while ((line = sr.ReadLine()) != null)
                {
                    Console.WriteLine(line);
                }
            }
        }

        public bool VerifyIfTheConnection()
        {
            bool bAnswer = false;

            try
            {
                String sConnStr = cm.IsRemoteConnection(true);

                using (var conn = new MySqlConnection(sConnStr))
                {
                    using (MySqlCommand cmd = new MySqlCommand("CALL pGetConnection()", conn))
                    {

                        conn.Open();

                        using (MySqlDataReader reader = cmd.ExecuteReader())
                        {
                            // Success means the procedure ran and returned a result set with at
                            // least one column; rows are not checked. Any exception leaves the
                            // answer false.
                            if (reader.FieldCount > 0)
                                bAnswer = true;
                        }
                    }
                }
            }
            catch
            {

            }

            return bAnswer;
        }

        public DataTable LocalRemote_DateTime(bool isRemoteConnection)
        {
            DataTable dt = new DataTable();

            try
            {
                // Rows are cleared first because Fill appends to an existing table of the same
                // name, so each call would otherwise duplicate the earlier rows.
                foreach (DataTable c in ds.Tables)
                {
                    if (c.TableName == "MainData")
                    {
                        ds.Tables["MainData"].Rows.Clear();
                    }
                }
                // Create a MySqlConnection to the local or remote connection
                using (MySqlConnection conn = new MySqlConnection(cm.IsRemoteConnection(isRemoteConnection)))
                {
                    // Create a MySqlCommand object and give it our SQL
                    using (MySqlCommand cmd = new MySqlCommand("CALL pGetSynchronismMainData()", conn))
                    {
                        // Open it up...
                        conn.Open();

                        // And, fill our dataset
                        MySqlDataAdapter adpt = new MySqlDataAdapter(cmd);
                        adpt.Fill(ds, "MainData");

                        // The returned table is still owned by ds, so a later call clears the
                        // object the caller holds. On failure a new empty table is returned
                        // instead.
                        dt = ds.Tables["MainData"];
                    }
                }
            }
            catch
            {
            }

            return dt;
        }
        /// <summary>
        /// bResult is only ever set to true, so callers must pass false to tell an empty or failed
        /// load apart.
        /// </summary>
        public DataSet ViewData_Synchronism(bool isRemoteConnection, ref bool bResult)
        {
            try
            {
                foreach (DataTable c in ds.Tables)
                {
                    if (c.TableName == "SynchronismAgents")
                        ds.Tables["SynchronismAgents"].Rows.Clear();
                }

                // Create a MySqlConnection to the local or remote connection
                using (MySqlConnection conn = new MySqlConnection(cm.IsRemoteConnection(isRemoteConnection)))
                {
                    using (MySqlCommand cmd = new MySqlCommand("CALL pGetSynchronismAgents()", conn))
                    {
                        // The connection is not opened here; the adapter opens it for the fill and
                        // closes it again.
                        MySqlDataAdapter adpt = new MySqlDataAdapter(cmd);

                        // 2 Fill dataset DataTable
                        adpt.Fill(ds, "SynchronismAgents");

                        if (ds.Tables["SynchronismAgents"].Rows.Count > 0)
                            bResult = true;
                    }
                }
            }
            catch
            {
            }


            return ds;
        }
    }
}
