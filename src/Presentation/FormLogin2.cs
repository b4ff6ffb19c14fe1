/*
 * Runs the login dialog by passing the typed login and password to ClassLogin.ViewData and letting
 * the returned "Login" table decide the outcome. The columns of a found row are copied into the
 * public properties before the dialog closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

using appConnection_ralleTor.Architecture;

namespace appConnection_ralleTor.Presentation
{
    /// <summary>
    /// Login box: OK checks the login and password on the remote database through ClassLogin and,
    /// on a match, hands the user on and closes with OK; otherwise it shows a message, a refusal or
    /// a failure to reach the database, and stays open.
    /// </summary>
    public partial class FormLogin2 : Form
    {
        ClassLogin cl = new ClassLogin();

        /// <summary>
        /// These back the public properties below and keep their zero, empty and false values
        /// unless a login succeeds.
        /// </summary>
        int iIDAgent = 0;
        string sLogin = "";
        string sFullName = "";
        int iPrivilegeDB = 0;
        int iPrivilegeFE = 0;
        bool isLogged = false;

        public int IIDAgent { get { return iIDAgent; } set { iIDAgent = value; } }
        public string SLogin { get { return sLogin; } set { sLogin = value; } }
        public string SFullName { get { return sFullName; } set { sFullName = value; } }
        public int IPrivilegeDB { get { return iPrivilegeDB; } set { iPrivilegeDB = value; } }
        public int IPrivilegeFE { get { return iPrivilegeFE; } set { iPrivilegeFE = value; } }
        public bool IsLogged { get { return isLogged; } set { isLogged = value; } }

        public FormLogin2()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the blocking query and is reset before any branch, so every
            // message path leaves the default cursor.
            Cursor.Current = Cursors.WaitCursor;
            DataTable dt = cl.ViewData(txtLogin.Text, txtPassword.Text).Tables["Login"];
            Cursor.Current = Cursors.Default;

            // The Tables indexer gives null when no "Login" table came back, and the code takes
            // that as a failure to reach the database.
            if (dt == null)
            {
                lblMessage.Text = "Falha na comunicação com o banco de dados.";
                return;
            }

            // An empty table means no match: only the password box is cleared and focused, so the
            // user retypes it while the login stays.
            if (dt.Rows.Count == 0)
            {
                lblMessage.Text = "Login ou senha inválidos.";
                txtPassword.Clear();
                txtPassword.Focus();
                return;
            }

            // Only the first row is read, the column names must match exactly (spaces included),
            // and Convert.ToInt32 throws on a DBNull value.
            IIDAgent = Convert.ToInt32(dt.Rows[0]["IDAgent"]);
            SLogin = dt.Rows[0]["Login"].ToString();
            SFullName = dt.Rows[0]["Full Name"].ToString();
            IPrivilegeDB = Convert.ToInt32(dt.Rows[0]["Code Privilege DB"]);
            IPrivilegeFE = Convert.ToInt32(dt.Rows[0]["Code Privilege Front-End"]);
            IsLogged = true;

            // IsLogged is already true here, so a caller that sees OK also sees the user's data
            // filled in.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
