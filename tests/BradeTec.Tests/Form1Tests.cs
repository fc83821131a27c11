/*
 * Drives the main window through the Ui helpers the way a user would, against a freshly reset
 * bradetec_test and a fresh temporary folder for each test. Dialogs, created with the class,
 * answers message boxes and the folder dialog in the background, and each message text it reads
 * lands in dialogs.Messages for the tests to check. Migration results are read back from the view
 * viewformigration, from the written migrate.conf and, in one test, from the index served on
 * localhost:9200.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace BradeTec.Tests
{
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder under the
        /// temp path and its own freshly reset databases.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "bradetec-" + Guid.NewGuid().ToString("N"));
        private readonly Dialogs dialogs = new Dialogs();

        public Form1Tests()
        {
            Directory.CreateDirectory(folder);
            Db.Reset();
        }

        public void Dispose()
        {
            // The answering timer is stopped first; the folder is then deleted along with anything
            // a migration wrote into it.
            dialogs.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Start_ShowsWelcomeThenWindowWithButtonTexts()
        {
            using var form = Ui.Start();

            // Assert.Single means starting the window opens exactly one message box, the welcome
            // text.
            Assert.StartsWith("Vítejte v aplikaci pro migraci dat.", Assert.Single(dialogs.Messages));
            Assert.Equal("Aplikace - migrace dat", form.Text);
            Assert.True(form.Visible);
            foreach (var button in Ui.All(form).OfType<Button>())
            {
                Assert.NotEqual("", button.Text);
                // Mono draws no text on a button scaled below its designed 29 px.
                Assert.Equal(29, button.Height);
            }
        }

        [Fact]
        public void ChooseFolder_OkEnablesConnect_CancelLeavesItDisabled()
        {
            using var form = Ui.Start();

            // Folder is still null here, so Dialogs cancels the folder dialog and connecting must
            // stay disabled.
            Ui.Click(form, "button2");
            Assert.False(Ui.Find<Button>(form, "PripojitButton").Enabled);

            dialogs.Folder = folder;
            Ui.Click(form, "button2");
            Assert.True(Ui.Find<Button>(form, "PripojitButton").Enabled);
        }

        [Fact]
        public void Load_FillsSampleConnectionValues()
        {
            using var form = Ui.Start();

            // button1 is expected only to fill in the sample connection values, not to connect.
            Ui.Click(form, "button1");

            Assert.Equal("localhost", Ui.Find<TextBox>(form, "Host").Text);
            Assert.Equal("5432", Ui.Find<TextBox>(form, "Port").Text);
            Assert.Equal("postgres", Ui.Find<TextBox>(form, "Username").Text);
            Assert.Equal("postgres", Ui.Find<TextBox>(form, "Password").Text);
            Assert.Equal("Climate Change", Ui.Find<TextBox>(form, "Database").Text);
        }

        [Fact]
        public void Connect_ListsTablesInGreen_BadPortTurnsRed_DisconnectTurnsGray()
        {
            using (var form = Ui.Connect(dialogs, folder))
            {
                Assert.Equal(Color.Green, Ui.Find<GroupBox>(form, "PripojeniGroupBox").BackColor);
                Assert.False(Ui.Find<TextBox>(form, "Host").Enabled);
                // The two fixture tables appear as check boxes, sorted because their order is not
                // asserted.
                Assert.Equal(new[] { "measurements", "stations" }, Ui.Tables(form).Select(c => c.Text).OrderBy(t => t));
                Assert.True(Ui.Find<GroupBox>(form, "sablonyGroupBox").Visible);

                // A second press on the same button disconnects.
                Ui.Click(form, "PripojitButton");
                Assert.Equal(Color.Gray, Ui.Find<GroupBox>(form, "PripojeniGroupBox").BackColor);
                Assert.False(Ui.Find<GroupBox>(form, "TabulkyGroupBox").Visible);
                Assert.False(Ui.Find<GroupBox>(form, "sablonyGroupBox").Visible);
                Assert.True(Ui.Find<TextBox>(form, "Host").Enabled);
            }
            // Port 1 is expected to fail to connect; the program's error text, which mentions
            // Npgsql, is the last message answered.
            using (var form = Ui.Connect(dialogs, folder, "1"))
            {
                Assert.Equal(Color.Red, Ui.Find<GroupBox>(form, "PripojeniGroupBox").BackColor);
                Assert.Contains("Npgsql", dialogs.Messages.Last());
                Assert.False(Ui.Find<GroupBox>(form, "TabulkyGroupBox").Visible);
            }
        }

        [Fact]
        public void TemplateButtons_EachShowItsOwnText()
        {
            using var form = Ui.Connect(dialogs, folder);
            // Connecting already produced the welcome message; it is cleared so that indices 0 to
            // 4 match templates 1 to 5.
            dialogs.Messages.Clear();

            for (int i = 1; i <= 5; i++)
            {
                Ui.Click(form, $"sablona{i}Button");
            }

            Assert.Equal(5, dialogs.Messages.Count);
            for (int i = 1; i <= 5; i++)
            {
                // For example, the third click must give a message starting with Šablona 3 and a
                // newline.
                Assert.StartsWith($"Šablona {i}\n", dialogs.Messages[i - 1]);
            }
        }

        [Fact]
        public void Vybrat_OffersEachFieldTheColumnsOfItsType()
        {
            using var form = Ui.Connect(dialogs, folder);
            // The real columns of both tables; every numeric field, longitude and latitude
            // included, is offered all three.
            var reals = new[] { "measurements.value", "stations.latitude", "stations.longitude" };

            Ui.Choose(form, "sablona5Radio", "stations", "measurements");
            Assert.Equal(reals, Items(form, "Hodnota měření: "));
            Assert.Equal(new[] { "stations.name" }, Items(form, "Název místa: "));
            Assert.Equal(reals, Items(form, "Longitude: "));
            Assert.Equal(reals, Items(form, "Latitude: "));
            // Text and date fields get only the single varchar column and the single date column.
            Assert.Equal(new[] { "measurements.measured" }, Items(form, "Datum měření: "));

            Ui.Choose(form, "sablona4Radio", "stations", "measurements");
            // Template 4 offers integer and bigint columns together: measurement_id is bigint and
            // the other two are integer.
            var integers = new[] { "measurements.measurement_id", "measurements.station_id", "stations.id" };
            Assert.Equal(integers, Items(form, "První hodnota: "));
            Assert.Equal(integers, Items(form, "Třetí hodnota: "));
        }

        [Fact]
        public void Vybrat_WithoutTemplateOrTable_ShowsItsMessage()
        {
            using var form = Ui.Connect(dialogs, folder);

            // No template is checked, so Vybrat reports that and adds no combo boxes.
            Ui.Choose(form, null, "stations");
            Assert.Contains("Pro výběr sloupců k šabloně musí být alespoň jedna šablona zvolena.", dialogs.Messages.Last());
            Assert.Empty(Ui.Find<Panel>(form, "SloupcePanel").Controls.OfType<ComboBox>());

            // Choose with no table names unticks every table, so this time the missing table is
            // reported.
            Ui.Choose(form, "sablona2Radio");
            Assert.Contains("Není vybrána žádná tabulka", dialogs.Messages.Last());
        }

        [Fact]
        public void Migrate_OneTable_CreatesViewAndWritesConfWithDefaults()
        {
            using var form = Ui.Connect(dialogs, folder);
            Ui.Choose(form, "sablona2Radio", "stations");
            // Template 2 has one field; mapping it to stations.name makes vyctova_hodnota hold the
            // station names.
            Ui.Combo(form, "Výčtový typ: ").SelectedItem = "stations.name";

            Ui.Migrate(form);

            Assert.Equal(new[] { "Brno", "Praha" }, Db.Rows(Db.Name, "select vyctova_hodnota from viewformigration order by 1").Select(r => r[0]));
            string conf = File.ReadAllText(Path.Combine(folder, "migrate.conf"));
            // With the connection fields left as loaded, the conf points at host.docker.internal
            // and writes to elasticsearch:9200, index migrated; template 2 writes no filter
            // section.
            Assert.Contains("jdbc_connection_string => \"jdbc:postgresql://host.docker.internal:5432/bradetec_test\"", conf);
            Assert.Contains("jdbc_user => \"postgres\"", conf);
            Assert.Contains("jdbc_password => \"postgres\"", conf);
            Assert.Contains("hosts => \"elasticsearch:9200\"", conf);
            Assert.Contains("index => \"migrated\"", conf);
            Assert.DoesNotContain("filter", conf);
        }

        [Fact]
        public void Migrate_TwoTablesTemplate5_JoinsTablesWritesFilterAndMapsLocation()
        {
            using var form = Ui.Connect(dialogs, folder);
            var elastic = Ui.Find<GroupBox>(form, "groupBox1");
            Ui.BoxBeside(elastic, "Adresa:").Text = "localhost";
            Ui.BoxBeside(elastic, "Index:").Text = "mereni";
            Ui.BoxBeside(elastic, "Port:").Text = "9201";
            Ui.Choose(form, "sablona5Radio", "stations", "measurements");
            MapTemplate5(form);

            Ui.Migrate(form);

            var rows = Db.Rows(Db.Name, "select nazev_mista, hodnota, datum from viewformigration order by hodnota");
            // Joined on the foreign key, measurement 11 (3.5) pairs with Praha and 10 (4.5) with
            // Brno, giving exactly two rows where an unjoined product of the tables would give
            // four.
            Assert.Equal(new object[] { "Praha", 3.5f, new DateTime(2024, 1, 1) }, rows[0]);
            Assert.Equal(new object[] { "Brno", 4.5f, new DateTime(2024, 1, 2) }, rows[1]);
            Assert.Equal(2, rows.Count);
            string conf = File.ReadAllText(Path.Combine(folder, "migrate.conf"));
            // The conf sends the latitude column to [location][lat], and the index is created with
            // location typed as geo_point.
            Assert.Contains("\"latitude\" => \"[location][lat]\"", conf);
            Assert.Contains("hosts => \"localhost:9201\"", conf);
            Assert.Contains("index => \"mereni\"", conf);
            // The port typed above appears in the conf, while the index is read back from
            // localhost on port 9200.
            string index = new WebClient().DownloadString("http://localhost:9200/mereni");
            Assert.Contains("\"location\":{\"type\":\"geo_point\"}", index);
        }

        [Fact]
        public void Migrate_ThreeTablesInAChain_JoinsEachTableOnce()
        {
            // A third table hanging off stations: measurements and sensors both reference
            // stations, so the joins form a chain through it.
            Db.Exec(Db.Name, "create table sensors(id integer primary key, station_id integer references stations(id), name varchar(50))");
            Db.Exec(Db.Name, "insert into sensors values ($1, $2, $3), ($4, $5, $6)", 1, 1, "čidlo A", 2, 2, "čidlo B");
            using var form = Ui.Connect(dialogs, folder);
            Ui.Choose(form, "sablona2Radio", "measurements", "stations", "sensors");
            Ui.Combo(form, "Výčtový typ: ").SelectedItem = "sensors.name";

            Ui.Migrate(form);

            // Each station has one sensor and one measurement, so joining the three tables once
            // gives two rows carrying both sensor names.
            Assert.Equal(new[] { "čidlo A", "čidlo B" }, Db.Rows(Db.Name, "select vyctova_hodnota from viewformigration order by 1").Select(r => r[0]));
        }

        [Fact]
        public void Migrate_WithFieldUnmappedOrTablesUnlinked_ShowsMessageAndCreatesNothing()
        {
            using var form = Ui.Connect(dialogs, folder);
            Ui.Choose(form, "sablona5Radio", "stations", "measurements");
            MapTemplate5(form);
            // Clearing one field makes the first Migrate stop at the field check.
            Ui.Combo(form, "Datum měření: ").SelectedItem = null;

            Ui.Migrate(form);

            Assert.Contains("Je nutné zvolit všechny prostředky.", dialogs.Messages.Last());
            Ui.Combo(form, "Datum měření: ").SelectedItem = "measurements.measured";
            // This is PostgreSQL's default constraint name; without the key, the two tables are no
            // longer linked.
            Db.Exec(Db.Name, "alter table measurements drop constraint measurements_station_id_fkey");

            Ui.Migrate(form);

            Assert.Contains("Vybrané tabulky nejsou propojeny cizími klíči.", dialogs.Messages.Last());
            Assert.Empty(Db.Rows(Db.Name, "select 1 from information_schema.views where table_name = $1", "viewformigration"));
            Assert.False(File.Exists(Path.Combine(folder, "migrate.conf")));
        }

        private static string[] Items(Form form, string label)
        {
            // Item texts are table.column, sorted so the assertion ignores their order in the
            // combo box.
            return Ui.Combo(form, label).Items.Cast<string>().OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// Maps every field of template 5 to its matching column, which Migrate requires.
        /// </summary>
        private static void MapTemplate5(Form form)
        {
            Ui.Combo(form, "Hodnota měření: ").SelectedItem = "measurements.value";
            Ui.Combo(form, "Název místa: ").SelectedItem = "stations.name";
            Ui.Combo(form, "Longitude: ").SelectedItem = "stations.longitude";
            Ui.Combo(form, "Latitude: ").SelectedItem = "stations.latitude";
            Ui.Combo(form, "Datum měření: ").SelectedItem = "measurements.measured";
        }
    }
}
