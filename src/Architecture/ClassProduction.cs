/*
 * Reads and writes production test records in MySQL through stored procedures. One read can also
 * show a Windows Forms warning box. Each ViewData read empties the rows of its own named table in
 * one DataSet kept by the instance, fills that table from a CALL statement and returns the same
 * DataSet, so tables from different reads sit side by side. Writes build stored-procedure commands
 * from the properties, or from row 0 of DTChecklist or DTUser plus the DRChecklist row, and hand
 * them to cc.Connect. Callers set those tables, IIDUser, DInsertDateTime or IIdAgent first. The
 * checklist and user writes then empty the table they read.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using Microsoft.Win32;
namespace appConnection_ralleTor.Architecture
{
    /// <summary>
    /// Holds one DataSet, one ClassConnection and one ClassModule for its whole life, so an
    /// instance keeps every table it has filled until that table's next read clears it. Within this
    /// class, only SaveNew, RemoveRecord and the synchronism writes read the property values. Every
    /// read and write builds a new MySqlConnection from a connection string, so no connection
    /// outlives a call.
    /// </summary>
    class ClassProduction
    {
        /// <summary>
        /// Supplies the connection string, through IsRemoteConnection(isRemote) for nearly every
        /// call and readRegistry("Host") for SaveNew, and the caption translation that mTR forwards
        /// to.
        /// </summary>
        private ClassModule cm = new ClassModule();
        /// <summary>
        /// Shared by every read. Each read clears rows only in the table names it owns and refills
        /// them. The ViewData methods return this same reference, so a DataSet a caller kept from
        /// an earlier call changes when a later read refills one of its tables.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Every write command is handed to cc.Connect together with its connection. For the writes
        /// that pass ref bResult, the Boolean they return is whatever that call leaves in the
        /// variable.
        /// </summary>
        private ClassConnection cc = new ClassConnection();
        /// <summary>
        /// Read only by RemoveRecord. UpdateSynchronized takes an argument with the same name,
        /// which hides this field inside that method.
        /// </summary>
        private int iIDAgent = 0;
        private int iSerialNumber = 0;
        private int iOrder = 0;
        /// <summary>
        /// Set when the instance is constructed. SaveNew therefore sends the construction moment as
        /// both calibration and birth date unless DCalibrationDate or DBirthDate is assigned first.
        /// </summary>
        private DateTime dCalibrationDate=DateTime.Now ;
        private DateTime dBirthDate=DateTime.Now ;
        /// <summary>
        /// Both versions stay 0 until set, and SaveNew sends them as MySqlDbType.Decimal exactly as
        /// held.
        /// </summary>
        private decimal dVersionHardware = 0;
        private decimal dVersionFirmware = 0;
        private bool bActive = false;
        private int iIDTpEquipment = 0;
        private int iIDTpEquipmentDB = 0;
        private int iIDTpProduct = 0;
        /// <summary>
        /// SaveNew and all four checklist synchronism writes take the user id from here rather than
        /// from any table row. It is 0 until IIDUser is assigned.
        /// </summary>
        private int iIDUser = 0;
        private int iIDTest = 0;
        /// <summary>
        /// Stays null until SProductCode is set, and SaveNew passes whatever it holds as the
        /// sProductCode VarChar parameter.
        /// </summary>
        private string sProductCode = null;
        /// <summary>
        /// SaveNew sends this as an Int16 parameter, although the field is an int.
        /// </summary>
        private int iReportSaved = 0;
        /// <summary>
        /// The EP3 and EP4 synchronism writes send row 0 of this table and then remove all its
        /// rows. While it is null or has no rows, those writes fail inside their try and return
        /// false.
        /// </summary>
        private DataTable dtChecklist = null;
        /// <summary>
        /// Supplies Agent, AgentType, FlagActive, DateTime and Operation to every Method2 write.
        /// Nothing here clears or replaces it, so the same row is sent again on each Method2 call
        /// until DRChecklist is reassigned.
        /// </summary>
        private DataRow drChecklist = null; 
        /// <summary>
        /// The user synchronism writes send row 0 of this table and then remove all its rows. If it
        /// is null or empty they return false from their catch.
        /// </summary>
        private DataTable dtUser = null;
        /// <summary>
        /// Unlike the two dates above, this field has no initializer. Until DInsertDateTime is set
        /// it holds DateTime.MinValue, and that is the value the user and only-agent synchronism
        /// writes send.
        /// </summary>
        private DateTime dInsertDateTime;
        public int IIdAgent { get => iIDAgent; set => iIDAgent = value; }
        public int ISerialNumber { get => iSerialNumber; set => iSerialNumber = value; }
        public int IOrder { get => iOrder; set => iOrder = value; }

        public DateTime DCalibrationDate { get => dCalibrationDate; set => dCalibrationDate = value; }
        public DateTime DBirthDate { get => dBirthDate; set => dBirthDate = value; }
        public decimal DVersionHardware { get => dVersionHardware; set => dVersionHardware = value; }
        public decimal DVersionFirmware { get => dVersionFirmware; set => dVersionFirmware = value; }
        public bool BActive { get => bActive; set => bActive = value; }
        public int IIDTpEquipment { get => iIDTpEquipment; set => iIDTpEquipment = value; }
        public int IIDTpEquipmentDB { get => iIDTpEquipmentDB; set => iIDTpEquipmentDB = value; }
        public int IIDTpProduct { get => iIDTpProduct; set => iIDTpProduct = value; }
        public int IIDUser { get => iIDUser; set => iIDUser = value; }
        public int IIDTest { get => iIDTest; set => iIDTest = value; }

        public string SProductCode { get => sProductCode; set => sProductCode = value; }

        public int IReportSaved { get => iReportSaved; set => iReportSaved = value; }
        /// <summary>
        /// Stores the caller's own table reference, not a copy. The Rows.Clear in the synchronism
        /// writes therefore empties the caller's table too, and a caller holding it sees it empty
        /// after a write.
        /// </summary>
        public DataTable DTChecklist { get => dtChecklist; set => dtChecklist = value; }
        /// <summary>
        /// Stores a reference to a row. The Method2 writes read five named columns from it, so the
        /// row's table must have Agent, AgentType, FlagActive, DateTime and Operation columns.
        /// </summary>
        public DataRow DRChecklist { get => drChecklist; set => drChecklist = value; }
        /// <summary>
        /// Like DTChecklist, this shares the caller's table. The user synchronism writes clear its
        /// rows after sending row 0.
        /// </summary>
        public DataTable DTUser { get => dtUser; set => dtUser = value; }
        public DateTime DInsertDateTime { get => dInsertDateTime; set => dInsertDateTime = value; }

        /// <summary>
        /// Refills the Production table from one of four procedures chosen by iFilter: 1
        /// pGetProduction, 2 pGetProductionSlim, 3 pGetProductionOneStatus and 4
        /// pGetProductionSerialNumber. The last two take iTestType as their single argument. Errors
        /// are caught and shown as a warning box. The DataSet is returned either way, so after a
        /// failure the Production table is empty or does not exist, instead of holding earlier
        /// rows.
        /// </summary>
        public DataSet ViewData(int iFilter, int iTestType, bool isRemote)
        {
            try
            {
                // The loop checks the name first because ds.Tables["Production"] is null before
                // the first fill. Clearing rows keeps the table and its columns, so the next Fill
                // adds the new rows to that table instead of appending them after the old ones.
                foreach (DataTable dt in ds.Tables)
                {
                    if (dt.TableName == "Production"
                    ) ds.Tables["Production"].Rows.Clear();
                }

                // isRemote only decides which string cm.IsRemoteConnection returns. No Open call
                // is needed, because a data adapter opens a closed connection for Fill and closes
                // it again afterwards.
                String _conn = cm.IsRemoteConnection(isRemote);

                MySqlConnection objConnection = new MySqlConnection(_conn);
                // This parameterless command is what remains when iFilter is not 1 to 4. It has no
                // text and no connection, so Fill throws and the catch shows the warning. A value
                // of 0 or 5, for example, never reaches the database.
                MySqlCommand objComm = new MySqlCommand();

                // The four ifs are independent rather than chained with else. Only one can match,
                // because each compares the same iFilter with a different constant.
                if (iFilter == 1) objComm = new MySqlCommand("CALL pGetProduction()", objConnection);
                if (iFilter == 2) objComm = new MySqlCommand("CALL pGetProductionSlim()", objConnection);
                // iTestType is written into the CALL text as a decimal integer. For example,
                // iFilter 3 with iTestType 57 runs CALL pGetProductionOneStatus(57), and iFilter 4
                // would pass the same 57 to pGetProductionSerialNumber.
                if (iFilter == 3) objComm = new MySqlCommand("CALL pGetProductionOneStatus(" + iTestType.ToString() + ")", objConnection);
                if (iFilter == 4) objComm = new MySqlCommand("CALL pGetProductionSerialNumber(" + iTestType.ToString() + ")", objConnection);
                

                MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
                // The first result set goes into Production. A data adapter puts any further
                // result sets into Production1, Production2 and so on, and the clearing loop above
                // does not touch those.
                objAdapter.Fill(ds, "Production");


            }
            catch
            {
                // The message body is fixed text asking the user to try again. Only the caption
                // goes through mTR, with "..." appended after the translated word.
                string sMsg = "   Houve uma falha na comunicação com o banco de dados,...\n\n";
                sMsg += "   Tente de novo!";
                // MessageBox.Show blocks until the user closes the box, so ViewData returns the
                // DataSet only after that. Only this read reports a failure to the user; the other
                // reads either swallow errors or throw them.
                MessageBox.Show(sMsg, mTR("Erro") + "...", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            return ds;
        }
        /// <summary>
        /// Forwards to cm.mTranslate. In this class it is only used for the caption of ViewData's
        /// warning box.
        /// </summary>
        private string mTR(string sStr)
        {
            return cm.mTranslate(sStr);
        }

        /// <summary>
        /// Clears the EP3 and EP4 detail tables as well as its own, so a record looked up by agent
        /// never sits beside detail rows from a previously selected record. Only
        /// "ProductionIDAgent" is refilled here; the two detail tables stay empty until their own
        /// reads run again. Exceptions are passed on to the caller, so a failed read is not taken
        /// for an agent with no production record.
        /// </summary>
        public DataSet ViewData_ProductionIDAgent(int iID, bool isRemote)
        {
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.TableName == "ProductionIDAgent")
                    ds.Tables["ProductionIDAgent"].Rows.Clear();
                if (dt.TableName == "ProductionEP4")
                    ds.Tables["ProductionEP4"].Rows.Clear();
                if (dt.TableName == "ProductionEP3")
                    ds.Tables["ProductionEP3"].Rows.Clear();
            }

            // As in the other reads, the connection string is chosen only by isRemote, and Fill
            // opens and closes the connection itself.
            String _conn = cm.IsRemoteConnection(isRemote);

            MySqlConnection objConnection = new MySqlConnection(_conn);
            MySqlCommand objComm;
            // The agent id is written into the CALL text as a decimal integer. For example, iID 15
            // runs CALL pGetProductionIDAgent(15).
            objComm = new MySqlCommand("CALL pGetProductionIDAgent(" + iID.ToString() + ")", objConnection);
            MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
            // There is no try around this Fill. A failure still leaves ProductionIDAgent,
            // ProductionEP4 and ProductionEP3 emptied by the loop above.
            objAdapter.Fill(ds, "ProductionIDAgent");
            return ds;
        }

        /// <summary>
        /// Refills ProductionEP3 from pGetProductionEP3, with the serial number as the first
        /// argument and the order as the second. There is no try, so a failure reaches the caller
        /// after the table has already been emptied. ViewData_ProductionEP3_Synchronism fills the
        /// same table name, so the rows come from whichever of the two ran last.
        /// </summary>
        public DataSet ViewData_ProductionEP3(int iSN, int iOr, bool isRemote)
        {
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.TableName == "ProductionEP3")
                    ds.Tables["ProductionEP3"].Rows.Clear();

            }

            String _conn = cm.IsRemoteConnection(isRemote);

            MySqlConnection objConnection = new MySqlConnection(_conn);
            // Both integers go into the CALL text in the order serial number, then order. For
            // example, iSN 1203 with iOr 2 runs CALL pGetProductionEP3(1203, 2).
            MySqlCommand objComm = new MySqlCommand("CALL pGetProductionEP3(" + iSN.ToString() + ", " + iOr.ToString() + ")", objConnection);
            MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
            objAdapter.Fill(ds, "ProductionEP3");

            return ds;
        }

        /// <summary>
        /// Reads into the same ProductionEP3 table with the same argument order as
        /// ViewData_ProductionEP3, but calls pGetProductionEP3_Synchronism and swallows every
        /// exception. The caller always gets the DataSet back and cannot tell a failed read from a
        /// record with no rows.
        /// </summary>
        public DataSet ViewData_ProductionEP3_Synchronism(int iSN, int iOr, bool isRemote)
        {
            try
            {
                // The clear is inside the try here. If the clear succeeds and Fill then fails, the
                // caller sees ProductionEP3 empty.
                foreach (DataTable dt in ds.Tables)
                {
                    if (dt.TableName == "ProductionEP3")
                        ds.Tables["ProductionEP3"].Rows.Clear();

                }

                String _conn = cm.IsRemoteConnection(isRemote);

                MySqlConnection objConnection = new MySqlConnection(_conn);
                // For example, iSN 1203 with iOr 2 runs CALL pGetProductionEP3_Synchronism(1203,
                // 2). Any rows from ViewData_ProductionEP3 were already removed by the loop above.
                MySqlCommand objComm = new MySqlCommand("CALL pGetProductionEP3_Synchronism(" + iSN.ToString() + ", " + iOr.ToString() + ")", objConnection);
                MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
                objAdapter.Fill(ds, "ProductionEP3");
            }
            catch
            {
            }
            return ds;
        }

        /// <summary>
        /// Counterpart of ViewData_ProductionEP3 for the ProductionEP4 table and pGetProductionEP4.
        /// It also takes the serial number first and the order second, clears before filling, and
        /// has no try, so errors reach the caller.
        /// </summary>
        public DataSet ViewData_ProductionEP4(int iSN, int iOr, bool isRemote)
        {
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.TableName == "ProductionEP4")
                    ds.Tables["ProductionEP4"].Rows.Clear();

            }

            String _conn = cm.IsRemoteConnection(isRemote);

            MySqlConnection objConnection = new MySqlConnection(_conn);
            // For example, iSN 880 with iOr 1 runs CALL pGetProductionEP4(880, 1). The rows
            // replace whatever ViewData_ProductionEP4_Synchronism last put in ProductionEP4.
            MySqlCommand objComm = new MySqlCommand("CALL pGetProductionEP4(" + iSN.ToString() + ", " + iOr.ToString() + ")", objConnection);
            MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
            objAdapter.Fill(ds, "ProductionEP4");

            return ds;

        }

        /// <summary>
        /// Calls pGetProductionEP4_Synchronism into the same ProductionEP4 table. Unlike the EP3
        /// synchronism read it has no try, so a failed read throws to the caller after the table
        /// has been cleared.
        /// </summary>
        public DataSet ViewData_ProductionEP4_Synchronism(int iSN, int iOr, bool isRemote)
        {
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.TableName == "ProductionEP4")
                    ds.Tables["ProductionEP4"].Rows.Clear();

            }

            String _conn = cm.IsRemoteConnection(isRemote);

            MySqlConnection objConnection = new MySqlConnection(_conn);
            MySqlCommand objComm = new MySqlCommand("CALL pGetProductionEP4_Synchronism(" + iSN.ToString() + ", " + iOr.ToString() + ")", objConnection);
            MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
            objAdapter.Fill(ds, "ProductionEP4");

            return ds;

        }

        /// <summary>
        /// Fills its own ProductionEP3Last table from pGetProductionEP3Last, keyed by serial number
        /// only, so it never touches ProductionEP3. There is no try, so a failure reaches the
        /// caller after this table has been emptied.
        /// </summary>
        public DataSet ViewData_ProductionEP3Last(int iSN, bool isRemote)
        {
            
                foreach (DataTable dt in ds.Tables)
                {
                    if (dt.TableName == "ProductionEP3Last")
                        ds.Tables["ProductionEP3Last"].Rows.Clear();

                }

                String _conn = cm.IsRemoteConnection(isRemote);

                MySqlConnection objConnection = new MySqlConnection(_conn);
                // For example, iSN 1203 runs CALL pGetProductionEP3Last(1203). Since there is no
                // order argument, which rows come back is left to the procedure.
                MySqlCommand objComm = new MySqlCommand("CALL pGetProductionEP3Last(" + iSN.ToString() + ")", objConnection);
                MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
                objAdapter.Fill(ds, "ProductionEP3Last");
            
            return ds;
        }

        /// <summary>
        /// EP4 counterpart of ViewData_ProductionEP3Last. It fills ProductionEP4Last from
        /// pGetProductionEP4Last by serial number alone, leaves ProductionEP4 untouched, and passes
        /// errors to the caller.
        /// </summary>
        public DataSet ViewData_ProductionEP4Last(int iSN, bool isRemote)
        {
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.TableName == "ProductionEP4Last")
                    ds.Tables["ProductionEP4Last"].Rows.Clear();

            }

            String _conn = cm.IsRemoteConnection(isRemote);

            MySqlConnection objConnection = new MySqlConnection(_conn);
            MySqlCommand objComm = new MySqlCommand("CALL pGetProductionEP4Last(" + iSN.ToString() + ")", objConnection);
            MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
            objAdapter.Fill(ds, "ProductionEP4Last");
            
            return ds;
        }

        /// <summary>
        /// Refills SpecificProduct from pGetSpecificProduct for one serial number. Errors are
        /// swallowed, so after a failure the caller sees only an empty or absent table.
        /// </summary>
        public DataSet ViewData_SpecificProduct(int iSN, bool isRemote)
        {
            try
            {
                foreach (DataTable dt in ds.Tables)
                {
                    if (dt.TableName == "SpecificProduct")
                        ds.Tables["SpecificProduct"].Rows.Clear();
                }

                String _conn = cm.IsRemoteConnection(isRemote);
                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm;

                // For example, iSN 1203 runs CALL pGetSpecificProduct(1203).
                objComm = new MySqlCommand("CALL pGetSpecificProduct(" + iSN.ToString() + ")", objConnection);
                MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
                objAdapter.Fill(ds, "SpecificProduct");
            }
            catch
            {

            }
            return ds;
        }

        /// <summary>
        /// Inserts a production record through pInsertProduction from eleven property values. The
        /// connection string comes from the registry value "Host" instead of cm.IsRemoteConnection,
        /// so there is no isRemote choice here. The method has no try: it returns true once
        /// cc.Connect returns, and any exception from Connect reaches the caller, so false is never
        /// returned.
        /// </summary>
        public bool SaveNew()
        {
            bool bResult = false;
            MySqlConnection objConnection = new MySqlConnection(cm.readRegistry("Host"));
            MySqlCommand objComm = new MySqlCommand("pInsertProduction", objConnection);
            // With CommandType.StoredProcedure the command text is only the procedure name.
            // Connector/NET ties each value to a procedure argument by the parameter names below,
            // so a name here must match the procedure's argument name.
            objComm.CommandType = CommandType.StoredProcedure;

            MySqlParameter prmSerialNumber = new MySqlParameter("iSerialNumber", MySqlDbType.Int32);
            MySqlParameter prmCalibrationDate = new MySqlParameter("dCalibrationDate", MySqlDbType.DateTime);
            MySqlParameter prmBirthDate = new MySqlParameter("dBirthDate", MySqlDbType.DateTime);
            MySqlParameter prmVersionHardware = new MySqlParameter("dVersionHardware", MySqlDbType.Decimal);
            MySqlParameter prmVersionFirmware = new MySqlParameter("dVersionFirmware", MySqlDbType.Decimal);
            MySqlParameter prmIDTpEquipment= new MySqlParameter("iIDTpEquipment", MySqlDbType.Int32);
            MySqlParameter prmIDTpProduct = new MySqlParameter("iIDTpProduct", MySqlDbType.Int32);
            MySqlParameter prmIDUser = new MySqlParameter("iIDUser", MySqlDbType.Int32);
            MySqlParameter prmIDTest = new MySqlParameter("iIDTest", MySqlDbType.Int32);
            MySqlParameter prmCodeProduct = new MySqlParameter("sProductCode", MySqlDbType.VarChar);
            MySqlParameter prmReportSaved = new MySqlParameter("iReportSaved", MySqlDbType.Int16);
            // Parameters.Add returns the parameter it was given, so each .Value assignment sets
            // the value on the prm object declared above.
            objComm.Parameters.Add(prmSerialNumber).Value = this.ISerialNumber;
            objComm.Parameters.Add(prmCalibrationDate).Value = this.DCalibrationDate;
            objComm.Parameters.Add(prmBirthDate).Value = this.DBirthDate;
            objComm.Parameters.Add(prmVersionHardware).Value = this.DVersionHardware;
            objComm.Parameters.Add(prmVersionFirmware).Value = this.DVersionFirmware;
            // The type ids, user id and test id are sent as Int32 here, while the synchronism
            // writes declare the same names as Int16.
            objComm.Parameters.Add(prmIDTpEquipment).Value = this.IIDTpEquipment;
            objComm.Parameters.Add(prmIDTpProduct).Value = this.IIDTpProduct;
            objComm.Parameters.Add(prmIDUser).Value = this.IIDUser;
            objComm.Parameters.Add(prmIDTest).Value = this.IIDTest;
            objComm.Parameters.Add(prmCodeProduct).Value = this.SProductCode;
            objComm.Parameters.Add(prmReportSaved).Value = this.IReportSaved;
            // This overload takes no result variable, so the only sign of success is that the call
            // returns.
            cc.Connect(objComm, objConnection);
            bResult = true;
            return bResult;
        }

        /// <summary>
        /// Passes iSN, iOD and iValue to pUpdateReportSaved as iSerialNumber, iOrder and iValue. It
        /// returns what cc.Connect leaves in bResult, which is false if Connect never sets it.
        /// There is no try, so exceptions reach the caller.
        /// </summary>
        public bool UpdateReportSaved(int iSN, int iOD, int iValue, bool isRemote)
        {
            bool bResult = false;
            String _conn = cm.IsRemoteConnection(isRemote);

            MySqlConnection objConnection = new MySqlConnection(_conn);
            
            MySqlCommand objComm = new MySqlCommand("pUpdateReportSaved", objConnection);
            objComm.CommandType = CommandType.StoredProcedure;

            MySqlParameter prmSerialNumber = new MySqlParameter("iSerialNumber", MySqlDbType.Int32);
            MySqlParameter prmOrder = new MySqlParameter("iOrder", MySqlDbType.Int16);
            // iOD is declared Int16 and iValue Byte, both narrower than the int arguments that
            // supply them.
            MySqlParameter prmValue = new MySqlParameter("iValue", MySqlDbType.Byte);


            objComm.Parameters.Add(prmSerialNumber).Value = iSN;
            objComm.Parameters.Add(prmOrder).Value = iOD;
            objComm.Parameters.Add(prmValue).Value = iValue;

            cc.Connect(objComm, objConnection, ref bResult);

            return bResult;
        }

        /// <summary>
        /// Calls pDeleteForAllTables with IIdAgent as its only argument, so IIdAgent must be set
        /// first. With the default of 0 the call still runs, for agent id 0. Nothing is returned or
        /// caught, so a caller learns of a failure only through an exception.
        /// </summary>
        public void RemoveRecord(bool isRemote)
        {
            String _conn = cm.IsRemoteConnection(isRemote);

            MySqlConnection objConnection = new MySqlConnection(_conn);

            MySqlCommand objComm = new MySqlCommand("pDeleteForAllTables", objConnection);
            objComm.CommandType = CommandType.StoredProcedure;

            MySqlParameter prmIDAgent = new MySqlParameter("iIDAgent", MySqlDbType.Int32);

            objComm.Parameters.Add(prmIDAgent).Value = this.IIdAgent;

            cc.Connect(objComm, objConnection);
        }

        /// <summary>
        /// Refills UserIDAgent from pGetUserIDAgent for agent iID. Errors are swallowed and the
        /// DataSet is returned either way. For example, iID 15 runs CALL pGetUserIDAgent(15).
        /// </summary>
        public DataSet ViewData_UserIDAgent(int iID, bool isRemote)
        {
            try
            {
                foreach (DataTable dt in ds.Tables)
                {
                    if (dt.TableName == "UserIDAgent")
                        ds.Tables["UserIDAgent"].Rows.Clear();
                }

                String _conn = cm.IsRemoteConnection(isRemote);
                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm;
                objComm = new MySqlCommand("CALL pGetUserIDAgent(" + iID.ToString() + ")", objConnection);
                MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
                objAdapter.Fill(ds, "UserIDAgent");
            }
            catch
            {
            }
            return ds;
        }

        /// <summary>
        /// Copies row 0 of DTChecklist into pInsertProductionEP3_Synchronism, uses IIDUser as the
        /// user id, and returns what cc.Connect leaves in bResult. Any exception is swallowed,
        /// including a null table, an empty table or an absent column, and the result is then
        /// whatever bResult held, false if Connect had not yet run. Unlike the Method2 write, it
        /// sends no order and no agent values.
        /// </summary>
        public bool SaveNewWithEP3_Synchronism(bool isRemote)
        {
            bool bResult = false;
            try
            {
                String _conn = cm.IsRemoteConnection(isRemote);
                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm = new MySqlCommand("pInsertProductionEP3_Synchronism", objConnection);
                objComm.CommandType = CommandType.StoredProcedure;
                // A column holding DBNull is sent as NULL. Any other value is sent as the type
                // declared for its parameter.
                MySqlParameter prmSerialNumber = new MySqlParameter("iSerialNumber", MySqlDbType.Int32);
                MySqlParameter prmCalibrationDate = new MySqlParameter("dCalibrationDate", MySqlDbType.DateTime);
                MySqlParameter prmBirthDate = new MySqlParameter("dBirthDate", MySqlDbType.DateTime);
                MySqlParameter prmVersionHardware = new MySqlParameter("dVersionHardware", MySqlDbType.Decimal);
                MySqlParameter prmVersionFirmware = new MySqlParameter("dVersionFirmware", MySqlDbType.Decimal);
                // From here on the type ids, user id, test id, burning time, buttons and relays
                // are declared Int16.
                MySqlParameter prmIDTpEquipment = new MySqlParameter("iIDTpEquipment", MySqlDbType.Int16);
                MySqlParameter prmIDTpProduct = new MySqlParameter("iIDTpProduct", MySqlDbType.Int16);
                MySqlParameter prmIDUser = new MySqlParameter("iIDUser", MySqlDbType.Int16);
                MySqlParameter prmIDTest = new MySqlParameter("iIDTest", MySqlDbType.Int16);
                MySqlParameter prmBurningTime = new MySqlParameter("iBurningTime", MySqlDbType.Int16);
                MySqlParameter prmButton1 = new MySqlParameter("iButton1", MySqlDbType.Int16);
                MySqlParameter prmButton2 = new MySqlParameter("iButton2", MySqlDbType.Int16);
                MySqlParameter prmButton3 = new MySqlParameter("iButton3", MySqlDbType.Int16);
                MySqlParameter prmButton4 = new MySqlParameter("iButton4", MySqlDbType.Int16);
                MySqlParameter prmRelay1NA = new MySqlParameter("iRelay1NA", MySqlDbType.Int16);
                MySqlParameter prmRelay2NA = new MySqlParameter("iRelay2NA", MySqlDbType.Int16);
                MySqlParameter prmRelay3NA = new MySqlParameter("iRelay3NA", MySqlDbType.Int16);
                MySqlParameter prmRelay1NF = new MySqlParameter("iRelay1NF", MySqlDbType.Int16);
                MySqlParameter prmRelay2NF = new MySqlParameter("iRelay2NF", MySqlDbType.Int16);
                MySqlParameter prmRelay3NF = new MySqlParameter("iRelay3NF", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test000Calibration = new MySqlParameter("iSensor1Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test000Calibration = new MySqlParameter("iSensor2Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test000Calibration = new MySqlParameter("iSensor3Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test200Calibration = new MySqlParameter("iSensor1Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test200Calibration = new MySqlParameter("iSensor2Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test200Calibration = new MySqlParameter("iSensor3Test200Calibration", MySqlDbType.Int16);
                // The dSensor...Value parameters are declared Int32, while the matching
                // iSensor...Test ones above are Int16.
                MySqlParameter prmSensor1Value000Calibration = new MySqlParameter("dSensor1Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value000Calibration = new MySqlParameter("dSensor2Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value000Calibration = new MySqlParameter("dSensor3Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value200Calibration = new MySqlParameter("dSensor1Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value200Calibration = new MySqlParameter("dSensor2Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value200Calibration = new MySqlParameter("dSensor3Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor1Test000 = new MySqlParameter("iSensor1Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test000 = new MySqlParameter("iSensor2Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test000 = new MySqlParameter("iSensor3Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test070 = new MySqlParameter("iSensor1Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test070 = new MySqlParameter("iSensor2Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test070 = new MySqlParameter("iSensor3Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test170 = new MySqlParameter("iSensor1Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test170 = new MySqlParameter("iSensor2Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test170 = new MySqlParameter("iSensor3Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test200 = new MySqlParameter("iSensor1Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test200 = new MySqlParameter("iSensor2Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test200 = new MySqlParameter("iSensor3Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor1Value000 = new MySqlParameter("dSensor1Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value000 = new MySqlParameter("dSensor2Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value000 = new MySqlParameter("dSensor3Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value070 = new MySqlParameter("dSensor1Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value070 = new MySqlParameter("dSensor2Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value070 = new MySqlParameter("dSensor3Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value170 = new MySqlParameter("dSensor1Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value170 = new MySqlParameter("dSensor2Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value170 = new MySqlParameter("dSensor3Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value200 = new MySqlParameter("dSensor1Value200", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value200 = new MySqlParameter("dSensor2Value200", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value200 = new MySqlParameter("dSensor3Value200", MySqlDbType.Int32);
                MySqlParameter prmLedsTest = new MySqlParameter("iLEDsTest", MySqlDbType.Int16);
                MySqlParameter prmDisplay0Test = new MySqlParameter("iDisplay0Test", MySqlDbType.Int16);
                MySqlParameter prmDisplay1Test = new MySqlParameter("iDisplay1Test", MySqlDbType.Int16);
                MySqlParameter prmDisplay2Test = new MySqlParameter("iDisplay2Test", MySqlDbType.Int16);
                // The LEDs value, the three display values and the product code are declared
                // VarChar with no size given.
                MySqlParameter prmLedsValue = new MySqlParameter("sLEDsValue", MySqlDbType.VarChar);
                MySqlParameter prmDisplay0Value = new MySqlParameter("sDisplay0Value", MySqlDbType.VarChar);
                MySqlParameter prmDisplay1Value = new MySqlParameter("sDisplay1Value", MySqlDbType.VarChar);
                MySqlParameter prmDisplay2Value = new MySqlParameter("sDisplay2Value", MySqlDbType.VarChar);
                MySqlParameter prmProductCode = new MySqlParameter("sProductCode", MySqlDbType.VarChar);
                MySqlParameter prmReportSaved = new MySqlParameter("iReportSaved", MySqlDbType.Int16);
                MySqlParameter prmAdjustedValues = new MySqlParameter("iAdjustedValues", MySqlDbType.Int16);
                MySqlParameter prmInsertDateTime = new MySqlParameter("dInsertDateTime", MySqlDbType.DateTime);
                // Each value below except the user id is looked up by column name in row 0. An
                // absent name throws an ArgumentException, an empty table throws on Rows[0], and
                // either way the catch returns false before anything is sent.
                objComm.Parameters.Add(prmSerialNumber).Value = dtChecklist.Rows[0]["NumeroSerie"];
                objComm.Parameters.Add(prmCalibrationDate).Value = dtChecklist.Rows[0]["DataCalibracao"];
                objComm.Parameters.Add(prmBirthDate).Value = dtChecklist.Rows[0]["DataNascimento"];
                objComm.Parameters.Add(prmVersionHardware).Value = dtChecklist.Rows[0]["VersaoHardware"];
                objComm.Parameters.Add(prmVersionFirmware).Value = dtChecklist.Rows[0]["VersaoFirmware"];
                objComm.Parameters.Add(prmIDTpEquipment).Value = dtChecklist.Rows[0]["TipoEquipamento"];
                objComm.Parameters.Add(prmIDTpProduct).Value = dtChecklist.Rows[0]["TipoProduto"];
                // The user id comes from the IIDUser property, so any user column in the checklist
                // row plays no part.
                objComm.Parameters.Add(prmIDUser).Value = IIDUser;
                objComm.Parameters.Add(prmIDTest).Value = dtChecklist.Rows[0]["TipoTeste"];
                objComm.Parameters.Add(prmBurningTime).Value = dtChecklist.Rows[0]["pr_burning_time"];
                objComm.Parameters.Add(prmButton1).Value = dtChecklist.Rows[0]["pr_button1"];
                objComm.Parameters.Add(prmButton2).Value = dtChecklist.Rows[0]["pr_button2"];
                objComm.Parameters.Add(prmButton3).Value = dtChecklist.Rows[0]["pr_button3"];
                objComm.Parameters.Add(prmButton4).Value = dtChecklist.Rows[0]["pr_button4"];
                objComm.Parameters.Add(prmRelay1NA).Value = dtChecklist.Rows[0]["pr_relay1_na"];
                objComm.Parameters.Add(prmRelay2NA).Value = dtChecklist.Rows[0]["pr_relay2_na"];
                objComm.Parameters.Add(prmRelay3NA).Value = dtChecklist.Rows[0]["pr_relay3_na"];
                objComm.Parameters.Add(prmRelay1NF).Value = dtChecklist.Rows[0]["pr_relay1_nf"];
                objComm.Parameters.Add(prmRelay2NF).Value = dtChecklist.Rows[0]["pr_relay2_nf"];
                objComm.Parameters.Add(prmRelay3NF).Value = dtChecklist.Rows[0]["pr_relay3_nf"];
                objComm.Parameters.Add(prmSensor1Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_test000_calibration"];
                objComm.Parameters.Add(prmSensor2Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_test000_calibration"];
                objComm.Parameters.Add(prmSensor3Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_test000_calibration"];
                objComm.Parameters.Add(prmSensor1Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_test200_calibration"];
                objComm.Parameters.Add(prmSensor2Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_test200_calibration"];
                objComm.Parameters.Add(prmSensor3Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_test200_calibration"];
                objComm.Parameters.Add(prmSensor1Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_value000_calibration"];
                objComm.Parameters.Add(prmSensor2Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_value000_calibration"];
                objComm.Parameters.Add(prmSensor3Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_value000_calibration"];
                objComm.Parameters.Add(prmSensor1Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_value200_calibration"];
                objComm.Parameters.Add(prmSensor2Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_value200_calibration"];
                objComm.Parameters.Add(prmSensor3Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_value200_calibration"];
                objComm.Parameters.Add(prmSensor1Test000).Value = dtChecklist.Rows[0]["pr_sensor1_test000"];
                objComm.Parameters.Add(prmSensor2Test000).Value = dtChecklist.Rows[0]["pr_sensor2_test000"];
                objComm.Parameters.Add(prmSensor3Test000).Value = dtChecklist.Rows[0]["pr_sensor3_test000"];
                objComm.Parameters.Add(prmSensor1Test070).Value = dtChecklist.Rows[0]["pr_sensor1_test070"];
                objComm.Parameters.Add(prmSensor2Test070).Value = dtChecklist.Rows[0]["pr_sensor2_test070"];
                objComm.Parameters.Add(prmSensor3Test070).Value = dtChecklist.Rows[0]["pr_sensor3_test070"];
                objComm.Parameters.Add(prmSensor1Test170).Value = dtChecklist.Rows[0]["pr_sensor1_test170"];
                objComm.Parameters.Add(prmSensor2Test170).Value = dtChecklist.Rows[0]["pr_sensor2_test170"];
                objComm.Parameters.Add(prmSensor3Test170).Value = dtChecklist.Rows[0]["pr_sensor3_test170"];
                objComm.Parameters.Add(prmSensor1Test200).Value = dtChecklist.Rows[0]["pr_sensor1_test200"];
                objComm.Parameters.Add(prmSensor2Test200).Value = dtChecklist.Rows[0]["pr_sensor2_test200"];
                objComm.Parameters.Add(prmSensor3Test200).Value = dtChecklist.Rows[0]["pr_sensor3_test200"];
                objComm.Parameters.Add(prmSensor1Value000).Value = dtChecklist.Rows[0]["pr_sensor1_value000"];
                objComm.Parameters.Add(prmSensor2Value000).Value = dtChecklist.Rows[0]["pr_sensor2_value000"];
                objComm.Parameters.Add(prmSensor3Value000).Value = dtChecklist.Rows[0]["pr_sensor3_value000"];
                objComm.Parameters.Add(prmSensor1Value070).Value = dtChecklist.Rows[0]["pr_sensor1_value070"];
                objComm.Parameters.Add(prmSensor2Value070).Value = dtChecklist.Rows[0]["pr_sensor2_value070"];
                objComm.Parameters.Add(prmSensor3Value070).Value = dtChecklist.Rows[0]["pr_sensor3_value070"];
                objComm.Parameters.Add(prmSensor1Value170).Value = dtChecklist.Rows[0]["pr_sensor1_value170"];
                objComm.Parameters.Add(prmSensor2Value170).Value = dtChecklist.Rows[0]["pr_sensor2_value170"];
                objComm.Parameters.Add(prmSensor3Value170).Value = dtChecklist.Rows[0]["pr_sensor3_value170"];
                objComm.Parameters.Add(prmSensor1Value200).Value = dtChecklist.Rows[0]["pr_sensor1_value200"];
                objComm.Parameters.Add(prmSensor2Value200).Value = dtChecklist.Rows[0]["pr_sensor2_value200"];
                objComm.Parameters.Add(prmSensor3Value200).Value = dtChecklist.Rows[0]["pr_sensor3_value200"];
                objComm.Parameters.Add(prmLedsTest).Value = dtChecklist.Rows[0]["pr_leds_test"];
                objComm.Parameters.Add(prmDisplay0Test).Value = dtChecklist.Rows[0]["pr_display0_test"];
                objComm.Parameters.Add(prmDisplay1Test).Value = dtChecklist.Rows[0]["pr_display1_test"];
                objComm.Parameters.Add(prmDisplay2Test).Value = dtChecklist.Rows[0]["pr_display2_test"];
                objComm.Parameters.Add(prmLedsValue).Value = dtChecklist.Rows[0]["pr_leds_value"];
                objComm.Parameters.Add(prmDisplay0Value).Value = dtChecklist.Rows[0]["pr_display0_value"];
                objComm.Parameters.Add(prmDisplay1Value).Value = dtChecklist.Rows[0]["pr_display1_value"];
                objComm.Parameters.Add(prmDisplay2Value).Value = dtChecklist.Rows[0]["pr_display2_value"];
                objComm.Parameters.Add(prmProductCode).Value = dtChecklist.Rows[0]["CodigoProduto"];
                // RelatorioGravado feeds iReportSaved, and AdjustedValues and InsertDateTime are
                // read from the same row. All three must exist as columns even when their values
                // are null.
                objComm.Parameters.Add(prmReportSaved).Value = dtChecklist.Rows[0]["RelatorioGravado"];
                objComm.Parameters.Add(prmAdjustedValues).Value = dtChecklist.Rows[0]["AdjustedValues"];
                objComm.Parameters.Add(prmInsertDateTime).Value = dtChecklist.Rows[0]["InsertDateTime"];
                // bResult is passed by reference so Connect can set it. If Connect throws instead,
                // the catch skips the clear below and the checklist row stays in place for another
                // call.
                cc.Connect(objComm, objConnection, ref bResult);
                // Every row is removed, not only row 0, so any rows after the first are dropped
                // without being sent. The clear also runs when Connect returns normally with
                // bResult false.
                dtChecklist.Rows.Clear();
            }
            catch
            {
            }
            return bResult;
        }

        /// <summary>
        /// Method2 form of SaveNewWithEP3_Synchronism for pInsertProductionEP3_Synchronism_Method2.
        /// It first sends five agent values from DRChecklist, adds OrderPR from the checklist row,
        /// and declares an output parameter iResult. A null DRChecklist or DTChecklist, or an
        /// absent column, ends in the catch and returns false.
        /// </summary>
        public bool SaveNewWithEP3_Synchronism_Method2(bool isRemote)
        {
            bool bResult = false;
            try
            {
                String _conn = cm.IsRemoteConnection(isRemote);

                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm = new MySqlCommand("pInsertProductionEP3_Synchronism_Method2", objConnection);
                objComm.CommandType = CommandType.StoredProcedure;

                // These five values come from DRChecklist, not from row 0 of DTChecklist, so both
                // must be set before the call.
                MySqlParameter prmIDAgent = new MySqlParameter("iIDAgent", MySqlDbType.Int32);
                MySqlParameter prmIDTpAgent = new MySqlParameter("iIDTpAgent", MySqlDbType.Int16);
                // FlagActive is sent as MySqlDbType.Bit. The agent type and operation go as Int16,
                // and the agent id as Int32.
                MySqlParameter prmFlagActive = new MySqlParameter("bFlagActive", MySqlDbType.Bit);
                MySqlParameter prmDateTime = new MySqlParameter("dDateTime", MySqlDbType.DateTime);
                MySqlParameter prmIDOperation = new MySqlParameter("iIDOperation", MySqlDbType.Int16);

                MySqlParameter prmSerialNumber = new MySqlParameter("iSerialNumber", MySqlDbType.Int32);
                // iOrder is the argument that the non-Method2 EP3 write does not have. It is
                // filled from the OrderPR column below.
                MySqlParameter prmOrder = new MySqlParameter("iOrder", MySqlDbType.Int16);
                MySqlParameter prmCalibrationDate = new MySqlParameter("dCalibrationDate", MySqlDbType.DateTime);
                MySqlParameter prmBirthDate = new MySqlParameter("dBirthDate", MySqlDbType.DateTime);
                MySqlParameter prmVersionHardware = new MySqlParameter("dVersionHardware", MySqlDbType.Decimal);
                MySqlParameter prmVersionFirmware = new MySqlParameter("dVersionFirmware", MySqlDbType.Decimal);
                MySqlParameter prmIDTpEquipment = new MySqlParameter("iIDTpEquipment", MySqlDbType.Int16);
                MySqlParameter prmIDTpProduct = new MySqlParameter("iIDTpProduct", MySqlDbType.Int16);
                MySqlParameter prmIDUser = new MySqlParameter("iIDUser", MySqlDbType.Int16);
                MySqlParameter prmIDTest = new MySqlParameter("iIDTest", MySqlDbType.Int16);
                MySqlParameter prmBurningTime = new MySqlParameter("iBurningTime", MySqlDbType.Int16);
                MySqlParameter prmButton1 = new MySqlParameter("iButton1", MySqlDbType.Int16);
                MySqlParameter prmButton2 = new MySqlParameter("iButton2", MySqlDbType.Int16);
                MySqlParameter prmButton3 = new MySqlParameter("iButton3", MySqlDbType.Int16);
                MySqlParameter prmButton4 = new MySqlParameter("iButton4", MySqlDbType.Int16);
                MySqlParameter prmRelay1NA = new MySqlParameter("iRelay1NA", MySqlDbType.Int16);
                MySqlParameter prmRelay2NA = new MySqlParameter("iRelay2NA", MySqlDbType.Int16);
                MySqlParameter prmRelay3NA = new MySqlParameter("iRelay3NA", MySqlDbType.Int16);
                MySqlParameter prmRelay1NF = new MySqlParameter("iRelay1NF", MySqlDbType.Int16);
                MySqlParameter prmRelay2NF = new MySqlParameter("iRelay2NF", MySqlDbType.Int16);
                MySqlParameter prmRelay3NF = new MySqlParameter("iRelay3NF", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test000Calibration = new MySqlParameter("iSensor1Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test000Calibration = new MySqlParameter("iSensor2Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test000Calibration = new MySqlParameter("iSensor3Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test200Calibration = new MySqlParameter("iSensor1Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test200Calibration = new MySqlParameter("iSensor2Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test200Calibration = new MySqlParameter("iSensor3Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor1Value000Calibration = new MySqlParameter("dSensor1Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value000Calibration = new MySqlParameter("dSensor2Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value000Calibration = new MySqlParameter("dSensor3Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value200Calibration = new MySqlParameter("dSensor1Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value200Calibration = new MySqlParameter("dSensor2Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value200Calibration = new MySqlParameter("dSensor3Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor1Test000 = new MySqlParameter("iSensor1Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test000 = new MySqlParameter("iSensor2Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test000 = new MySqlParameter("iSensor3Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test070 = new MySqlParameter("iSensor1Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test070 = new MySqlParameter("iSensor2Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test070 = new MySqlParameter("iSensor3Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test170 = new MySqlParameter("iSensor1Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test170 = new MySqlParameter("iSensor2Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test170 = new MySqlParameter("iSensor3Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test200 = new MySqlParameter("iSensor1Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test200 = new MySqlParameter("iSensor2Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test200 = new MySqlParameter("iSensor3Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor1Value000 = new MySqlParameter("dSensor1Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value000 = new MySqlParameter("dSensor2Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value000 = new MySqlParameter("dSensor3Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value070 = new MySqlParameter("dSensor1Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value070 = new MySqlParameter("dSensor2Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value070 = new MySqlParameter("dSensor3Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value170 = new MySqlParameter("dSensor1Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value170 = new MySqlParameter("dSensor2Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value170 = new MySqlParameter("dSensor3Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value200 = new MySqlParameter("dSensor1Value200", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value200 = new MySqlParameter("dSensor2Value200", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value200 = new MySqlParameter("dSensor3Value200", MySqlDbType.Int32);
                MySqlParameter prmLedsTest = new MySqlParameter("iLEDsTest", MySqlDbType.Int16);
                MySqlParameter prmDisplay0Test = new MySqlParameter("iDisplay0Test", MySqlDbType.Int16);
                MySqlParameter prmDisplay1Test = new MySqlParameter("iDisplay1Test", MySqlDbType.Int16);
                MySqlParameter prmDisplay2Test = new MySqlParameter("iDisplay2Test", MySqlDbType.Int16);
                MySqlParameter prmLedsValue = new MySqlParameter("sLEDsValue", MySqlDbType.VarChar);
                MySqlParameter prmDisplay0Value = new MySqlParameter("sDisplay0Value", MySqlDbType.VarChar);
                MySqlParameter prmDisplay1Value = new MySqlParameter("sDisplay1Value", MySqlDbType.VarChar);
                MySqlParameter prmDisplay2Value = new MySqlParameter("sDisplay2Value", MySqlDbType.VarChar);
                MySqlParameter prmProductCode = new MySqlParameter("sProductCode", MySqlDbType.VarChar);
                MySqlParameter prmReportSaved = new MySqlParameter("iReportSaved", MySqlDbType.Int16);
                MySqlParameter prmAdjustedValues = new MySqlParameter("iAdjustedValues", MySqlDbType.Int16);
                MySqlParameter prmInsertDateTime = new MySqlParameter("dInsertDateTime", MySqlDbType.DateTime);
                // iResult is given no value. Its direction is set to Output when it is added
                // below.
                MySqlParameter prmResult = new MySqlParameter("iResult", MySqlDbType.Int16);

                // The agent values are added before the checklist values. Binding is by name, so
                // this order does not decide which procedure argument receives which value.
                objComm.Parameters.Add(prmIDAgent).Value = drChecklist["Agent"];
                objComm.Parameters.Add(prmIDTpAgent).Value = drChecklist["AgentType"];
                objComm.Parameters.Add(prmFlagActive).Value = drChecklist["FlagActive"];
                objComm.Parameters.Add(prmDateTime).Value = drChecklist["DateTime"];
                objComm.Parameters.Add(prmIDOperation).Value = drChecklist["Operation"];

                objComm.Parameters.Add(prmSerialNumber).Value = dtChecklist.Rows[0]["NumeroSerie"];
                // OrderPR must exist in DTChecklist for this write, while
                // SaveNewWithEP3_Synchronism never reads it.
                objComm.Parameters.Add(prmOrder).Value = dtChecklist.Rows[0]["OrderPR"];
                objComm.Parameters.Add(prmCalibrationDate).Value = dtChecklist.Rows[0]["DataCalibracao"];
                objComm.Parameters.Add(prmBirthDate).Value = dtChecklist.Rows[0]["DataNascimento"];
                objComm.Parameters.Add(prmVersionHardware).Value = dtChecklist.Rows[0]["VersaoHardware"];
                objComm.Parameters.Add(prmVersionFirmware).Value = dtChecklist.Rows[0]["VersaoFirmware"];
                objComm.Parameters.Add(prmIDTpEquipment).Value = dtChecklist.Rows[0]["TipoEquipamento"];
                objComm.Parameters.Add(prmIDTpProduct).Value = dtChecklist.Rows[0]["TipoProduto"];
                // As in the other checklist writes, the user id is taken from IIDUser, not from
                // the row.
                objComm.Parameters.Add(prmIDUser).Value = IIDUser;
                objComm.Parameters.Add(prmIDTest).Value = dtChecklist.Rows[0]["TipoTeste"];
                objComm.Parameters.Add(prmBurningTime).Value = dtChecklist.Rows[0]["pr_burning_time"];
                objComm.Parameters.Add(prmButton1).Value = dtChecklist.Rows[0]["pr_button1"];
                objComm.Parameters.Add(prmButton2).Value = dtChecklist.Rows[0]["pr_button2"];
                objComm.Parameters.Add(prmButton3).Value = dtChecklist.Rows[0]["pr_button3"];
                objComm.Parameters.Add(prmButton4).Value = dtChecklist.Rows[0]["pr_button4"];
                objComm.Parameters.Add(prmRelay1NA).Value = dtChecklist.Rows[0]["pr_relay1_na"];
                objComm.Parameters.Add(prmRelay2NA).Value = dtChecklist.Rows[0]["pr_relay2_na"];
                objComm.Parameters.Add(prmRelay3NA).Value = dtChecklist.Rows[0]["pr_relay3_na"];
                objComm.Parameters.Add(prmRelay1NF).Value = dtChecklist.Rows[0]["pr_relay1_nf"];
                objComm.Parameters.Add(prmRelay2NF).Value = dtChecklist.Rows[0]["pr_relay2_nf"];
                objComm.Parameters.Add(prmRelay3NF).Value = dtChecklist.Rows[0]["pr_relay3_nf"];
                objComm.Parameters.Add(prmSensor1Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_test000_calibration"];
                objComm.Parameters.Add(prmSensor2Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_test000_calibration"];
                objComm.Parameters.Add(prmSensor3Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_test000_calibration"];
                objComm.Parameters.Add(prmSensor1Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_test200_calibration"];
                objComm.Parameters.Add(prmSensor2Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_test200_calibration"];
                objComm.Parameters.Add(prmSensor3Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_test200_calibration"];
                objComm.Parameters.Add(prmSensor1Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_value000_calibration"];
                objComm.Parameters.Add(prmSensor2Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_value000_calibration"];
                objComm.Parameters.Add(prmSensor3Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_value000_calibration"];
                objComm.Parameters.Add(prmSensor1Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_value200_calibration"];
                objComm.Parameters.Add(prmSensor2Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_value200_calibration"];
                objComm.Parameters.Add(prmSensor3Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_value200_calibration"];
                objComm.Parameters.Add(prmSensor1Test000).Value = dtChecklist.Rows[0]["pr_sensor1_test000"];
                objComm.Parameters.Add(prmSensor2Test000).Value = dtChecklist.Rows[0]["pr_sensor2_test000"];
                objComm.Parameters.Add(prmSensor3Test000).Value = dtChecklist.Rows[0]["pr_sensor3_test000"];
                objComm.Parameters.Add(prmSensor1Test070).Value = dtChecklist.Rows[0]["pr_sensor1_test070"];
                objComm.Parameters.Add(prmSensor2Test070).Value = dtChecklist.Rows[0]["pr_sensor2_test070"];
                objComm.Parameters.Add(prmSensor3Test070).Value = dtChecklist.Rows[0]["pr_sensor3_test070"];
                objComm.Parameters.Add(prmSensor1Test170).Value = dtChecklist.Rows[0]["pr_sensor1_test170"];
                objComm.Parameters.Add(prmSensor2Test170).Value = dtChecklist.Rows[0]["pr_sensor2_test170"];
                objComm.Parameters.Add(prmSensor3Test170).Value = dtChecklist.Rows[0]["pr_sensor3_test170"];
                objComm.Parameters.Add(prmSensor1Test200).Value = dtChecklist.Rows[0]["pr_sensor1_test200"];
                objComm.Parameters.Add(prmSensor2Test200).Value = dtChecklist.Rows[0]["pr_sensor2_test200"];
                objComm.Parameters.Add(prmSensor3Test200).Value = dtChecklist.Rows[0]["pr_sensor3_test200"];
                objComm.Parameters.Add(prmSensor1Value000).Value = dtChecklist.Rows[0]["pr_sensor1_value000"];
                objComm.Parameters.Add(prmSensor2Value000).Value = dtChecklist.Rows[0]["pr_sensor2_value000"];
                objComm.Parameters.Add(prmSensor3Value000).Value = dtChecklist.Rows[0]["pr_sensor3_value000"];
                objComm.Parameters.Add(prmSensor1Value070).Value = dtChecklist.Rows[0]["pr_sensor1_value070"];
                objComm.Parameters.Add(prmSensor2Value070).Value = dtChecklist.Rows[0]["pr_sensor2_value070"];
                objComm.Parameters.Add(prmSensor3Value070).Value = dtChecklist.Rows[0]["pr_sensor3_value070"];
                objComm.Parameters.Add(prmSensor1Value170).Value = dtChecklist.Rows[0]["pr_sensor1_value170"];
                objComm.Parameters.Add(prmSensor2Value170).Value = dtChecklist.Rows[0]["pr_sensor2_value170"];
                objComm.Parameters.Add(prmSensor3Value170).Value = dtChecklist.Rows[0]["pr_sensor3_value170"];
                objComm.Parameters.Add(prmSensor1Value200).Value = dtChecklist.Rows[0]["pr_sensor1_value200"];
                objComm.Parameters.Add(prmSensor2Value200).Value = dtChecklist.Rows[0]["pr_sensor2_value200"];
                objComm.Parameters.Add(prmSensor3Value200).Value = dtChecklist.Rows[0]["pr_sensor3_value200"];
                objComm.Parameters.Add(prmLedsTest).Value = dtChecklist.Rows[0]["pr_leds_test"];
                objComm.Parameters.Add(prmDisplay0Test).Value = dtChecklist.Rows[0]["pr_display0_test"];
                objComm.Parameters.Add(prmDisplay1Test).Value = dtChecklist.Rows[0]["pr_display1_test"];
                objComm.Parameters.Add(prmDisplay2Test).Value = dtChecklist.Rows[0]["pr_display2_test"];
                objComm.Parameters.Add(prmLedsValue).Value = dtChecklist.Rows[0]["pr_leds_value"];
                objComm.Parameters.Add(prmDisplay0Value).Value = dtChecklist.Rows[0]["pr_display0_value"];
                objComm.Parameters.Add(prmDisplay1Value).Value = dtChecklist.Rows[0]["pr_display1_value"];
                objComm.Parameters.Add(prmDisplay2Value).Value = dtChecklist.Rows[0]["pr_display2_value"];
                objComm.Parameters.Add(prmProductCode).Value = dtChecklist.Rows[0]["CodigoProduto"];
                objComm.Parameters.Add(prmReportSaved).Value = dtChecklist.Rows[0]["RelatorioGravado"];
                objComm.Parameters.Add(prmAdjustedValues).Value = dtChecklist.Rows[0]["AdjustedValues"];
                objComm.Parameters.Add(prmInsertDateTime).Value = dtChecklist.Rows[0]["InsertDateTime"];
                // Add returns prmResult itself, so this sets that parameter's direction. The
                // procedure's output lands in prmResult.Value.
                objComm.Parameters.Add(prmResult).Direction = ParameterDirection.Output;

                // The output parameter is read only after this call.
                cc.Connect(objComm, objConnection, ref bResult);

                // If iResult comes back as a value Convert.ToInt16 rejects, such as DBNull, this
                // line throws. The catch then skips the clear, so the checklist rows stay, while
                // bResult keeps what Connect set.
                int iOutputResult = Convert.ToInt16(prmResult.Value);

                // As in the non-Method2 write, all rows are removed once the command has gone
                // through Connect.
                dtChecklist.Rows.Clear();
            }
            catch
            {
            }

            return bResult;
        }

        /// <summary>
        /// EP4 counterpart of SaveNewWithEP3_Synchronism for pInsertProductionEP4_Synchronism.
        /// Besides the EP3 values it sends a fourth relay pair, a fourth sensor, and five current
        /// and five output readings, so DTChecklist must carry those columns too. It uses IIDUser,
        /// returns what Connect leaves in bResult, and returns false on any swallowed exception
        /// raised before Connect.
        /// </summary>
        public bool SaveNewWithEP4_Synchronism (bool isRemote)
        {
            bool bResult = false;
            try
            {
                String _conn = cm.IsRemoteConnection(isRemote);
                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm = new MySqlCommand("pInsertProductionEP4_Synchronism", objConnection);
                objComm.CommandType = CommandType.StoredProcedure;
                MySqlParameter prmSerialNumber = new MySqlParameter("iSerialNumber", MySqlDbType.Int32);
                MySqlParameter prmCalibrationDate = new MySqlParameter("dCalibrationDate", MySqlDbType.DateTime);
                MySqlParameter prmBirthDate = new MySqlParameter("dBirthDate", MySqlDbType.DateTime);
                MySqlParameter prmVersionHardware = new MySqlParameter("dVersionHardware", MySqlDbType.Decimal);
                MySqlParameter prmVersionFirmware = new MySqlParameter("dVersionFirmware", MySqlDbType.Decimal);
                MySqlParameter prmIDTpEquipment = new MySqlParameter("iIDTpEquipment", MySqlDbType.Int16);
                MySqlParameter prmIDTpProduct = new MySqlParameter("iIDTpProduct", MySqlDbType.Int16);
                MySqlParameter prmIDUser = new MySqlParameter("iIDUser", MySqlDbType.Int16);
                MySqlParameter prmIDTest = new MySqlParameter("iIDTest", MySqlDbType.Int16);
                MySqlParameter prmBurningTime = new MySqlParameter("iBurningTime", MySqlDbType.Int16);
                MySqlParameter prmButton1 = new MySqlParameter("iButton1", MySqlDbType.Int16);
                MySqlParameter prmButton2 = new MySqlParameter("iButton2", MySqlDbType.Int16);
                MySqlParameter prmButton3 = new MySqlParameter("iButton3", MySqlDbType.Int16);
                MySqlParameter prmButton4 = new MySqlParameter("iButton4", MySqlDbType.Int16);
                MySqlParameter prmRelay1NA = new MySqlParameter("iRelay1NA", MySqlDbType.Int16);
                MySqlParameter prmRelay2NA = new MySqlParameter("iRelay2NA", MySqlDbType.Int16);
                MySqlParameter prmRelay3NA = new MySqlParameter("iRelay3NA", MySqlDbType.Int16);
                // The fourth NA and NF relay parameters exist only in the EP4 writes.
                MySqlParameter prmRelay4NA = new MySqlParameter("iRelay4NA", MySqlDbType.Int16);
                MySqlParameter prmRelay1NF = new MySqlParameter("iRelay1NF", MySqlDbType.Int16);
                MySqlParameter prmRelay2NF = new MySqlParameter("iRelay2NF", MySqlDbType.Int16);
                MySqlParameter prmRelay3NF = new MySqlParameter("iRelay3NF", MySqlDbType.Int16);
                MySqlParameter prmRelay4NF = new MySqlParameter("iRelay4NF", MySqlDbType.Int16);
                // The five iCurrent parameters are declared Int16 and the matching dOutput ones
                // Int32.
                MySqlParameter prmCurrent00mA = new MySqlParameter("iCurrent00mA", MySqlDbType.Int16);
                MySqlParameter prmCurrent04mA = new MySqlParameter("iCurrent04mA", MySqlDbType.Int16);
                MySqlParameter prmCurrent10mA = new MySqlParameter("iCurrent10mA", MySqlDbType.Int16);
                MySqlParameter prmCurrent20mA = new MySqlParameter("iCurrent20mA", MySqlDbType.Int16);
                MySqlParameter prmCurrentADmA = new MySqlParameter("iCurrentADmA", MySqlDbType.Int16);
                MySqlParameter prmOutput00mA = new MySqlParameter("dOutput00mA", MySqlDbType.Int32);
                MySqlParameter prmOutput04mA = new MySqlParameter("dOutput04mA", MySqlDbType.Int32);
                MySqlParameter prmOutput10mA = new MySqlParameter("dOutput10mA", MySqlDbType.Int32);
                MySqlParameter prmOutput20mA = new MySqlParameter("dOutput20mA", MySqlDbType.Int32);
                MySqlParameter prmOutputADmA = new MySqlParameter("dOutputADmA", MySqlDbType.Int32);
                MySqlParameter prmSensor1Test000Calibration = new MySqlParameter("iSensor1Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test000Calibration = new MySqlParameter("iSensor2Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test000Calibration = new MySqlParameter("iSensor3Test000Calibration", MySqlDbType.Int16);
                // Each sensor group here has four entries where the EP3 writes have three.
                MySqlParameter prmSensor4Test000Calibration = new MySqlParameter("iSensor4Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test200Calibration = new MySqlParameter("iSensor1Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test200Calibration = new MySqlParameter("iSensor2Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test200Calibration = new MySqlParameter("iSensor3Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor4Test200Calibration = new MySqlParameter("iSensor4Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor1Value000Calibration = new MySqlParameter("dSensor1Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value000Calibration = new MySqlParameter("dSensor2Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value000Calibration = new MySqlParameter("dSensor3Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value000Calibration = new MySqlParameter("dSensor4Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value200Calibration = new MySqlParameter("dSensor1Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value200Calibration = new MySqlParameter("dSensor2Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value200Calibration = new MySqlParameter("dSensor3Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value200Calibration = new MySqlParameter("dSensor4Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor1Test000 = new MySqlParameter("iSensor1Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test000 = new MySqlParameter("iSensor2Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test000 = new MySqlParameter("iSensor3Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor4Test000 = new MySqlParameter("iSensor4Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test070 = new MySqlParameter("iSensor1Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test070 = new MySqlParameter("iSensor2Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test070 = new MySqlParameter("iSensor3Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor4Test070 = new MySqlParameter("iSensor4Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test170 = new MySqlParameter("iSensor1Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test170 = new MySqlParameter("iSensor2Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test170 = new MySqlParameter("iSensor3Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor4Test170 = new MySqlParameter("iSensor4Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test200 = new MySqlParameter("iSensor1Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test200 = new MySqlParameter("iSensor2Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test200 = new MySqlParameter("iSensor3Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor4Test200 = new MySqlParameter("iSensor4Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor1Value000 = new MySqlParameter("dSensor1Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value000 = new MySqlParameter("dSensor2Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value000 = new MySqlParameter("dSensor3Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value000 = new MySqlParameter("dSensor4Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value070 = new MySqlParameter("dSensor1Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value070 = new MySqlParameter("dSensor2Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value070 = new MySqlParameter("dSensor3Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value070 = new MySqlParameter("dSensor4Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value170 = new MySqlParameter("dSensor1Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value170 = new MySqlParameter("dSensor2Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value170 = new MySqlParameter("dSensor3Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value170 = new MySqlParameter("dSensor4Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value200 = new MySqlParameter("dSensor1Value200", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value200 = new MySqlParameter("dSensor2Value200", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value200 = new MySqlParameter("dSensor3Value200", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value200 = new MySqlParameter("dSensor4Value200", MySqlDbType.Int32);
                MySqlParameter prmLedsTest = new MySqlParameter("iLEDsTest", MySqlDbType.Int16);
                MySqlParameter prmDisplay0Test = new MySqlParameter("iDisplay0Test", MySqlDbType.Int16);
                MySqlParameter prmDisplay1Test = new MySqlParameter("iDisplay1Test", MySqlDbType.Int16);
                MySqlParameter prmDisplay2Test = new MySqlParameter("iDisplay2Test", MySqlDbType.Int16);
                MySqlParameter prmLedsValue = new MySqlParameter("sLEDsValue", MySqlDbType.VarChar);
                MySqlParameter prmDisplay0Value = new MySqlParameter("sDisplay0Value", MySqlDbType.VarChar);
                MySqlParameter prmDisplay1Value = new MySqlParameter("sDisplay1Value", MySqlDbType.VarChar);
                MySqlParameter prmDisplay2Value = new MySqlParameter("sDisplay2Value", MySqlDbType.VarChar);
                MySqlParameter prmProductCode = new MySqlParameter("sProductCode", MySqlDbType.VarChar);
                MySqlParameter prmReportSaved = new MySqlParameter("iReportSaved", MySqlDbType.Int16);
                MySqlParameter prmAdjustedValues = new MySqlParameter("iAdjustedValues", MySqlDbType.Int16);
                MySqlParameter prmInsertDateTime = new MySqlParameter("dInsertDateTime", MySqlDbType.DateTime);

                // Values are read from row 0 by column name. An empty table, or one without an
                // EP4-only column such as pr_relay4_na, throws before anything is sent, and the
                // method returns false.
                objComm.Parameters.Add(prmSerialNumber).Value = dtChecklist.Rows[0]["NumeroSerie"];
                objComm.Parameters.Add(prmCalibrationDate).Value = dtChecklist.Rows[0]["DataCalibracao"];
                objComm.Parameters.Add(prmBirthDate).Value = dtChecklist.Rows[0]["DataNascimento"];
                objComm.Parameters.Add(prmVersionHardware).Value = dtChecklist.Rows[0]["VersaoHardware"];
                objComm.Parameters.Add(prmVersionFirmware).Value = dtChecklist.Rows[0]["VersaoFirmware"];
                objComm.Parameters.Add(prmIDTpEquipment).Value = dtChecklist.Rows[0]["TipoEquipamento"];
                objComm.Parameters.Add(prmIDTpProduct).Value = dtChecklist.Rows[0]["TipoProduto"];
                // The user id again comes from IIDUser, not from the row.
                objComm.Parameters.Add(prmIDUser).Value = IIDUser;
                objComm.Parameters.Add(prmIDTest).Value = dtChecklist.Rows[0]["TipoTeste"];
                objComm.Parameters.Add(prmBurningTime).Value = dtChecklist.Rows[0]["pr_burning_time"];
                objComm.Parameters.Add(prmButton1).Value = dtChecklist.Rows[0]["pr_button1"];
                objComm.Parameters.Add(prmButton2).Value = dtChecklist.Rows[0]["pr_button2"];
                objComm.Parameters.Add(prmButton3).Value = dtChecklist.Rows[0]["pr_button3"];
                objComm.Parameters.Add(prmButton4).Value = dtChecklist.Rows[0]["pr_button4"];
                objComm.Parameters.Add(prmRelay1NA).Value = dtChecklist.Rows[0]["pr_relay1_na"];
                objComm.Parameters.Add(prmRelay2NA).Value = dtChecklist.Rows[0]["pr_relay2_na"];
                objComm.Parameters.Add(prmRelay3NA).Value = dtChecklist.Rows[0]["pr_relay3_na"];
                objComm.Parameters.Add(prmRelay4NA).Value = dtChecklist.Rows[0]["pr_relay4_na"];
                objComm.Parameters.Add(prmRelay1NF).Value = dtChecklist.Rows[0]["pr_relay1_nf"];
                objComm.Parameters.Add(prmRelay2NF).Value = dtChecklist.Rows[0]["pr_relay2_nf"];
                objComm.Parameters.Add(prmRelay3NF).Value = dtChecklist.Rows[0]["pr_relay3_nf"];
                objComm.Parameters.Add(prmRelay4NF).Value = dtChecklist.Rows[0]["pr_relay4_nf"];
                // The current and output readings are read from the lower-case column names
                // pr_current_00ma to pr_current_adma and pr_output_00ma to pr_output_adma.
                objComm.Parameters.Add(prmCurrent00mA).Value = dtChecklist.Rows[0]["pr_current_00ma"];
                objComm.Parameters.Add(prmCurrent04mA).Value = dtChecklist.Rows[0]["pr_current_04ma"];
                objComm.Parameters.Add(prmCurrent10mA).Value = dtChecklist.Rows[0]["pr_current_10ma"];
                objComm.Parameters.Add(prmCurrent20mA).Value = dtChecklist.Rows[0]["pr_current_20ma"];
                objComm.Parameters.Add(prmCurrentADmA).Value = dtChecklist.Rows[0]["pr_current_adma"];
                objComm.Parameters.Add(prmOutput00mA).Value = dtChecklist.Rows[0]["pr_output_00ma"];
                objComm.Parameters.Add(prmOutput04mA).Value = dtChecklist.Rows[0]["pr_output_04ma"];
                objComm.Parameters.Add(prmOutput10mA).Value = dtChecklist.Rows[0]["pr_output_10ma"];
                objComm.Parameters.Add(prmOutput20mA).Value = dtChecklist.Rows[0]["pr_output_20ma"];
                objComm.Parameters.Add(prmOutputADmA).Value = dtChecklist.Rows[0]["pr_output_adma"];
                objComm.Parameters.Add(prmSensor1Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_test000_calibration"];
                objComm.Parameters.Add(prmSensor2Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_test000_calibration"];
                objComm.Parameters.Add(prmSensor3Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_test000_calibration"];
                objComm.Parameters.Add(prmSensor4Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor4_test000_calibration"];
                objComm.Parameters.Add(prmSensor1Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_test200_calibration"];
                objComm.Parameters.Add(prmSensor2Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_test200_calibration"];
                objComm.Parameters.Add(prmSensor3Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_test200_calibration"];
                objComm.Parameters.Add(prmSensor4Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor4_test200_calibration"];
                objComm.Parameters.Add(prmSensor1Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_value000_calibration"];
                objComm.Parameters.Add(prmSensor2Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_value000_calibration"];
                objComm.Parameters.Add(prmSensor3Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_value000_calibration"];
                objComm.Parameters.Add(prmSensor4Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor4_value000_calibration"];
                objComm.Parameters.Add(prmSensor1Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_value200_calibration"];
                objComm.Parameters.Add(prmSensor2Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_value200_calibration"];
                objComm.Parameters.Add(prmSensor3Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_value200_calibration"];
                objComm.Parameters.Add(prmSensor4Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor4_value200_calibration"];
                objComm.Parameters.Add(prmSensor1Test000).Value = dtChecklist.Rows[0]["pr_sensor1_test000"];
                objComm.Parameters.Add(prmSensor2Test000).Value = dtChecklist.Rows[0]["pr_sensor2_test000"];
                objComm.Parameters.Add(prmSensor3Test000).Value = dtChecklist.Rows[0]["pr_sensor3_test000"];
                objComm.Parameters.Add(prmSensor4Test000).Value = dtChecklist.Rows[0]["pr_sensor4_test000"];
                objComm.Parameters.Add(prmSensor1Test070).Value = dtChecklist.Rows[0]["pr_sensor1_test070"];
                objComm.Parameters.Add(prmSensor2Test070).Value = dtChecklist.Rows[0]["pr_sensor2_test070"];
                objComm.Parameters.Add(prmSensor3Test070).Value = dtChecklist.Rows[0]["pr_sensor3_test070"];
                objComm.Parameters.Add(prmSensor4Test070).Value = dtChecklist.Rows[0]["pr_sensor4_test070"];
                objComm.Parameters.Add(prmSensor1Test170).Value = dtChecklist.Rows[0]["pr_sensor1_test170"];
                objComm.Parameters.Add(prmSensor2Test170).Value = dtChecklist.Rows[0]["pr_sensor2_test170"];
                objComm.Parameters.Add(prmSensor3Test170).Value = dtChecklist.Rows[0]["pr_sensor3_test170"];
                objComm.Parameters.Add(prmSensor4Test170).Value = dtChecklist.Rows[0]["pr_sensor4_test170"];
                objComm.Parameters.Add(prmSensor1Test200).Value = dtChecklist.Rows[0]["pr_sensor1_test200"];
                objComm.Parameters.Add(prmSensor2Test200).Value = dtChecklist.Rows[0]["pr_sensor2_test200"];
                objComm.Parameters.Add(prmSensor3Test200).Value = dtChecklist.Rows[0]["pr_sensor3_test200"];
                objComm.Parameters.Add(prmSensor4Test200).Value = dtChecklist.Rows[0]["pr_sensor4_test200"];
                objComm.Parameters.Add(prmSensor1Value000).Value = dtChecklist.Rows[0]["pr_sensor1_value000"];
                objComm.Parameters.Add(prmSensor2Value000).Value = dtChecklist.Rows[0]["pr_sensor2_value000"];
                objComm.Parameters.Add(prmSensor3Value000).Value = dtChecklist.Rows[0]["pr_sensor3_value000"];
                objComm.Parameters.Add(prmSensor4Value000).Value = dtChecklist.Rows[0]["pr_sensor4_value000"];
                objComm.Parameters.Add(prmSensor1Value070).Value = dtChecklist.Rows[0]["pr_sensor1_value070"];
                objComm.Parameters.Add(prmSensor2Value070).Value = dtChecklist.Rows[0]["pr_sensor2_value070"];
                objComm.Parameters.Add(prmSensor3Value070).Value = dtChecklist.Rows[0]["pr_sensor3_value070"];
                objComm.Parameters.Add(prmSensor4Value070).Value = dtChecklist.Rows[0]["pr_sensor4_value070"];
                objComm.Parameters.Add(prmSensor1Value170).Value = dtChecklist.Rows[0]["pr_sensor1_value170"];
                objComm.Parameters.Add(prmSensor2Value170).Value = dtChecklist.Rows[0]["pr_sensor2_value170"];
                objComm.Parameters.Add(prmSensor3Value170).Value = dtChecklist.Rows[0]["pr_sensor3_value170"];
                objComm.Parameters.Add(prmSensor4Value170).Value = dtChecklist.Rows[0]["pr_sensor4_value170"];
                objComm.Parameters.Add(prmSensor1Value200).Value = dtChecklist.Rows[0]["pr_sensor1_value200"];
                objComm.Parameters.Add(prmSensor2Value200).Value = dtChecklist.Rows[0]["pr_sensor2_value200"];
                objComm.Parameters.Add(prmSensor3Value200).Value = dtChecklist.Rows[0]["pr_sensor3_value200"];
                objComm.Parameters.Add(prmSensor4Value200).Value = dtChecklist.Rows[0]["pr_sensor4_value200"];
                objComm.Parameters.Add(prmLedsTest).Value = dtChecklist.Rows[0]["pr_leds_test"];
                objComm.Parameters.Add(prmDisplay0Test).Value = dtChecklist.Rows[0]["pr_display0_test"];
                objComm.Parameters.Add(prmDisplay1Test).Value = dtChecklist.Rows[0]["pr_display1_test"];
                objComm.Parameters.Add(prmDisplay2Test).Value = dtChecklist.Rows[0]["pr_display2_test"];
                objComm.Parameters.Add(prmLedsValue).Value = dtChecklist.Rows[0]["pr_leds_value"];
                objComm.Parameters.Add(prmDisplay0Value).Value = dtChecklist.Rows[0]["pr_display0_value"];
                objComm.Parameters.Add(prmDisplay1Value).Value = dtChecklist.Rows[0]["pr_display1_value"];
                objComm.Parameters.Add(prmDisplay2Value).Value = dtChecklist.Rows[0]["pr_display2_value"];
                objComm.Parameters.Add(prmProductCode).Value = dtChecklist.Rows[0]["CodigoProduto"];
                objComm.Parameters.Add(prmReportSaved).Value = dtChecklist.Rows[0]["RelatorioGravado"];
                objComm.Parameters.Add(prmAdjustedValues).Value = dtChecklist.Rows[0]["AdjustedValues"];
                objComm.Parameters.Add(prmInsertDateTime).Value = dtChecklist.Rows[0]["InsertDateTime"];

                // If Connect throws, the catch skips the clear and the checklist row is kept. If
                // it returns, the clear below always runs.
                cc.Connect(objComm, objConnection, ref bResult);
                // Drops every row, including any after row 0 that were never sent.
                dtChecklist.Rows.Clear();
            }
            catch
            {
            }
            return bResult;
        }

        /// <summary>
        /// Method2 form of the EP4 synchronism write for pInsertProductionEP4_Synchronism_Method2.
        /// It adds the five DRChecklist agent values, OrderPR from the checklist row, and an output
        /// iResult to the EP4 values. The rules for failures, the row clear and the return value
        /// are the same as in the EP3 Method2 write.
        /// </summary>
        public bool SaveNewWithEP4_Synchronism_Method2(bool isRemote)
        {
            bool bResult = false;
            try
            {
                String _conn = cm.IsRemoteConnection(isRemote);

                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm = new MySqlCommand("pInsertProductionEP4_Synchronism_Method2", objConnection);
                objComm.CommandType = CommandType.StoredProcedure;

                // The first five parameters carry the agent values from DRChecklist and have the
                // same types as in the EP3 Method2 write.
                MySqlParameter prmIDAgent = new MySqlParameter("iIDAgent", MySqlDbType.Int32);
                MySqlParameter prmIDTpAgent = new MySqlParameter("iIDTpAgent", MySqlDbType.Int16);
                MySqlParameter prmFlagActive = new MySqlParameter("bFlagActive", MySqlDbType.Bit);
                MySqlParameter prmDateTime = new MySqlParameter("dDateTime", MySqlDbType.DateTime);
                MySqlParameter prmIDOperation = new MySqlParameter("iIDOperation", MySqlDbType.Int16);
                MySqlParameter prmSerialNumber = new MySqlParameter("iSerialNumber", MySqlDbType.Int32);
                // iOrder is present in both Method2 writes and absent from both non-Method2
                // checklist writes.
                MySqlParameter prmOrder = new MySqlParameter("iOrder", MySqlDbType.Int16);
                MySqlParameter prmCalibrationDate = new MySqlParameter("dCalibrationDate", MySqlDbType.DateTime);
                MySqlParameter prmBirthDate = new MySqlParameter("dBirthDate", MySqlDbType.DateTime);
                MySqlParameter prmVersionHardware = new MySqlParameter("dVersionHardware", MySqlDbType.Decimal);
                MySqlParameter prmVersionFirmware = new MySqlParameter("dVersionFirmware", MySqlDbType.Decimal);
                MySqlParameter prmIDTpEquipment = new MySqlParameter("iIDTpEquipment", MySqlDbType.Int16);
                MySqlParameter prmIDTpProduct = new MySqlParameter("iIDTpProduct", MySqlDbType.Int16);
                MySqlParameter prmIDUser = new MySqlParameter("iIDUser", MySqlDbType.Int16);
                MySqlParameter prmIDTest = new MySqlParameter("iIDTest", MySqlDbType.Int16);
                MySqlParameter prmBurningTime = new MySqlParameter("iBurningTime", MySqlDbType.Int16);
                MySqlParameter prmButton1 = new MySqlParameter("iButton1", MySqlDbType.Int16);
                MySqlParameter prmButton2 = new MySqlParameter("iButton2", MySqlDbType.Int16);
                MySqlParameter prmButton3 = new MySqlParameter("iButton3", MySqlDbType.Int16);
                MySqlParameter prmButton4 = new MySqlParameter("iButton4", MySqlDbType.Int16);
                MySqlParameter prmRelay1NA = new MySqlParameter("iRelay1NA", MySqlDbType.Int16);
                MySqlParameter prmRelay2NA = new MySqlParameter("iRelay2NA", MySqlDbType.Int16);
                MySqlParameter prmRelay3NA = new MySqlParameter("iRelay3NA", MySqlDbType.Int16);
                MySqlParameter prmRelay4NA = new MySqlParameter("iRelay4NA", MySqlDbType.Int16);
                MySqlParameter prmRelay1NF = new MySqlParameter("iRelay1NF", MySqlDbType.Int16);
                MySqlParameter prmRelay2NF = new MySqlParameter("iRelay2NF", MySqlDbType.Int16);
                MySqlParameter prmRelay3NF = new MySqlParameter("iRelay3NF", MySqlDbType.Int16);
                MySqlParameter prmRelay4NF = new MySqlParameter("iRelay4NF", MySqlDbType.Int16);
                MySqlParameter prmCurrent00mA = new MySqlParameter("iCurrent00mA", MySqlDbType.Int16);
                MySqlParameter prmCurrent04mA = new MySqlParameter("iCurrent04mA", MySqlDbType.Int16);
                MySqlParameter prmCurrent10mA = new MySqlParameter("iCurrent10mA", MySqlDbType.Int16);
                MySqlParameter prmCurrent20mA = new MySqlParameter("iCurrent20mA", MySqlDbType.Int16);
                MySqlParameter prmCurrentADmA = new MySqlParameter("iCurrentADmA", MySqlDbType.Int16);
                MySqlParameter prmOutput00mA = new MySqlParameter("dOutput00mA", MySqlDbType.Int32);
                MySqlParameter prmOutput04mA = new MySqlParameter("dOutput04mA", MySqlDbType.Int32);
                MySqlParameter prmOutput10mA = new MySqlParameter("dOutput10mA", MySqlDbType.Int32);
                MySqlParameter prmOutput20mA = new MySqlParameter("dOutput20mA", MySqlDbType.Int32);
                MySqlParameter prmOutputADmA = new MySqlParameter("dOutputADmA", MySqlDbType.Int32);
                MySqlParameter prmSensor1Test000Calibration = new MySqlParameter("iSensor1Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test000Calibration = new MySqlParameter("iSensor2Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test000Calibration = new MySqlParameter("iSensor3Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor4Test000Calibration = new MySqlParameter("iSensor4Test000Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test200Calibration = new MySqlParameter("iSensor1Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test200Calibration = new MySqlParameter("iSensor2Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test200Calibration = new MySqlParameter("iSensor3Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor4Test200Calibration = new MySqlParameter("iSensor4Test200Calibration", MySqlDbType.Int16);
                MySqlParameter prmSensor1Value000Calibration = new MySqlParameter("dSensor1Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value000Calibration = new MySqlParameter("dSensor2Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value000Calibration = new MySqlParameter("dSensor3Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value000Calibration = new MySqlParameter("dSensor4Value000Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value200Calibration = new MySqlParameter("dSensor1Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value200Calibration = new MySqlParameter("dSensor2Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value200Calibration = new MySqlParameter("dSensor3Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value200Calibration = new MySqlParameter("dSensor4Value200Calibration", MySqlDbType.Int32);
                MySqlParameter prmSensor1Test000 = new MySqlParameter("iSensor1Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test000 = new MySqlParameter("iSensor2Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test000 = new MySqlParameter("iSensor3Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor4Test000 = new MySqlParameter("iSensor4Test000", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test070 = new MySqlParameter("iSensor1Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test070 = new MySqlParameter("iSensor2Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test070 = new MySqlParameter("iSensor3Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor4Test070 = new MySqlParameter("iSensor4Test070", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test170 = new MySqlParameter("iSensor1Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test170 = new MySqlParameter("iSensor2Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test170 = new MySqlParameter("iSensor3Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor4Test170 = new MySqlParameter("iSensor4Test170", MySqlDbType.Int16);
                MySqlParameter prmSensor1Test200 = new MySqlParameter("iSensor1Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor2Test200 = new MySqlParameter("iSensor2Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor3Test200 = new MySqlParameter("iSensor3Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor4Test200 = new MySqlParameter("iSensor4Test200", MySqlDbType.Int16);
                MySqlParameter prmSensor1Value000 = new MySqlParameter("dSensor1Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value000 = new MySqlParameter("dSensor2Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value000 = new MySqlParameter("dSensor3Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value000 = new MySqlParameter("dSensor4Value000", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value070 = new MySqlParameter("dSensor1Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value070 = new MySqlParameter("dSensor2Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value070 = new MySqlParameter("dSensor3Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value070 = new MySqlParameter("dSensor4Value070", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value170 = new MySqlParameter("dSensor1Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value170 = new MySqlParameter("dSensor2Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value170 = new MySqlParameter("dSensor3Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value170 = new MySqlParameter("dSensor4Value170", MySqlDbType.Int32);
                MySqlParameter prmSensor1Value200 = new MySqlParameter("dSensor1Value200", MySqlDbType.Int32);
                MySqlParameter prmSensor2Value200 = new MySqlParameter("dSensor2Value200", MySqlDbType.Int32);
                MySqlParameter prmSensor3Value200 = new MySqlParameter("dSensor3Value200", MySqlDbType.Int32);
                MySqlParameter prmSensor4Value200 = new MySqlParameter("dSensor4Value200", MySqlDbType.Int32);
                MySqlParameter prmLedsTest = new MySqlParameter("iLEDsTest", MySqlDbType.Int16);
                MySqlParameter prmDisplay0Test = new MySqlParameter("iDisplay0Test", MySqlDbType.Int16);
                MySqlParameter prmDisplay1Test = new MySqlParameter("iDisplay1Test", MySqlDbType.Int16);
                MySqlParameter prmDisplay2Test = new MySqlParameter("iDisplay2Test", MySqlDbType.Int16);
                MySqlParameter prmLedsValue = new MySqlParameter("sLEDsValue", MySqlDbType.VarChar);
                MySqlParameter prmDisplay0Value = new MySqlParameter("sDisplay0Value", MySqlDbType.VarChar);
                MySqlParameter prmDisplay1Value = new MySqlParameter("sDisplay1Value", MySqlDbType.VarChar);
                MySqlParameter prmDisplay2Value = new MySqlParameter("sDisplay2Value", MySqlDbType.VarChar);
                MySqlParameter prmProductCode = new MySqlParameter("sProductCode", MySqlDbType.VarChar);
                MySqlParameter prmReportSaved = new MySqlParameter("iReportSaved", MySqlDbType.Int16);
                MySqlParameter prmAdjustedValues = new MySqlParameter("iAdjustedValues", MySqlDbType.Int16);
                MySqlParameter prmInsertDateTime = new MySqlParameter("dInsertDateTime", MySqlDbType.DateTime);
                // The output parameter for the procedure's result. Its direction is set when it is
                // added below.
                MySqlParameter prmResult = new MySqlParameter("iResult", MySqlDbType.Int16);
                // DRChecklist must be set. If it is null, this first line throws and the method
                // returns false without sending anything.
                objComm.Parameters.Add(prmIDAgent).Value = drChecklist["Agent"];
                objComm.Parameters.Add(prmIDTpAgent).Value = drChecklist["AgentType"];
                objComm.Parameters.Add(prmFlagActive).Value = drChecklist["FlagActive"];
                objComm.Parameters.Add(prmDateTime).Value = drChecklist["DateTime"];
                objComm.Parameters.Add(prmIDOperation).Value = drChecklist["Operation"];

                objComm.Parameters.Add(prmSerialNumber).Value = dtChecklist.Rows[0]["NumeroSerie"];
                // OrderPR must exist as a column in DTChecklist for this write.
                objComm.Parameters.Add(prmOrder).Value = dtChecklist.Rows[0]["OrderPR"];
                objComm.Parameters.Add(prmCalibrationDate).Value = dtChecklist.Rows[0]["DataCalibracao"];
                objComm.Parameters.Add(prmBirthDate).Value = dtChecklist.Rows[0]["DataNascimento"];
                objComm.Parameters.Add(prmVersionHardware).Value = dtChecklist.Rows[0]["VersaoHardware"];
                objComm.Parameters.Add(prmVersionFirmware).Value = dtChecklist.Rows[0]["VersaoFirmware"];
                objComm.Parameters.Add(prmIDTpEquipment).Value = dtChecklist.Rows[0]["TipoEquipamento"];
                objComm.Parameters.Add(prmIDTpProduct).Value = dtChecklist.Rows[0]["TipoProduto"];
                objComm.Parameters.Add(prmIDUser).Value = IIDUser;
                objComm.Parameters.Add(prmIDTest).Value = dtChecklist.Rows[0]["TipoTeste"];
                objComm.Parameters.Add(prmBurningTime).Value = dtChecklist.Rows[0]["pr_burning_time"];
                objComm.Parameters.Add(prmButton1).Value = dtChecklist.Rows[0]["pr_button1"];
                objComm.Parameters.Add(prmButton2).Value = dtChecklist.Rows[0]["pr_button2"];
                objComm.Parameters.Add(prmButton3).Value = dtChecklist.Rows[0]["pr_button3"];
                objComm.Parameters.Add(prmButton4).Value = dtChecklist.Rows[0]["pr_button4"];
                objComm.Parameters.Add(prmRelay1NA).Value = dtChecklist.Rows[0]["pr_relay1_na"];
                objComm.Parameters.Add(prmRelay2NA).Value = dtChecklist.Rows[0]["pr_relay2_na"];
                objComm.Parameters.Add(prmRelay3NA).Value = dtChecklist.Rows[0]["pr_relay3_na"];
                objComm.Parameters.Add(prmRelay4NA).Value = dtChecklist.Rows[0]["pr_relay4_na"];
                objComm.Parameters.Add(prmRelay1NF).Value = dtChecklist.Rows[0]["pr_relay1_nf"];
                objComm.Parameters.Add(prmRelay2NF).Value = dtChecklist.Rows[0]["pr_relay2_nf"];
                objComm.Parameters.Add(prmRelay3NF).Value = dtChecklist.Rows[0]["pr_relay3_nf"];
                objComm.Parameters.Add(prmRelay4NF).Value = dtChecklist.Rows[0]["pr_relay4_nf"];
                objComm.Parameters.Add(prmCurrent00mA).Value = dtChecklist.Rows[0]["pr_current_00ma"];
                objComm.Parameters.Add(prmCurrent04mA).Value = dtChecklist.Rows[0]["pr_current_04ma"];
                objComm.Parameters.Add(prmCurrent10mA).Value = dtChecklist.Rows[0]["pr_current_10ma"];
                objComm.Parameters.Add(prmCurrent20mA).Value = dtChecklist.Rows[0]["pr_current_20ma"];
                objComm.Parameters.Add(prmCurrentADmA).Value = dtChecklist.Rows[0]["pr_current_adma"];
                objComm.Parameters.Add(prmOutput00mA).Value = dtChecklist.Rows[0]["pr_output_00ma"];
                objComm.Parameters.Add(prmOutput04mA).Value = dtChecklist.Rows[0]["pr_output_04ma"];
                objComm.Parameters.Add(prmOutput10mA).Value = dtChecklist.Rows[0]["pr_output_10ma"];
                objComm.Parameters.Add(prmOutput20mA).Value = dtChecklist.Rows[0]["pr_output_20ma"];
                objComm.Parameters.Add(prmOutputADmA).Value = dtChecklist.Rows[0]["pr_output_adma"];
                objComm.Parameters.Add(prmSensor1Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_test000_calibration"];
                objComm.Parameters.Add(prmSensor2Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_test000_calibration"];
                objComm.Parameters.Add(prmSensor3Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_test000_calibration"];
                objComm.Parameters.Add(prmSensor4Test000Calibration).Value = dtChecklist.Rows[0]["pr_sensor4_test000_calibration"];
                objComm.Parameters.Add(prmSensor1Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_test200_calibration"];
                objComm.Parameters.Add(prmSensor2Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_test200_calibration"];
                objComm.Parameters.Add(prmSensor3Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_test200_calibration"];
                objComm.Parameters.Add(prmSensor4Test200Calibration).Value = dtChecklist.Rows[0]["pr_sensor4_test200_calibration"];
                objComm.Parameters.Add(prmSensor1Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_value000_calibration"];
                objComm.Parameters.Add(prmSensor2Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_value000_calibration"];
                objComm.Parameters.Add(prmSensor3Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_value000_calibration"];
                objComm.Parameters.Add(prmSensor4Value000Calibration).Value = dtChecklist.Rows[0]["pr_sensor4_value000_calibration"];
                objComm.Parameters.Add(prmSensor1Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor1_value200_calibration"];
                objComm.Parameters.Add(prmSensor2Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor2_value200_calibration"];
                objComm.Parameters.Add(prmSensor3Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor3_value200_calibration"];
                objComm.Parameters.Add(prmSensor4Value200Calibration).Value = dtChecklist.Rows[0]["pr_sensor4_value200_calibration"];
                objComm.Parameters.Add(prmSensor1Test000).Value = dtChecklist.Rows[0]["pr_sensor1_test000"];
                objComm.Parameters.Add(prmSensor2Test000).Value = dtChecklist.Rows[0]["pr_sensor2_test000"];
                objComm.Parameters.Add(prmSensor3Test000).Value = dtChecklist.Rows[0]["pr_sensor3_test000"];
                objComm.Parameters.Add(prmSensor4Test000).Value = dtChecklist.Rows[0]["pr_sensor4_test000"];
                objComm.Parameters.Add(prmSensor1Test070).Value = dtChecklist.Rows[0]["pr_sensor1_test070"];
                objComm.Parameters.Add(prmSensor2Test070).Value = dtChecklist.Rows[0]["pr_sensor2_test070"];
                objComm.Parameters.Add(prmSensor3Test070).Value = dtChecklist.Rows[0]["pr_sensor3_test070"];
                objComm.Parameters.Add(prmSensor4Test070).Value = dtChecklist.Rows[0]["pr_sensor4_test070"];
                objComm.Parameters.Add(prmSensor1Test170).Value = dtChecklist.Rows[0]["pr_sensor1_test170"];
                objComm.Parameters.Add(prmSensor2Test170).Value = dtChecklist.Rows[0]["pr_sensor2_test170"];
                objComm.Parameters.Add(prmSensor3Test170).Value = dtChecklist.Rows[0]["pr_sensor3_test170"];
                objComm.Parameters.Add(prmSensor4Test170).Value = dtChecklist.Rows[0]["pr_sensor4_test170"];
                objComm.Parameters.Add(prmSensor1Test200).Value = dtChecklist.Rows[0]["pr_sensor1_test200"];
                objComm.Parameters.Add(prmSensor2Test200).Value = dtChecklist.Rows[0]["pr_sensor2_test200"];
                objComm.Parameters.Add(prmSensor3Test200).Value = dtChecklist.Rows[0]["pr_sensor3_test200"];
                objComm.Parameters.Add(prmSensor4Test200).Value = dtChecklist.Rows[0]["pr_sensor4_test200"];
                objComm.Parameters.Add(prmSensor1Value000).Value = dtChecklist.Rows[0]["pr_sensor1_value000"];
                objComm.Parameters.Add(prmSensor2Value000).Value = dtChecklist.Rows[0]["pr_sensor2_value000"];
                objComm.Parameters.Add(prmSensor3Value000).Value = dtChecklist.Rows[0]["pr_sensor3_value000"];
                objComm.Parameters.Add(prmSensor4Value000).Value = dtChecklist.Rows[0]["pr_sensor4_value000"];
                objComm.Parameters.Add(prmSensor1Value070).Value = dtChecklist.Rows[0]["pr_sensor1_value070"];
                objComm.Parameters.Add(prmSensor2Value070).Value = dtChecklist.Rows[0]["pr_sensor2_value070"];
                objComm.Parameters.Add(prmSensor3Value070).Value = dtChecklist.Rows[0]["pr_sensor3_value070"];
                objComm.Parameters.Add(prmSensor4Value070).Value = dtChecklist.Rows[0]["pr_sensor4_value070"];
                objComm.Parameters.Add(prmSensor1Value170).Value = dtChecklist.Rows[0]["pr_sensor1_value170"];
                objComm.Parameters.Add(prmSensor2Value170).Value = dtChecklist.Rows[0]["pr_sensor2_value170"];
                objComm.Parameters.Add(prmSensor3Value170).Value = dtChecklist.Rows[0]["pr_sensor3_value170"];
                objComm.Parameters.Add(prmSensor4Value170).Value = dtChecklist.Rows[0]["pr_sensor4_value170"];
                objComm.Parameters.Add(prmSensor1Value200).Value = dtChecklist.Rows[0]["pr_sensor1_value200"];
                objComm.Parameters.Add(prmSensor2Value200).Value = dtChecklist.Rows[0]["pr_sensor2_value200"];
                objComm.Parameters.Add(prmSensor3Value200).Value = dtChecklist.Rows[0]["pr_sensor3_value200"];
                objComm.Parameters.Add(prmSensor4Value200).Value = dtChecklist.Rows[0]["pr_sensor4_value200"];
                objComm.Parameters.Add(prmLedsTest).Value = dtChecklist.Rows[0]["pr_leds_test"];
                objComm.Parameters.Add(prmDisplay0Test).Value = dtChecklist.Rows[0]["pr_display0_test"];
                objComm.Parameters.Add(prmDisplay1Test).Value = dtChecklist.Rows[0]["pr_display1_test"];
                objComm.Parameters.Add(prmDisplay2Test).Value = dtChecklist.Rows[0]["pr_display2_test"];
                objComm.Parameters.Add(prmLedsValue).Value = dtChecklist.Rows[0]["pr_leds_value"];
                objComm.Parameters.Add(prmDisplay0Value).Value = dtChecklist.Rows[0]["pr_display0_value"];
                objComm.Parameters.Add(prmDisplay1Value).Value = dtChecklist.Rows[0]["pr_display1_value"];
                objComm.Parameters.Add(prmDisplay2Value).Value = dtChecklist.Rows[0]["pr_display2_value"];
                objComm.Parameters.Add(prmProductCode).Value = dtChecklist.Rows[0]["CodigoProduto"];
                objComm.Parameters.Add(prmReportSaved).Value = dtChecklist.Rows[0]["RelatorioGravado"];
                objComm.Parameters.Add(prmAdjustedValues).Value = dtChecklist.Rows[0]["AdjustedValues"];
                objComm.Parameters.Add(prmInsertDateTime).Value = dtChecklist.Rows[0]["InsertDateTime"];
                // Add returns prmResult itself, so this marks the parameter the procedure writes
                // into as Output.
                objComm.Parameters.Add(prmResult).Direction = ParameterDirection.Output;

                // bResult reflects Connect alone. The output value read next does not change it.
                cc.Connect(objComm, objConnection, ref bResult);
                // A value Convert.ToInt16 rejects, such as DBNull, throws here. The catch then
                // skips the clear below, leaving the checklist rows in place.
                int iOutputResult = Convert.ToInt16(prmResult.Value);

                // Empties DTChecklist, which is also the caller's table, after a send that did not
                // throw.
                dtChecklist.Rows.Clear();

            }
            catch
            {
            }
            return bResult;
        }

        /// <summary>
        /// Copies row 0 of DTUser into pInsertUserIDAgent_Synchronism, adding DInsertDateTime, and
        /// returns what Connect leaves in bResult. A null or empty DTUser, an absent column, or any
        /// other exception raised before Connect gives false.
        /// </summary>
        public bool SaveNewWithUser_Synchronism(bool isRemote)
        {
            bool bResult = false;
            try
            {
                String _conn = cm.IsRemoteConnection(isRemote);
                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm = new MySqlCommand("pInsertUserIDAgent_Synchronism", objConnection);
                objComm.CommandType = CommandType.StoredProcedure;
                // Login, password and gender are declared VarChar and the privilege Int32. Both
                // dates are sent as DateTime.
                MySqlParameter prmFullName = new MySqlParameter("sFullName", MySqlDbType.VarChar);
                MySqlParameter prmLogin = new MySqlParameter("cLogin", MySqlDbType.VarChar);
                MySqlParameter prmPassword = new MySqlParameter("cPassword", MySqlDbType.VarChar);
                MySqlParameter prmPrivilege = new MySqlParameter("iPrivilege", MySqlDbType.Int32);
                MySqlParameter prmGender = new MySqlParameter("cGender", MySqlDbType.VarChar);
                MySqlParameter prmDateReg = new MySqlParameter("dDateRegistration", MySqlDbType.DateTime);
                MySqlParameter prmInsertDateTime = new MySqlParameter("dInsertDateTime", MySqlDbType.DateTime);
                
                // The DTUser columns are read by names containing spaces, such as "Full Name",
                // "Code Privilege" and "Register Date", so the table must use exactly those names.
                objComm.Parameters.Add(prmFullName).Value = dtUser.Rows[0]["Full Name"];
                objComm.Parameters.Add(prmLogin).Value = dtUser.Rows[0]["Login"];
                objComm.Parameters.Add(prmPassword).Value = dtUser.Rows[0]["Password"];
                objComm.Parameters.Add(prmPrivilege).Value = dtUser.Rows[0]["Code Privilege"];
                objComm.Parameters.Add(prmGender).Value = dtUser.Rows[0]["Gender"];
                objComm.Parameters.Add(prmDateReg).Value = dtUser.Rows[0]["Register Date"];
                // The insert time comes from the field, not from a DTUser column. If
                // DInsertDateTime was never set, it is DateTime.MinValue.
                objComm.Parameters.Add(prmInsertDateTime).Value = dInsertDateTime;
                // If Connect throws, the catch skips the clear below and DTUser keeps its rows.
                cc.Connect(objComm, objConnection, ref bResult);
                
                // Removes every DTUser row after Connect returns, including rows after the first
                // that were never sent.
                dtUser.Rows.Clear();
            }
            catch
            {
            }
            return bResult;
        }

        /// <summary>
        /// Method2 form of the user synchronism write for pInsertUserIDAgent_Synchronism_Method2.
        /// It adds the five DRChecklist agent values and an output iResult to the DTUser values and
        /// DInsertDateTime. A null DRChecklist or DTUser ends in the catch and returns false.
        /// </summary>
        public bool SaveNewWithUser_Synchronism_Method2(bool isRemote)
        {
            bool bResult = false;
            try
            {
                String _conn = cm.IsRemoteConnection(isRemote);
                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm = new MySqlCommand("pInsertUserIDAgent_Synchronism_Method2", objConnection);
                objComm.CommandType = CommandType.StoredProcedure;
                MySqlParameter prmIDAgent = new MySqlParameter("iIDAgent", MySqlDbType.Int32);
                MySqlParameter prmIDTpAgent = new MySqlParameter("iIDTpAgent", MySqlDbType.Int16);
                MySqlParameter prmFlagActive = new MySqlParameter("bFlagActive", MySqlDbType.Bit);
                MySqlParameter prmDateTime = new MySqlParameter("dDateTime", MySqlDbType.DateTime);
                MySqlParameter prmIDOperation = new MySqlParameter("iIDOperation", MySqlDbType.Int16);
                MySqlParameter prmFullName = new MySqlParameter("sFullName", MySqlDbType.VarChar);
                MySqlParameter prmLogin = new MySqlParameter("cLogin", MySqlDbType.VarChar);
                MySqlParameter prmPassword = new MySqlParameter("cPassword", MySqlDbType.VarChar);
                MySqlParameter prmPrivilege = new MySqlParameter("iPrivilege", MySqlDbType.Int32);
                MySqlParameter prmGender = new MySqlParameter("cGender", MySqlDbType.VarChar);
                MySqlParameter prmDateReg = new MySqlParameter("dDateRegistration", MySqlDbType.DateTime);
                MySqlParameter prmInsertDateTime = new MySqlParameter("dInsertDateTime", MySqlDbType.DateTime);
                MySqlParameter prmResult = new MySqlParameter("iResult", MySqlDbType.Int16);
                // The agent values come from DRChecklist, which this write reads but never clears.
                objComm.Parameters.Add(prmIDAgent).Value = drChecklist["Agent"];
                objComm.Parameters.Add(prmIDTpAgent).Value = drChecklist["AgentType"];
                objComm.Parameters.Add(prmFlagActive).Value = drChecklist["FlagActive"];
                objComm.Parameters.Add(prmDateTime).Value = drChecklist["DateTime"];
                objComm.Parameters.Add(prmIDOperation).Value = drChecklist["Operation"];
                objComm.Parameters.Add(prmFullName).Value = dtUser.Rows[0]["Full Name"];
                objComm.Parameters.Add(prmLogin).Value = dtUser.Rows[0]["Login"];
                objComm.Parameters.Add(prmPassword).Value = dtUser.Rows[0]["Password"];
                objComm.Parameters.Add(prmPrivilege).Value = dtUser.Rows[0]["Code Privilege"];
                objComm.Parameters.Add(prmGender).Value = dtUser.Rows[0]["Gender"];
                objComm.Parameters.Add(prmDateReg).Value = dtUser.Rows[0]["Register Date"];
                objComm.Parameters.Add(prmInsertDateTime).Value = dInsertDateTime;
                // Add returns prmResult, so this sets the direction of the parameter that receives
                // the procedure's result.
                objComm.Parameters.Add(prmResult).Direction = ParameterDirection.Output;
                cc.Connect(objComm, objConnection, ref bResult);
                // A value Convert.ToInt16 rejects, such as DBNull, throws here. The catch then
                // skips the clear, DTUser keeps its rows, and bResult keeps what Connect set.
                int iOutputResult = Convert.ToInt16(prmResult.Value);

                // All DTUser rows are removed after a send that did not throw.
                dtUser.Rows.Clear();
            }
            catch
            {
            }
            return bResult;
        }

        /// <summary>
        /// Calls pInsertOnlyAgent_Synchronism with DInsertDateTime as its only argument. It reads
        /// no table and clears nothing, so repeated calls send the same value until DInsertDateTime
        /// changes. On any exception it returns false, unless Connect had already set true.
        /// </summary>
        public bool SaveNew_OnlyAgent_Synchronism(bool isRemote)
        {
            bool bResult = false;
            try
            {

                String _conn = cm.IsRemoteConnection(isRemote);

                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm = new MySqlCommand("pInsertOnlyAgent_Synchronism", objConnection);
                objComm.CommandType = CommandType.StoredProcedure;
                MySqlParameter prmInsertDateTime = new MySqlParameter("dInsertDateTime", MySqlDbType.DateTime);
                // An unset DInsertDateTime is sent as DateTime.MinValue.
                objComm.Parameters.Add(prmInsertDateTime).Value = dInsertDateTime;
                cc.Connect(objComm, objConnection, ref bResult);

            }
            catch
            {
            }
            return bResult;
        }

        /// <summary>
        /// Sends only the five agent values from DRChecklist to
        /// pInsertOnlyAgent_Synchronism_Method2 and clears nothing. If DRChecklist is null, or
        /// lacks one of the five columns, the catch returns false before Connect runs.
        /// </summary>
        public bool SaveNew_OnlyAgent_Synchronism_Method2(bool isRemote)
        {
            bool bResult = false;
            try
            {
                String _conn = cm.IsRemoteConnection(isRemote);
                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm = new MySqlCommand("pInsertOnlyAgent_Synchronism_Method2", objConnection);
                objComm.CommandType = CommandType.StoredProcedure;
                MySqlParameter prmIDAgent = new MySqlParameter("iIDAgent", MySqlDbType.Int32);
                MySqlParameter prmIDTpAgent = new MySqlParameter("iIDTpAgent", MySqlDbType.Int16);
                MySqlParameter prmFlagActive = new MySqlParameter("bFlagActive", MySqlDbType.Bit);
                MySqlParameter prmDateTime = new MySqlParameter("dDateTime", MySqlDbType.DateTime);
                MySqlParameter prmIDOperation = new MySqlParameter("iIDOperation", MySqlDbType.Int16);
                // Binding is by parameter name, so these five must match the procedure's argument
                // names, as in the other Method2 writes.
                objComm.Parameters.Add(prmIDAgent).Value = drChecklist["Agent"];
                objComm.Parameters.Add(prmIDTpAgent).Value = drChecklist["AgentType"];
                objComm.Parameters.Add(prmFlagActive).Value = drChecklist["FlagActive"];
                objComm.Parameters.Add(prmDateTime).Value = drChecklist["DateTime"];
                objComm.Parameters.Add(prmIDOperation).Value = drChecklist["Operation"];
                cc.Connect(objComm, objConnection, ref bResult);

            }
            catch
            {
            }
            return bResult;
        }
        /// <summary>
        /// Runs pUpdateSynchronized for the agent id passed in, fills the Synchronized table, and
        /// returns true only when that table's first row has id_operation equal to 0.
        /// </summary>
        public bool UpdateSynchronized(bool isRemote, int iIDAgent)
        {
            bool bResult = false;

            try
            {
                // Clearing first stops the Rows[0] read below from seeing a row left by an earlier
                // call. Without it, Fill would append and row 0 would stay the old one.
                foreach (DataTable dt in ds.Tables)
                {
                    if (dt.TableName == "Synchronized")
                        ds.Tables["Synchronized"].Rows.Clear();
                }

                String _conn = cm.IsRemoteConnection(isRemote);
                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm;
                // iIDAgent here is the parameter, which hides the field of the same name, so
                // IIdAgent plays no part. For example, 42 runs CALL pUpdateSynchronized(42).
                objComm = new MySqlCommand("CALL pUpdateSynchronized(" + iIDAgent.ToString() + ")", objConnection);
                MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
                objAdapter.Fill(ds, "Synchronized");

                // This read is inside the try. If the fill failed, or returned no row, or a
                // database null in id_operation makes Convert.ToInt16 throw, the result stays
                // false. Any nonzero id_operation, for example 3, gives false.
                bResult = Convert.ToInt16(ds.Tables["Synchronized"].Rows[0]["id_operation"]) == 0;
            }
            catch
            {
            }

            return bResult;
        }
        /// <summary>
        /// Sends dtUpdate as text to pUpdateSynchronizedTotal and returns true when the "Update"
        /// value of the first returned row equals dtUpdate to the whole second.
        /// </summary>
        public bool UpdateSynchronizedTotal(bool isRemote, DateTime dtUpdate)
        {
            bool bResult = false;
            try
            {
                // As in UpdateSynchronized, clearing first stops Rows[0] from being a row from an
                // earlier call. Without it, Fill would append and the comparison could pass on old
                // data.
                foreach (DataTable dt in ds.Tables)
                {
                    if (dt.TableName == "SynchronizedTotal")
                        ds.Tables["SynchronizedTotal"].Rows.Clear();
                }
                String _conn = cm.IsRemoteConnection(isRemote);
                MySqlConnection objConnection = new MySqlConnection(_conn);
                MySqlCommand objComm;
                // HH gives 24-hour hours, so 3 PM is written as 15, and ss ends the text at whole
                // seconds. In a .NET custom format, / and : stand for the current culture's date
                // and time separators, so the text uses slashes and colons only on cultures whose
                // separators are those characters.
                objComm = new MySqlCommand("CALL pUpdateSynchronizedTotal('" + dtUpdate.ToString("yyyy/MM/dd HH:mm:ss") + "')", objConnection);
             
                MySqlDataAdapter objAdapter = new MySqlDataAdapter(objComm);
                // The procedure's reply lands in SynchronizedTotal, and its first row's "Update"
                // column is compared below. For example, a dtUpdate 0.75 seconds past a whole
                // second loses 7,500,000 ticks before the comparison.
                objAdapter.Fill(ds, "SynchronizedTotal");

                // DateTime equality compares ticks only and ignores Kind. The text sent holds whole
                // seconds, so dtUpdate is compared without its fraction of a second. This read is
                // inside the try: if the fill failed, the table is empty (or absent on a first
                // call) and the result stays false.
                bResult = Convert.ToDateTime(ds.Tables["SynchronizedTotal"].Rows[0]["Update"]) == dtUpdate.AddTicks(-(dtUpdate.Ticks % TimeSpan.TicksPerSecond));
            }
            catch
            {
            }
            return bResult;
        }
    }
    
}
