/*
 * Checks start-up and settings: a run through Program.Main with no saved key, a saved upload path
 * with no folder part, the error log written and read back, saved values surviving existRegistry
 * and choosing a connection, and ClassModule.SHA1 agreeing with the database's SHA1. Each test
 * resets the registry key or the databases itself because the tests share them.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;
using Xunit;

using appConnection_ralleTor.Architecture;

namespace appConnection.Tests
{
    public class StartTests
    {
        readonly ClassModule cm = new ClassModule();

        [Fact]
        public void Start_hides_to_the_tray_with_status_text_paths_scan_list_and_default_settings()
        {
            // Deleting the key first means every setting checked below comes from the defaults
            // written at start.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\appConnection_ralleTor", false);

            using (App app = App.Start(viaMain: true))
            {
                Assert.False(app.Ui(() => app.Form.Visible));
                // Only the prefix is compared, since the text after the bracket is not fixed.
                Assert.StartsWith("Exemplo Industrial. Versão: Software Não publicado [ ",
                    app.Ui(() => app.Control<ToolStripStatusLabel>("tsslblCompanyVersion").Text));
                // The default PathUpload is split at its last backslash into the folder box and
                // the file name box.
                Assert.Equal(@"C:\Electron\Upload", app.Ui(() => app.Control<TextBox>("txtPath").Text));
                Assert.Equal("Checklist.csv", app.Ui(() => app.Control<TextBox>("txtTargetFile").Text));
                Assert.Equal(7, app.Ui(() => app.Control<ComboBox>("cmbScanTime").Items.Count));
                Assert.True(app.Ui(() => app.Control<Timer>("myTimer").Enabled));
                Assert.False(app.Ui(() => app.Control<Button>("btnPath").Enabled));
                Assert.NotEqual("", app.Ui(() => app.Control<NotifyIcon>("myNotifyIcon").BalloonTipText));

                Assert.StartsWith("server=db1.example;", cm.readRegistry("Host"));
                Assert.StartsWith("server=localhost;", cm.readRegistry("HostLocal"));
                // isConnected is polled because it is written some time after start, and any
                // non-empty value passes here.
                Assert.True(App.Until(() => cm.readRegistry("isConnected") != "", 5));
            }
        }

        [Fact]
        public void Start_takes_a_saved_path_without_a_backslash_whole_as_the_file_name()
        {
            Db.Reset();
            // With no backslash in the value, the folder box stays empty and the whole value
            // becomes the file name.
            cm.saveRegistry("PathUpload", "dados.csv");

            using (App app = App.Start())
            {
                Assert.Equal("", app.Ui(() => app.Control<TextBox>("txtPath").Text));
                Assert.Equal("dados.csv", app.Ui(() => app.Control<TextBox>("txtTargetFile").Text));
            }
        }

        [Fact]
        public void Error_log_that_ErrorLogging_writes_is_the_one_ReadError_shows()
        {
            string sCurrent = Directory.GetCurrentDirectory();
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                // The log's Windows path is one file name in the current folder here.
                Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
                // The log is written before Console is redirected, so only ReadError's output is
                // captured.
                ClassConnection.ErrorLogging(new Exception("falha de teste"));
                Console.SetOut(output);

                ClassConnection.ReadError();
            }
            finally
            {
                // Console and the current folder are restored even if logging throws, so later
                // tests run in the original folder.
                Console.SetOut(console);
                Directory.SetCurrentDirectory(sCurrent);
            }

            Assert.Contains("Error Message: falha de teste", output.ToString());
        }

        [Fact]
        public void Settings_keep_saved_values_and_choose_the_remote_or_local_connection()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\appConnection_ralleTor", false);
            // A value saved before existRegistry must survive it, because existRegistry fills only
            // names that are missing.
            cm.saveRegistry("PathUpload", @"D:\Linha\Envio\dados.txt");

            cm.existRegistry();

            Assert.Equal(@"D:\Linha\Envio\dados.txt", cm.readRegistry("PathUpload"));
            Assert.Equal(cm.readRegistry("Host"), cm.IsRemoteConnection(true));
            Assert.Equal(cm.readRegistry("HostLocal"), cm.IsRemoteConnection(false));
            // The default Host and HostLocal strings differ, so the two choices cannot return the
            // same text here.
            Assert.NotEqual(cm.IsRemoteConnection(true), cm.IsRemoteConnection(false));
        }

        [Fact]
        public void Password_hash_is_the_one_MariaDB_stores()
        {
            string sPassword = "Senha-Ção 1";

            // The non-ASCII text checks that both sides hash the same UTF-8 bytes, and MariaDB's
            // lower-case hex matches SHA1's x2 formatting.
            Assert.Equal(Db.Scalar(Db.LOCAL, "SELECT SHA1(@p)", "@p", sPassword), cm.SHA1(sPassword));
        }
    }
}
