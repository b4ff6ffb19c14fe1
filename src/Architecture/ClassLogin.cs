using System;

using System.Windows.Forms;

// MySQl
using MySql.Data.MySqlClient;
using System.Data;


namespace appConnection_ralleTor.Architecture
{
    /// <summary>
    /// Each instance keeps its own DataSet, so a "Login" table from an earlier call stays until the
    /// next ViewData.
    /// </summary>
    class ClassLogin
    {
        DataSet ds = new DataSet();

        ClassModule cm = new ClassModule();
        ClassConnection cc = new ClassConnection();

        private int iIDAgent = 0;
        public int IIDAgent
        {
            get { return iIDAgent; }
            set { iIDAgent = value; }
        }

        private String sDescription = "";
        public String SDescription
        {
            get { return sDescription; }
            set { sDescription = value; }
        }

        public DataSet ViewData(string sLogin, String sPwd)
        {
            try
            {
                foreach (DataTable c in ds.Tables)
                {
                    if (c.TableName == "Login")
                    {
                        ds.Tables["Login"].Rows.Clear();
                    }
                }
                // Blocks the calling thread for one second on every login attempt.
                System.Threading.Thread.Sleep(1000);
                // Create a MySqlConnection to the remote connection
                MySqlConnection conn = new MySqlConnection(cm.readRegistry("Host"));

                // Create a MySqlCommand object and give it our SQL
                MySqlCommand cmd = new MySqlCommand("CALL pGetLogin(@pLogin, @pPwd);", conn);
                // A null login is sent as an empty string.
                cmd.Parameters.AddWithValue("@pLogin", sLogin ?? "");
                // Only the cm.SHA1 result is sent, so stored passwords must be hashed the same
                // way.
                cmd.Parameters.AddWithValue("@pPwd", cm.SHA1(sPwd));

                // And, fill our dataset
                MySqlDataAdapter adpt = new MySqlDataAdapter(cmd);
                adpt.Fill(ds, "Login");
            }
            catch
            {
                // A failed query leaves no "Login" table, so the caller can tell it from a login
                // and password that matched no user, which leave the table empty.
                if (ds.Tables.Contains("Login")) ds.Tables.Remove("Login");
            }

            return ds;
        }
        /// <summary>
        /// Returns 1 whenever the update finishes. A failure throws out of cc.Connect and never
        /// gives 0. Connect closes the connection.
        /// </summary>
        public int ChangePassword(int iIDUser, string sPwd)
        {
            int iResult = 0;

            MySqlConnection conn = new MySqlConnection(cm.readRegistry("Host"));

            MySqlCommand cmd = new MySqlCommand("CALL pUpdateChangePassword(@pIDUser, @pPwd);", conn);
            cmd.Parameters.AddWithValue("@pIDUser", iIDUser);
            cmd.Parameters.AddWithValue("@pPwd", cm.SHA1(sPwd));

            cc.Connect(cmd, conn);

            iResult = 1; // true

            return iResult;
        }
    }
}
