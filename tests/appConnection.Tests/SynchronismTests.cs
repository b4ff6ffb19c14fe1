/*
 * Drives the program's synchronization between the remote and local test databases and checks the
 * outcome in the databases themselves. The constructor runs Db.Reset, each test seeds rows marked
 * pending, starts the window with App.Start, and polls with App.Until until the receiving side
 * carries the sending side's sync stamp. The cases cover the connection monitor, copying in each
 * direction, a checklist whose user is unknown, the return values of ClassProduction's marks, and
 * a round skipped because of the isConnected setting.
 */
using System;
using System.Reflection;
using System.Threading;

using Xunit;

using appConnection_ralleTor;
using appConnection_ralleTor.Architecture;

namespace appConnection.Tests
{
    public class SynchronismTests
    {
        readonly ClassModule cm = new ClassModule();

        /// <summary>
        /// xUnit creates a new instance for every test, so every test starts with empty databases
        /// and fresh settings.
        /// </summary>
        public SynchronismTests()
        {
            Db.Reset();
        }

        /// <summary>A user, an EP3 checklist, an EP4 checklist and an agent with no production record, all pending.</summary>
        static void SeedFour(string sDb)
        {
            // Creates four pending agents: user 101, checklists 102 and 103 that both name 101 as
            // their user, and agent 104 with no checklist. AssertCopied expects all four to
            // arrive.
            Db.User(sDb, 101, "ana", "senha");
            Db.Checklist(sDb, "tb_checklist_ep3", 102, 101, 5001, 22);
            Db.Checklist(sDb, "tb_checklist_ep4", 103, 101, 5002, 33);
            Db.Agent(sDb, 104, 7);
        }

        static DateTime SyncDate(string sDb)
        {
            // Reads the single sync row with id 1, which Reset restamps.
            return Convert.ToDateTime(Db.Scalar(sDb, "SELECT update_date_time FROM tb_synchronism WHERE id = 1"));
        }

        static long Pending(string sDb)
        {
            return Db.Count(sDb, "SELECT COUNT(*) FROM tb_agent WHERE id_operation <> 0");
        }

        /// <summary>Waits for the program's rounds to bring sTo up to date with sFrom, then checks what arrived.</summary>
        static void AssertCopied(string sFrom, string sTo, DateTime dFromDate)
        {
            // The stamp is checked first, with 40 seconds allowed. The checks that follow assume
            // the copy is complete once the stamp has arrived.
            Assert.True(App.Until(() => SyncDate(sTo) == dFromDate, 40), "the receiving side was never stamped");
            // The sending side must have no pending agents left, and the receiving side must hold
            // all four with operation 0.
            Assert.Equal(0, Pending(sFrom));
            Assert.Equal(4, Db.Count(sTo, "SELECT COUNT(*) FROM tb_agent WHERE id_agent IN (101, 102, 103, 104) AND id_operation = 0"));
            // The hash is compared as stored, so the copy must carry it over without hashing it
            // again.
            Assert.Equal(new ClassModule().SHA1("senha"), Db.Scalar(sTo, "SELECT password FROM tb_users WHERE id_agent = 101 AND login = 'ana'"));
            Assert.Equal(1, Db.Count(sTo, "SELECT COUNT(*) FROM tb_checklist_ep3 WHERE id_agent = 102 AND id_user = 101" +
                " AND NumeroSerie = 5001 AND TipoEquipamento = 22 AND pr_button1 = 1 AND CodigoProduto = 'PX-1'"));
            Assert.Equal(1, Db.Count(sTo, "SELECT COUNT(*) FROM tb_checklist_ep4 WHERE id_agent = 103 AND id_user = 101" +
                " AND NumeroSerie = 5002 AND TipoEquipamento = 33 AND pr_sensor3_value200 = 1234"));
        }

        [Fact]
        public void Monitor_marks_the_remote_connected_and_then_disconnected()
        {
            using (App app = App.Start())
            {
                Assert.True(App.Until(() => cm.readRegistry("isConnected") == "1", 15));
                Assert.True((bool)app.Field("isConnected"));

                cm.saveRegistry("Host", Db.Cs("localhost", Db.REMOTE, 1));

                Assert.True(App.Until(() => cm.readRegistry("isConnected") == "0", 15));
                Assert.False((bool)app.Field("isConnected"));
            }
        }

        [Fact]
        public void Remote_with_more_records_is_copied_to_local_and_then_left_alone()
        {
            SeedFour(Db.REMOTE);

            using (App app = App.Start())
            {
                AssertCopied(Db.REMOTE, Db.LOCAL, Db.dREMOTE_DATE);

                // Equal counts: a new pending remote agent waits, though it is listed.
                Db.Agent(Db.REMOTE, 105, 7);
                // A fifth local agent, already settled with operation 0, brings both sides to five
                // agents each.
                Db.Exec(Db.LOCAL, "INSERT INTO tb_agent VALUES (900, 7, 1, NOW(), 0)");
                // The test waits a fixed time instead of polling, because what it checks is that
                // nothing changes.
                Thread.Sleep(7000);
                Assert.Equal(1, Pending(Db.REMOTE));
                Assert.Equal(0, Db.Count(Db.LOCAL, "SELECT COUNT(*) FROM tb_agent WHERE id_agent = 105"));
            }
        }

        [Fact]
        public void Local_with_more_records_is_copied_to_remote()
        {
            SeedFour(Db.LOCAL);

            using (App app = App.Start())
            {
                // The older local stamp is the one expected on the remote side, so the direction
                // of the copy follows the record counts, not the newer stamp.
                AssertCopied(Db.LOCAL, Db.REMOTE, Db.dLOCAL_DATE);
            }
        }

        [Fact]
        public void Checklist_of_an_unknown_user_stops_the_round_and_is_not_copied()
        {
            // Agent 201 has no checklist and is copied. Checklist 202 names user 999, which exists
            // on neither side.
            Db.Agent(Db.REMOTE, 201, 7);
            Db.Checklist(Db.REMOTE, "tb_checklist_ep3", 202, 999, 6001, 13);

            using (App app = App.Start())
            {
                // Agent 201 arriving shows that a round has run, and the extra second lets that
                // round reach the checklist before the checks.
                Assert.True(App.Until(() => Db.Count(Db.LOCAL, "SELECT COUNT(*) FROM tb_agent WHERE id_agent = 201") == 1, 40));
                Thread.Sleep(1000);

                Assert.Equal(0, Db.Count(Db.LOCAL, "SELECT COUNT(*) FROM tb_agent WHERE id_agent = 202"));
                Assert.Equal(0, Db.Count(Db.LOCAL, "SELECT COUNT(*) FROM tb_checklist_ep3"));
                // Only 202 stays pending, and the local stamp keeps its reset value, so a stopped
                // round leaves the receiving side unstamped.
                Assert.Equal(1, Pending(Db.REMOTE));
                Assert.Equal(Db.dLOCAL_DATE, SyncDate(Db.LOCAL));
            }
        }

        [Fact]
        public void Marks_answer_false_when_the_database_fails_and_the_stamp_is_kept_to_the_second()
        {
            ClassProduction cp = new ClassProduction();
            // The stamp is expected back without its 250 milliseconds, because the stored value
            // keeps whole seconds only.
            DateTime dNow = new DateTime(2026, 4, 2, 9, 30, 15, 250);

            Assert.True(cp.UpdateSynchronizedTotal(false, dNow));
            Assert.Equal(dNow.AddMilliseconds(-250), SyncDate(Db.LOCAL));

            // Port 1 gives a local connection string that cannot connect, so both marks must
            // return false instead of throwing.
            cm.saveRegistry("HostLocal", Db.Cs("localhost", Db.LOCAL, 1));
            Assert.False(cp.UpdateSynchronizedTotal(false, dNow));
            Assert.False(cp.UpdateSynchronized(false, 101));
        }

        [Fact]
        public void Round_is_skipped_while_the_monitor_says_disconnected()
        {
            Db.Agent(Db.REMOTE, 301, 7);
            FormNotifyIcon form = new FormNotifyIcon();
            Type t = typeof(FormNotifyIcon);
            BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic;
            // myTimer_Tick is invoked directly on the test thread, so each tick has finished
            // before the asserts after it run.
            Action tick = () => t.GetMethod("myTimer_Tick", bf).Invoke(form, new object[] { form, EventArgs.Empty });
            try
            {
                // Loaded but not shown, so no worker: the test plays the monitor's part.
                t.GetMethod("FormNotifyIcon_Load", bf).Invoke(form, new object[] { form, EventArgs.Empty });
                // The form's own isConnected field stays true the whole time. Only the registry
                // value changes between the two ticks, so that setting alone decides whether the
                // round runs.
                t.GetField("isConnected", bf).SetValue(form, true);

                cm.saveRegistry("isConnected", "0");
                // Setting dtNextScan to DateTime.MinValue before each tick makes the next scan
                // already due.
                t.GetField("dtNextScan", bf).SetValue(form, DateTime.MinValue);
                tick();
                Assert.Equal(1, Pending(Db.REMOTE));
                Assert.Equal(0, Db.Count(Db.LOCAL, "SELECT COUNT(*) FROM tb_agent"));

                cm.saveRegistry("isConnected", "1");
                t.GetField("dtNextScan", bf).SetValue(form, DateTime.MinValue);
                tick();
                Assert.Equal(0, Pending(Db.REMOTE));
                Assert.Equal(1, Db.Count(Db.LOCAL, "SELECT COUNT(*) FROM tb_agent WHERE id_agent = 301"));
            }
            finally
            {
                // The form is disposed in finally so that a failed assert does not leave it alive.
                form.Dispose();
            }
        }
    }
}
