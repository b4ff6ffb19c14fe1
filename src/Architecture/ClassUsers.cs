/*
 * Holds one user's details as properties and moves them between this object and MySQL stored
 * procedures. ViewData runs pGetUsers on two connections, picked by the flag passed to
 * cm.IsRemoteConnection, and keeps the larger result as the Users table of a DataSet held in a
 * field. DoTheBindings reads the first row of that shared table into the properties, so it depends
 * on ViewData having run first. SaveNew, ChangeRecord and RemoveRecord each build a stored
 * procedure command from the current property values and pass it, with its connection, to
 * cc.Connect.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace appConnection_ralleTor.Architecture
{
    class ClassUsers
    {
        //
        // Global vars
        //
        private DataSet ds = new DataSet();
        private ClassModule cm = new ClassModule();
        private ClassConnection cc = new ClassConnection();
        /// <summary>
        /// Backing fields start at zero, empty, false or the current time. The DateTime defaults
        /// are fixed when the object is constructed, not when it is saved.
        /// </summary>
        private int iIDAgent = 0;
        private string sFullName = "";
        private bool bActive = false;
        private string sLogin = "";
        private string sPassword = "";
        private int iPrivilege = 0;
        private string sDocumentRG = "";
        private string sAgencyDispatch = "";
        private DateTime dDateDispatch = DateTime.Now;
        private string sDocumentCPF = "";
        private string sGender = "";
        private DateTime dDateBirth = DateTime.Now;
        private DateTime dDateRegistration = DateTime.Now;

        //
        // Attributs
        //
        public int IIdAgent { get { return iIDAgent; } set { iIDAgent = value; } }
        public string SFullName { get { return sFullName; } set { sFullName = value; } }
        public bool BActive { get { return bActive; } set { bActive = value; } }
        public string SLogin { get { return sLogin; } set { sLogin = value; } }
        public string SPassword { get { return sPassword; } set { sPassword = value; } }
        public int IPrivilege { get { return iPrivilege; } set { iPrivilege = value; } }
        public string SDocumentRG { get { return sDocumentRG; } set { sDocumentRG = value; } }
        public string SAgencyDispatch { get { return sAgencyDispatch; } set { sAgencyDispatch = value; } }
        public DateTime DDateDispatch { get { return dDateDispatch; } set { dDateDispatch = value; } }
        public string SDocumentCPF { get { return sDocumentCPF; } set { sDocumentCPF = value; } }
        public string SGender { get { return sGender; } set { sGender = value; } }
        public DateTime DDateBirth { get { return dDateBirth; } set { dDateBirth = value; } }
        public DateTime DDateRegistration { get { return dDateRegistration; } set { dDateRegistration = value; } }

		//
		// Functions
		//
		public DataSet ViewData(bool bShowActive)
        {
            //
            // Clear all rows DataSet
            //
            foreach (DataTable dataTable in ds.Tables)
            {
                // On a first call the DataSet has no tables. After an earlier call the staging
                // tables were already removed, so only Users is found here. Clearing it keeps the
                // merge below from appending onto old rows.
                if(dataTable.TableName == "UsersRemote")
                {
                    ds.Tables["UsersRemote"].Rows.Clear();
                }

                if (dataTable.TableName == "UsersLocal")
                {
                    ds.Tables["UsersLocal"].Rows.Clear();
                }

                if (dataTable.TableName == "Users")
                {
                    ds.Tables["Users"].Rows.Clear();
                }
            }

			//
			// Routine
			//
			int iActive = 0;
			// This maps the flag to the integer argument of pGetUsers. True gives CALL
			// pGetUsers(1); and false gives CALL pGetUsers(0);.
			if (bShowActive)
				iActive = 1;

            //
            // Bind Data from remote connection
            //
            using (MySqlConnection connMySql = new MySqlConnection(cm.IsRemoteConnection(true)))
            {
                MySqlCommand mySqlCommand = new MySqlCommand("CALL pGetUsers(" + iActive + ");", connMySql);
                MySqlDataAdapter mySqlData = new MySqlDataAdapter(mySqlCommand);
                mySqlData.Fill(this.ds, "UsersRemote");
            }

            //
            // Bind Data from local connection
            //
            using (MySqlConnection connMySql = new MySqlConnection(cm.IsRemoteConnection(false)))
            {
                MySqlCommand mySqlCommand = new MySqlCommand("CALL pGetUsers(" + iActive + ");", connMySql);
                MySqlDataAdapter mySqlData = new MySqlDataAdapter(mySqlCommand);
                mySqlData.Fill(this.ds, "UsersLocal");
            }

            //
            // Define owner table to data
            //
            if ( ds.Tables["UsersRemote"].Rows.Count >= ds.Tables["UsersLocal"].Rows.Count)
            {
                 // A renamed copy is merged so the staging table can be removed below without
                 // losing the data. On later calls its rows merge into the existing, emptied Users
                 // table.
                 DataTable dataTable = ds.Tables["UsersRemote"].Copy();
                dataTable.TableName = "Users";
                ds.Merge(dataTable);
            }
            else
            {
                DataTable dataTable = ds.Tables["UsersLocal"].Copy();
                dataTable.TableName = "Users";
                ds.Merge(dataTable);
            }

            //
            // Clear tables non used
            //
            ds.Tables.Remove("UsersRemote");
            ds.Tables.Remove("UsersLocal");

            //
            // Output
            //
            return ds;
        }

        /// <summary>
        /// Copies the first row of Users into the properties, so ViewData must run first on this
        /// instance and return at least one row. Otherwise the missing table or row 0 throws. The
        /// RG, CPF, dispatch and birth date fields are not filled here.
        /// </summary>
        public void DoTheBindings()
        {
            ///
            /// Do the bindings
            /// 
            IIdAgent = Convert.ToInt32(ds.Tables["Users"].Rows[0]["IDAgent"].ToString());
            BActive = Convert.ToBoolean(ds.Tables["Users"].Rows[0]["Active"]);
            SFullName = ds.Tables["Users"].Rows[0]["Full Name"].ToString();
            SLogin = ds.Tables["Users"].Rows[0]["Login"].ToString();
            SPassword = ds.Tables["Users"].Rows[0]["Password"].ToString();
            IPrivilege = Convert.ToInt32(ds.Tables["Users"].Rows[0]["Code Privilege Front-End"].ToString());
            SGender = ds.Tables["Users"].Rows[0]["Gender"].ToString();
            // The date goes through its string form, so parsing follows the current culture.
            DDateRegistration = Convert.ToDateTime(ds.Tables["Users"].Rows[0]["Register Date"].ToString());
        }

        /// <summary>
        //  SP - pInsertUsers
        //  Explain: Insere um novo usuário
        ///   Params: Nome Completo / Login / Senha / Código do privilégio / Sexo / Data do cadastro
        /// </summary>
        public void SaveNew()
        {
            MySqlConnection connMySql = new MySqlConnection(cm.readRegistry("Host"));
            MySqlCommand cmdMySql = new MySqlCommand("pInsertUsers", connMySql);
            cmdMySql.CommandType = CommandType.StoredProcedure;

            //
            // Params
            //
            MySqlParameter param01 = new MySqlParameter("sFullName", MySqlDbType.VarChar);
            MySqlParameter param02 = new MySqlParameter("cLogin", MySqlDbType.VarChar);
            MySqlParameter param03 = new MySqlParameter("cPassword", MySqlDbType.VarChar);
            MySqlParameter param04 = new MySqlParameter("iPrivilege", MySqlDbType.Int32);
            MySqlParameter param05 = new MySqlParameter("cGender", MySqlDbType.VarChar);
            MySqlParameter param06 = new MySqlParameter("dDateRegistration", MySqlDbType.DateTime);

            //
            // Values
            //
            cmdMySql.Parameters.Add(param01).Value = SFullName;
            cmdMySql.Parameters.Add(param02).Value = SLogin;
            // Only the result of cm.SHA1 on the password is sent, not the plain value.
            cmdMySql.Parameters.Add(param03).Value = cm.SHA1(SPassword.ToString());
            cmdMySql.Parameters.Add(param04).Value = IPrivilege;
            cmdMySql.Parameters.Add(param05).Value = SGender;
            // Unless it was set beforehand, this is the time the object was constructed.
            cmdMySql.Parameters.Add(param06).Value = DDateRegistration;

            //
            // Connection
            //
            cc.Connect(cmdMySql, connMySql);
        }

        /// <summary>
        //  SP - pUpdateUsers
        //  Explain: Altera um usuário existente
        ///   Params: IDAgent / Nome Completo / Login / Senha / Código do privilégio / Ativo?
        /// </summary>
        public void ChangeRecord()
        {
            MySqlConnection connMySql = new MySqlConnection(cm.readRegistry("Host"));
            MySqlCommand cmdMySql = new MySqlCommand("pUpdateUsers", connMySql);
            cmdMySql.CommandType = CommandType.StoredProcedure;

            //
            // Params
            //
            MySqlParameter param01 = new MySqlParameter("iIDAgent", MySqlDbType.Int32);
            MySqlParameter param02 = new MySqlParameter("sFullName", MySqlDbType.VarChar);
            MySqlParameter param03 = new MySqlParameter("cLogin", MySqlDbType.VarChar);
            MySqlParameter param04 = new MySqlParameter("cPassword", MySqlDbType.VarChar);
            MySqlParameter param05 = new MySqlParameter("iPrivilege", MySqlDbType.Int32);
            MySqlParameter param06 = new MySqlParameter("bActive", MySqlDbType.Bit);

            //
            // Values
            //
            cmdMySql.Parameters.Add(param01).Value = IIdAgent;
            cmdMySql.Parameters.Add(param02).Value = SFullName;
            cmdMySql.Parameters.Add(param03).Value = SLogin;

            // An empty password is passed on as an empty string rather than hashed. Any non-empty
            // value is sent as its cm.SHA1 result, the same form SaveNew stores.
            string vPass = string.Empty;
            if (SPassword.ToString() != string.Empty)
                vPass = cm.SHA1(SPassword.ToString());

            cmdMySql.Parameters.Add(param04).Value = vPass;
            cmdMySql.Parameters.Add(param05).Value = IPrivilege;
            // BActive is bound to a Bit parameter, so true and false travel as 1 and 0.
            cmdMySql.Parameters.Add(param06).Value = BActive;

            //
            // Connection
            //
            cc.Connect(cmdMySql, connMySql);
        }

		/// <summary>
		//  SP - pDeleteForAllTables
		//  Explain: Remove um usuário dos registros
		///   Params: IDAgent
		/// </summary>
		public void RemoveRecord()
        {
            MySqlConnection connMySql = new MySqlConnection(cm.readRegistry("Host"));
            MySqlCommand cmdMySql = new MySqlCommand("pDeleteForAllTables", connMySql);
            cmdMySql.CommandType = CommandType.StoredProcedure;

            //
            // Params
            //
            MySqlParameter param01 = new MySqlParameter("iIDAgent", MySqlDbType.Int32);

            //
            // Values
            //
            cmdMySql.Parameters.Add(param01).Value = IIdAgent;

            //
            // Connection
            //
            cc.Connect(cmdMySql, connMySql);
        }
    }
}
