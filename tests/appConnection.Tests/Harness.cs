/*
 * Test support that runs the program's tray window on a background STA thread, reads its private
 * fields and raises its handlers by reflection, and marshals calls onto that thread with Invoke.
 * App.Start waits until the new window has a handle and its threadSecondLine field is set. Dispose
 * closes any modal dialogs, triggers the Exit handler and joins the thread. Db resets the registry
 * settings, empties both test databases and seeds agents, users and checklists through
 * parameterized MySQL commands. Parallel test runs are off for the assembly because every test
 * shares the same registry key, databases and open-forms list.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using Microsoft.Win32;

using appConnection_ralleTor;
using appConnection_ralleTor.Architecture;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace appConnection.Tests
{
    /// <summary>
    /// The program's window running on its own thread as Program.Main runs it, with its private parts
    /// reached by name. Dispose exits it through its own Exit button.
    /// </summary>
    class App : IDisposable
    {
        /// <summary>
        /// These flags find public and non-public members, both instance and static, so private
        /// fields and handlers can be reached.
        /// </summary>
        const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public FormNotifyIcon Form;
        public Thread UiThread;

        public static App Start(bool viaMain = false)
        {
            App app = new App();
            // Windows already open are recorded so that the wait below picks only the window this
            // call creates, not one left over from an earlier test.
            var earlier = Application.OpenForms.OfType<FormNotifyIcon>().ToList();
            app.UiThread = new Thread(() =>
            {
                // viaMain calls Program.Main by reflection because Program is internal, and the
                // form is then found through Application.OpenForms.
                if (viaMain)
                    typeof(FormNotifyIcon).Assembly.GetType("appConnection_ralleTor.Program").GetMethod("Main", ANY).Invoke(null, null);
                else
                    Application.Run(app.Form = new FormNotifyIcon());
            });
            // WinForms needs a single-threaded apartment, and IsBackground keeps a hung window
            // from stopping the test process from exiting.
            app.UiThread.SetApartmentState(ApartmentState.STA);
            app.UiThread.IsBackground = true;
            app.UiThread.Start();
            // Start is ready once the form exists, its handle is created so Invoke works, and
            // threadSecondLine is non-null. Until swallows the exceptions thrown while Form is
            // still null. After 20 seconds Start returns anyway, possibly with Form null.
            Until(() => (app.Form = app.Form ?? Application.OpenForms.OfType<FormNotifyIcon>().FirstOrDefault(f => !earlier.Contains(f))) != null
                && app.Form.IsHandleCreated && app.Field("threadSecondLine") != null, 20);
            return app;
        }

        public object Field(string sName)
        {
            // This reads the field from the calling thread without marshalling, so for controls it
            // is wrapped in Ui.
            return typeof(FormNotifyIcon).GetField(sName, ANY).GetValue(Form);
        }

        public T Control<T>(string sName)
        {
            return (T)Field(sName);
        }

        public T Ui<T>(Func<T> f)
        {
            // Invoke runs f on the UI thread and blocks until it returns, and the boxed result is
            // cast back to T.
            return (T)Form.Invoke(f);
        }

        public void Ui(Action a)
        {
            Form.Invoke(a);
        }

        /// <summary>Raises one of the window's event handlers on its own thread.</summary>
        public void Handler(string sName, EventArgs e = null, bool wait = true)
        {
            // The handler is looked up by name on every call. The form itself is passed as sender,
            // and EventArgs.Empty is used when e is null. With wait false the call goes through
            // BeginInvoke, so a handler that opens a modal dialog does not block the test.
            MethodInfo m = typeof(FormNotifyIcon).GetMethod(sName, ANY);
            Action a = () => m.Invoke(Form, new object[] { Form, e ?? EventArgs.Empty });
            if (wait) Form.Invoke(a); else Form.BeginInvoke(a);
        }

        /// <summary>Raises the handler that opens a dialog, and returns the new dialog of type T that fits.</summary>
        public T OpenDialog<T>(string sHandler, Func<T, bool> fits = null) where T : Form
        {
            // The dialog is the first visible form of type T that was not open before the handler
            // ran and that fits accepts. If none appears within 10 seconds, null is returned.
            var earlier = Application.OpenForms.OfType<T>().ToList();
            Handler(sHandler, wait: false);
            T f = null;
            Until(() => (f = Application.OpenForms.OfType<T>().FirstOrDefault(o => !earlier.Contains(o) && o.Visible
                && (fits == null || fits(o)))) != null, 10);
            return f;
        }

        public static T Part<T>(Form f, string sName)
        {
            // This is the same reflection read as Field, but it works on any form, such as a
            // dialog returned by OpenDialog.
            return (T)f.GetType().GetField(sName, ANY).GetValue(f);
        }

        public static bool Until(Func<bool> condition, int iSeconds)
        {
            // Polls every 100 ms until the deadline, and a condition that throws counts as false.
            // For example, 5 seconds allows about 50 checks before false is returned.
            DateTime end = DateTime.Now.AddSeconds(iSeconds);
            while (DateTime.Now < end)
            {
                try { if (condition()) return true; } catch (Exception) { }
                Thread.Sleep(100);
            }
            return false;
        }

        public void Dispose()
        {
            // Open modal dialogs are closed first, each through BeginInvoke on its own thread, so
            // no modal loop is still running when the Exit handler is queued.
            foreach (Form dialog in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList())
                dialog.BeginInvoke((Action)dialog.Close);
            if (Form != null && !Form.IsDisposed)
                Handler("btnExit_Click", wait: false);
            // Waits at most 20 seconds, and because the thread is a background one, a window that
            // never exits does not keep the test run alive.
            UiThread.Join(20000);
            // Stops the garbage collector from running the notify icon's finalizer after this test
            // has ended.
            GC.SuppressFinalize(Field("myNotifyIcon"));
        }
    }

    /// <summary>
    /// The two test databases (made by setup.sh) and the settings that point the program at them.
    /// </summary>
    static class Db
    {
        /// <summary>
        /// These are the database names used by every seed and query helper.
        /// </summary>
        public const string REMOTE = "appconnection_test_remote";
        public const string LOCAL = "appconnection_test_local";
        /// <summary>
        /// Reset writes these different stamps into each side's sync row, and AssertCopied waits
        /// for the receiving side to carry the sending side's stamp.
        /// </summary>
        public static readonly DateTime dREMOTE_DATE = new DateTime(2026, 3, 1, 8, 0, 0);
        public static readonly DateTime dLOCAL_DATE = new DateTime(2025, 1, 1, 0, 0, 0);

        static readonly ClassModule cm = new ClassModule();

        /// <summary>
        /// Builds a connection string in the same shape as the program's defaults. iPort lets a
        /// test point at a port with no server, which makes a connection fail.
        /// </summary>
        public static string Cs(string sHost, string sDb, int iPort = 3306)
        {
            return "server=" + sHost + ";port=" + iPort + ";database=" + sDb + ";uid=appconnection;pwd=appconnection;SslMode=Disabled;";
        }

        /// <summary>Settings at their defaults, then the program pointed at the empty test databases.</summary>
        public static void Reset()
        {
            // With false, DeleteSubKeyTree does not throw when the key is absent. existRegistry
            // then writes every default again before Host and HostLocal are pointed at the test
            // databases.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\appConnection_ralleTor", false);
            cm.existRegistry();
            cm.saveRegistry("Host", Cs("db1.example", REMOTE));
            cm.saveRegistry("HostLocal", Cs("localhost", LOCAL));
            // Both databases are emptied and their sync rows restamped in one multi-statement
            // command. tb_synchronism rows are updated, not deleted.
            foreach (string db in new[] { REMOTE, LOCAL })
                Exec(db, "DELETE FROM tb_agent; DELETE FROM tb_users; DELETE FROM tb_checklist_ep3; DELETE FROM tb_checklist_ep4;" +
                    " UPDATE tb_synchronism SET update_date_time = @d", "@d", db == REMOTE ? dREMOTE_DATE : dLOCAL_DATE);
        }

        public static int Exec(string sDb, string sSql, params object[] nameValues)
        {
            // Each call opens and disposes its own connection, always through localhost.
            using (MySqlConnection conn = new MySqlConnection(Cs("localhost", sDb)))
            using (MySqlCommand cmd = Command(conn, sSql, nameValues))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sDb, string sSql, params object[] nameValues)
        {
            using (MySqlConnection conn = new MySqlConnection(Cs("localhost", sDb)))
            using (MySqlCommand cmd = Command(conn, sSql, nameValues))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        static MySqlCommand Command(MySqlConnection conn, string sSql, object[] nameValues)
        {
            MySqlCommand cmd = new MySqlCommand(sSql, conn);
            // Arguments are read in pairs of name and value: ("@id", 5, "@t", 7) adds @id = 5 and
            // @t = 7. An odd count throws IndexOutOfRangeException on the last name.
            for (int i = 0; i < nameValues.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
            return cmd;
        }

        /// <summary>An agent still to be synchronized (operation 1).</summary>
        public static void Agent(string sDb, int iID, int iType)
        {
            // id_operation 1 marks the row pending, and Pending counts every row whose operation
            // is not 0.
            Exec(sDb, "INSERT INTO tb_agent (id_agent, id_tp_agent, flag_active, date_time, id_operation) VALUES (@id, @t, 1, @d, 1)",
                "@id", iID, "@t", iType, "@d", new DateTime(2026, 2, 1, 10, 0, 0));
        }

        public static void User(string sDb, int iID, string sLogin, string sPassword, bool isActive = true)
        {
            // Each user also needs its own agent row of type 3, and the password is stored as
            // ClassModule.SHA1 of the plain text.
            Agent(sDb, iID, 3);
            Exec(sDb, "INSERT INTO tb_users (id_agent, full_name, login, password, privilege_fe, privilege_db, gender, register_date, active)" +
                " VALUES (@id, @n, @l, @p, 2, 1, 'F', @d, @a)",
                "@id", iID, "@n", "Ana " + sLogin, "@l", sLogin, "@p", cm.SHA1(sPassword), "@d", new DateTime(2026, 1, 5), "@a", isActive);
        }

        /// <summary>A production agent with its checklist: tb_checklist_ep3 or tb_checklist_ep4.</summary>
        public static void Checklist(string sDb, string sTable, int iID, int iUser, int iSerial, int iEquipment)
        {
            // Each checklist sits on its own agent row of type 7, with the same id as the
            // checklist.
            Agent(sDb, iID, 7);
            Exec(sDb, "INSERT INTO " + sTable + " (id_agent, id_user, NumeroSerie, OrderPR, TipoEquipamento, DataCalibracao, pr_button1," +
                " pr_sensor3_value200, CodigoProduto) VALUES (@id, @u, @s, 1, @e, @d, 1, 1234, 'PX-1')",
                "@id", iID, "@u", iUser, "@s", iSerial, "@e", iEquipment, "@d", new DateTime(2026, 2, 1));
        }

        public static long Count(string sDb, string sSql, params object[] nameValues)
        {
            return Convert.ToInt64(Scalar(sDb, sSql, nameValues));
        }
    }
}
