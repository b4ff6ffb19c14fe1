/*
 * Runs the stored procedure pGetTests and loads its result into a DataSet table named Tests. The
 * DataSet is held in a field, so each call refills and returns the same object.
 */
using System.Data;
using MySql.Data.MySqlClient;

namespace appConnection_ralleTor.Architecture
{
	class ClassTests
    {
		//
		// Global vars
		//
		private DataSet ds = new DataSet();
		private ClassModule cm = new ClassModule();
		private ClassConnection cc = new ClassConnection();

		//
		// Functions
		//
		public DataSet ViewData()
		{
			//
			// Clear all rows DataSet
			//
			foreach (DataTable dataTable in ds.Tables)
			{
				// The rows are cleared rather than the table dropped. Fill without a key appends,
				// so a repeat call would otherwise stack duplicate rows onto the old ones.
				if (dataTable.TableName == "Tests")
				{
					ds.Tables["Tests"].Rows.Clear();
				}
			}

			//
			// Bind Data
			//
			MySqlConnection connMySql = new MySqlConnection(cm.readRegistry("Host"));
			MySqlCommand mySqlCommand = new MySqlCommand("CALL pGetTests()", connMySql);
			MySqlDataAdapter mySqlData = new MySqlDataAdapter(mySqlCommand);
			mySqlData.Fill(this.ds, "Tests");

			//
			// Output
			//
			return ds;
		}
	}
}
