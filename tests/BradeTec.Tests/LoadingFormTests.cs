/*
 * Opens LoadingForm modally and lets it run the Loader over the DataBaseTest database, which
 * Db.Reset leaves without a films table. Dialogs closes any loading dialog still open after thirty
 * seconds and marks it, so LoadingTimedOut being false means the form closed itself.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BradeTec.Tests
{
    public class LoadingFormTests : IDisposable
    {
        private readonly Dialogs dialogs = new Dialogs();

        public LoadingFormTests()
        {
            Db.Reset();
        }

        public void Dispose()
        {
            dialogs.Dispose();
        }

        [Fact]
        public void LoadingForm_FollowsLoaderToHundredAndClosesItself()
        {
            // Three rows, at about a second each in getInfo, finish well within that limit.
            Db.Exec(Db.Loader, "create table films(film_id bigint)");
            Db.Exec(Db.Loader, "insert into films values ($1), ($2), ($3)", 1L, 2L, 3L);

            // The constructor does not use the connection, so null is enough.
            using var form = new LoadingForm(null);
            form.ShowDialog();

            Assert.False(dialogs.LoadingTimedOut);
            Assert.Equal(100, Ui.All(form).OfType<ProgressBar>().Single().Value);
        }

        [Fact]
        public void Loader_CreatesMissingFilmsTableAndCompletes_AndAgainOverTheSameTable()
        {
            for (int run = 0; run < 2; run++)
            {
                using var form = new LoadingForm(null);
                form.ShowDialog();
                Assert.False(dialogs.LoadingTimedOut);
            }

            Assert.Single(Db.Rows(Db.Loader, "select 1 from information_schema.tables where table_name = $1", "films"));
        }

        [Fact]
        public void LoadingForm_WhenLoaderFails_ShowsTheErrorAndClosesItself()
        {
            // Without its database the Loader fails, and the form shows the error and closes.
            Db.Exec("postgres", $"drop database \"{Db.Loader}\" with (force)");

            using var form = new LoadingForm(null);
            form.ShowDialog();

            Assert.False(dialogs.LoadingTimedOut);
            Assert.Contains(Db.Loader, Assert.Single(dialogs.Messages));
        }
    }
}
