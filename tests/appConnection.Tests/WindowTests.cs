/*
 * Drives the main window and its dialogs end to end through the App helper: most tests start the
 * program, call event handlers by name, read controls and fields on the UI thread through app.Ui,
 * then dispose the app. The constructor runs before every test, so each test begins with a reset
 * database holding one remote user, 101 "ana" with "senha". ClassModule writes settings such as
 * Host and PathUpload before App.Start so the launched program reads them. LogIn, Unlocked and
 * Locked are the shared steps that log in and check which controls are enabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Xunit;

using appConnection_ralleTor.Architecture;
using appConnection_ralleTor.Presentation;

namespace appConnection.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Reads and writes the registry settings the program loads at start, so a value must be
        /// saved before App.Start to take effect.
        /// </summary>
        readonly ClassModule cm = new ClassModule();

        public WindowTests()
        {
            Db.Reset();
            Db.User(Db.REMOTE, 101, "ana", "senha");
        }

        /// <summary>Files > Login, then the login box filled and confirmed as a user does.</summary>
        static void LogIn(App app, string sLogin, string sPassword)
        {
            FormLogin2 login = app.OpenDialog<FormLogin2>("miLogin_Click");
            // The dialog's controls belong to the UI thread, so the fields are filled and OK is
            // clicked through Invoke rather than from the test thread.
            login.Invoke((Action)(() =>
            {
                App.Part<TextBox>(login, "txtLogin").Text = sLogin;
                App.Part<TextBox>(login, "txtPassword").Text = sPassword;
                App.Part<Button>(login, "btnOK").PerformClick();
            }));
            // Login finishes asynchronously, so IsLogged is polled on the UI thread until it turns
            // true or App.Until gives up after its limit of 10.
            Assert.True(App.Until(() => app.Ui(() => app.Form.IsLogged), 10));
        }

        static bool Unlocked(App app)
        {
            // Requires all five controls to be in the logged-in state at once; a mixed state makes
            // both this and Locked false.
            return app.Ui(() => app.Control<Button>("btnPath").Enabled && app.Control<TextBox>("txtPath").Enabled
                && app.Control<TextBox>("txtTargetFile").Enabled && app.Control<ToolStripMenuItem>("miLogout").Enabled
                && !app.Control<ToolStripMenuItem>("miLogin").Enabled);
        }

        static bool Locked(App app)
        {
            return app.Ui(() => !app.Control<Button>("btnPath").Enabled && !app.Control<TextBox>("txtPath").Enabled
                && !app.Control<TextBox>("txtTargetFile").Enabled && !app.Control<ToolStripMenuItem>("miLogout").Enabled
                && app.Control<ToolStripMenuItem>("miLogin").Enabled);
        }

        [Fact]
        public void Scan_period_choice_sets_the_next_round_deadline()
        {
            using (App app = App.Start())
            {
                DateTime dBefore = DateTime.Now;
                // Selecting the item should set the next scan deadline relative to the current
                // time.
                app.Ui(() => app.Control<ComboBox>("cmbScanTime").SelectedIndex = 3); // "30 segundos"

                // The deadline must be set during the selection, so it lies between the time
                // before it plus 30 seconds and the time after it plus 30 seconds.
                Assert.InRange((DateTime)app.Field("dtNextScan"), dBefore.AddSeconds(30), DateTime.Now.AddSeconds(30));
            }
        }

        [Fact]
        public void Login_with_good_credentials_unlocks_the_path_controls()
        {
            using (App app = App.Start())
            {
                LogIn(app, "ana", "senha");

                Assert.True(Unlocked(app));
                Assert.Equal("ana", app.Form.SLogin);
                Assert.Equal(101, app.Form.IIDUser);
            }
        }

        [Fact]
        public void Login_on_a_host_other_than_db1_unlocks_nothing()
        {
            // Saved before start so the program connects through this host for the whole run.
            cm.saveRegistry("Host", Db.Cs("localhost", Db.REMOTE));

            using (App app = App.Start())
            {
                LogIn(app, "ana", "senha");

                Assert.True(Locked(app));
            }
        }

        [Fact]
        public void Login_box_refuses_a_wrong_password_and_an_empty_login_and_stays_open_and_tells_a_database_failure_apart()
        {
            Db.User(Db.REMOTE, 102, "bia", "outra", isActive: false);
            // Created and shown on the test thread without ShowDialog, so the controls can be set
            // directly and Visible stays checkable after each click.
            using (FormLogin2 login = new FormLogin2())
            {
                login.Show();
                // Three refusals in turn: wrong password, empty login, and the inactive user "bia"
                // added above.
                foreach (string[] attempt in new[] { new[] { "ana", "errada" }, new[] { "", "senha" }, new[] { "bia", "outra" } })
                {
                    // Cleared first so a message left by the previous attempt cannot satisfy the
                    // check below.
                    App.Part<Label>(login, "lblMessage").Text = "";
                    App.Part<TextBox>(login, "txtLogin").Text = attempt[0];
                    App.Part<TextBox>(login, "txtPassword").Text = attempt[1];
                    App.Part<Button>(login, "btnOK").PerformClick();

                    Assert.NotEqual("", App.Part<Label>(login, "lblMessage").Text);
                    Assert.True(login.Visible);
                    Assert.False(login.IsLogged);
                    Assert.NotEqual(DialogResult.OK, login.DialogResult);
                }

                // Switching the host makes the next login fail on the connection, and the message
                // must then start with the communication-failure text rather than a refusal.
                cm.saveRegistry("Host", Db.Cs("db1.example", Db.REMOTE, 1));
                App.Part<TextBox>(login, "txtLogin").Text = "ana";
                App.Part<TextBox>(login, "txtPassword").Text = "senha";
                App.Part<Button>(login, "btnOK").PerformClick();

                Assert.StartsWith("Falha na comunicação", App.Part<Label>(login, "lblMessage").Text);
                Assert.True(login.Visible);
                Assert.False(login.IsLogged);
            }
        }

        [Fact]
        public void Logout_locks_the_path_controls_again()
        {
            using (App app = App.Start())
            {
                LogIn(app, "ana", "senha");
                Assert.True(Unlocked(app));

                app.Handler("miLogout_Click");

                Assert.True(Locked(app));
            }
        }

        [Fact]
        public void Folder_button_saves_the_chosen_folder_with_the_file_name_and_the_next_start_shows_both()
        {
            string sRoot = Path.Combine(Path.GetTempPath(), "appconnection-upload");
            Directory.CreateDirectory(Path.Combine(sRoot, "Envio"));
            // The stored value is the folder and the file name joined with a backslash; the first
            // start must split it and show only sRoot in txtPath.
            cm.saveRegistry("PathUpload", sRoot + "\\dados.csv");

            using (App app = App.Start())
            {
                Assert.Equal(sRoot, app.Ui(() => app.Control<TextBox>("txtPath").Text));

                // The folder dialog is recognised as the form that contains a TreeView.
                Form dialog = app.OpenDialog<Form>("btnPath_Click", f => f.Controls.OfType<TreeView>().Any());
                dialog.Invoke((Action)(() =>
                {
                    // Mono's folder tree: Desktop > My Computer > the root folder, then one node a folder.
                    TreeView tree = dialog.Controls.OfType<TreeView>().First();
                    TreeNode node = tree.Nodes[0];
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "MyComputer://");
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "/");
                    // Walks the path one folder at a time; for example, if sRoot is
                    // /tmp/appconnection-upload, the parts are tmp, appconnection-upload and
                    // Envio, each expanded before its child is looked up by text.
                    foreach (string sPart in Path.Combine(sRoot, "Envio").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        node.Expand();
                        node = node.Nodes.Cast<TreeNode>().First(n => n.Text == sPart);
                    }
                    tree.SelectedNode = node;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }));

                // Choosing a folder must replace only the folder part and keep "dados.csv" after
                // the backslash.
                Assert.True(App.Until(() => cm.readRegistry("PathUpload") == Path.Combine(sRoot, "Envio") + "\\dados.csv", 10));
            }

            // A second start reads the saved setting back and splits it into folder and file name.
            using (App app = App.Start())
            {
                Assert.Equal(Path.Combine(sRoot, "Envio"), app.Ui(() => app.Control<TextBox>("txtPath").Text));
                Assert.Equal("dados.csv", app.Ui(() => app.Control<TextBox>("txtTargetFile").Text));
            }
        }

        [Fact]
        public void About_box_opens_and_closes()
        {
            using (App app = App.Start())
            {
                FormAboutBox about = app.OpenDialog<FormAboutBox>("miAbout_Click");

                Assert.Equal("appConnection", App.Part<Label>(about, "lblProduct").Text);
                Assert.Equal("Exemplo Industrial", App.Part<Label>(about, "lblCompany").Text);
                Assert.StartsWith("Versão 1.0.0", App.Part<Label>(about, "lblVersion").Text);

                about.Invoke((Action)(() => App.Part<Button>(about, "btnOK").PerformClick()));
                // Closing is asynchronous, so the test waits until the box is neither visible nor
                // modal.
                Assert.True(App.Until(() => !about.Visible && !about.Modal, 5));
            }
        }

        [Fact]
        public void Tray_icon_double_click_restores_the_window_and_minimize_hides_it()
        {
            using (App app = App.Start())
            {
                // A left double click on the tray icon, passed as a click count of 2.
                app.Handler("myNotifyIcon_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.True(app.Ui(() => app.Form.Visible && app.Form.WindowState == FormWindowState.Normal));
                Assert.False(app.Ui(() => app.Control<NotifyIcon>("myNotifyIcon").Visible));

                app.Handler("btnMinimize_Click");
                Assert.False(app.Ui(() => app.Form.Visible));
                Assert.True(app.Ui(() => app.Control<NotifyIcon>("myNotifyIcon").Visible));
            }
        }

        [Fact]
        public void Exit_stops_the_worker_and_the_timer_and_ends_the_program()
        {
            using (App app = App.Start())
            {
                // Captured before exit, because the form is disposed afterwards and only these
                // references can still be checked.
                Thread worker = (Thread)app.Field("threadSecondLine");
                System.Windows.Forms.Timer timer = app.Control<System.Windows.Forms.Timer>("myTimer");

                // Not waited on, because exiting ends the UI thread that would otherwise have to
                // report back.
                app.Handler("btnExit_Click", wait: false);

                // Waits up to 20000 ms for the UI thread to end before checking that the worker,
                // the timer and the form were shut down.
                Assert.True(app.UiThread.Join(20000));
                Assert.False(worker.IsAlive);
                Assert.False(timer.Enabled);
                Assert.True(app.Form.IsDisposed);
            }
        }
    }
}
