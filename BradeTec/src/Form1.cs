/*
 * Connects to a PostgreSQL database, lets the user check tables and pick one of five column
 * templates, then builds a view from the chosen columns. It writes a Logstash pipeline that copies
 * the view into Elasticsearch and starts the migration. Control runs in order. button2 picks the
 * config folder, which enables PripojitButton. That button opens con, and ShowTables lists the
 * public tables as check boxes plus a "Vybrat" button. Vybrat runs GetColumns, which builds and
 * fills the template's combo boxes, and its "Migrovat" button runs Migrate. GetColumns and Migrate
 * share con, CheckBoxTables and the cmb fields, and each reads whichever template radio is checked
 * at the time it runs.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nest;

namespace BradeTec
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Decides whether PripojitButton connects or disconnects; ConnectionSuccesful sets it to
        /// true and Disconnect sets it to false.
        /// </summary>
        private bool connected;
        /// <summary>
        /// Single connection opened by PripojitButton_Click and reused by every query in this form,
        /// so each query method needs a successful connect first; Disconnect closes it.
        /// </summary>
        private NpgsqlConnection con;
        /// <summary>
        /// Rebuilt by ShowTables with one check box per table; GetColumns and Migrate use only the
        /// boxes whose Checked is true, and take the table name from Text.
        /// </summary>
        private List<CheckBox> CheckBoxTables;
        private List<CheckBox> CheckBoxColumns;
        /// <summary>
        /// Every GetColumns call replaces these combo boxes, so Migrate reads only the latest set.
        /// Each one lists "table.column" strings of one SQL type, and the same field plays a
        /// different role per template: cmbStr1 is the name in template 1, the enum in 2, the group
        /// in 4 and the place name in 5.
        /// </summary>
        private ComboBox cmbInt1;
        private ComboBox cmbDate1;
        private ComboBox cmbInt2;
        private ComboBox cmbInt3;
        private ComboBox cmbStr1;
        private ComboBox cmbStr2;
        private ComboBox cmbDbl1;
        private ComboBox cmbDbl2;
        private ComboBox cmbDbl3;
        /// <summary>
        /// Folder chosen in button2_Click; Migrate writes migrate.conf into it. PripojitButton
        /// stays disabled until this is set, so the UI cannot reach Migrate while it is null.
        /// </summary>
        private string pathToLogstashConfig;
        /// <summary>Inicializování nového.</summary>
        public Form1()
        {
            InitializeComponent();
            // Shown from the constructor, so it appears before the form's own window.
            MessageBox.Show("Vítejte v aplikaci pro migraci dat. \nPro použití vyberte složku pro konfiguraci dat a při potížích se obraťte na dokumentaci.");
            
        }
        private void PripojitButton_Click(object sender, EventArgs e)
        {
            // One button serves both actions, and connected picks which one.
            if (!connected)
            {
                String host = Host.Text;
                String port = Port.Text;
                String user = Username.Text;
                String pwd = Password.Text;
                String db = Database.Text;
                
                try
                {
                    String constr = $"Host={host};Port={port};Username={user};Password={pwd};Database={db}";
                    con = new NpgsqlConnection(constr);
                    // A wrong host, port or credential makes Open throw. The catch below shows the
                    // whole exception text and turns the group box red, and con keeps the unopened
                    // connection.
                    con.Open();
                    // A simple probe query: a non-null scalar means the server answered with the
                    // connection just opened.
                    string sql = "Select version()";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
                    {
                        object result = cmd.ExecuteScalar();

                        if (result != null)
                        {
                            ConnectionSuccesful();
                            return;
                        }
                        // A null result only marks the error colour.
                        ConnectionError();
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    ConnectionError();
                }
            }
            else
            {
                Disconnect();
            }
        }

        private void GetColumns(object sender, EventArgs e)
        {
            // Clearing first keeps repeated Vybrat clicks from stacking controls left over from an
            // earlier template.
            SloupcePanel.Controls.Clear();
            SloupceGroupBox.Visible = true;

            try
            {
                
                CheckBoxColumns = new List<CheckBox>();
                List<CheckBox> list = new List<CheckBox>();
                // Keeps only checked tables, in check-box order, which is the order the catalog
                // returned them in ShowTables.
                foreach (var item in CheckBoxTables)
                {
                    if (item.Checked)
                    {
                        list.Add(item);
                    }
                }
                Label migrateLabelInt1 = new Label();
                Label migrateLabelDate = new Label();
                Label migrateLabelInt2 = new Label();
                Label migrateLabelInt3 = new Label();
                Label migrateLabelStr1 = new Label();
                Label migrateLabelStr2 = new Label();
                Label migrateLabelDbl1 = new Label();
                Label migrateLabelDbl2 = new Label();
                Label migrateLabelDbl3 = new Label();
                cmbInt1 = new ComboBox();
                cmbDate1 = new ComboBox();
                cmbInt2 = new ComboBox();
                cmbInt3 = new ComboBox();
                cmbStr1 = new ComboBox();
                cmbStr2 = new ComboBox();
                cmbDbl1 = new ComboBox();
                cmbDbl2= new ComboBox();
                cmbDbl3 = new ComboBox();
                int distanceBetweenItems = 30;
                // Only the checked template's labels and combos are added. The other new combo
                // boxes stay off the panel and empty, and Migrate ignores them for this template.
                if (sablona1Radio.Checked)
                {
                    migrateLabelInt1.Text = "Množství: ";
                    migrateLabelInt1.Location = new Point(10, 0);
                    migrateLabelInt1.AutoSize = true;
                    cmbInt1.Location = new Point(10, distanceBetweenItems);
                    SloupcePanel.Controls.Add(migrateLabelInt1);
                    SloupcePanel.Controls.Add(cmbInt1);
                    distanceBetweenItems += 50;

                    migrateLabelStr1.Text = "Název: ";
                    migrateLabelStr1.Location = new Point(10, distanceBetweenItems);
                    migrateLabelStr1.AutoSize = true;
                    cmbStr1.Location = new Point(10, distanceBetweenItems + 30);
                    SloupcePanel.Controls.Add(migrateLabelStr1);
                    SloupcePanel.Controls.Add(cmbStr1);
                    distanceBetweenItems += 80;

                    migrateLabelDbl1.Location = new Point(10, distanceBetweenItems);
                    migrateLabelDbl1.AutoSize = true;
                    migrateLabelDbl1.Text = "Průměrný stav: ";
                    cmbDbl1.Location = new Point(10, distanceBetweenItems + 30);
                    SloupcePanel.Controls.Add(migrateLabelDbl1);
                    SloupcePanel.Controls.Add(cmbDbl1);
                }
                else if (sablona2Radio.Checked)
                {
                    migrateLabelStr1.Text = "Výčtový typ: ";
                    migrateLabelStr1.Location = new Point(10, 0);
                    migrateLabelStr1.AutoSize = true;
                    cmbStr1.Location = new Point(10, distanceBetweenItems);
                    SloupcePanel.Controls.Add(migrateLabelStr1);
                    SloupcePanel.Controls.Add(cmbStr1);
                }
                else if (sablona3Radio.Checked)
                {
                    // Template 3 shows the label object named Dbl2 but fills cmbDbl1, which is the
                    // field Migrate reads for the hodnota column of template 3.
                    migrateLabelDbl2.Text = "Hodnota: ";
                    migrateLabelDbl2.Location = new Point(10, 0);
                    migrateLabelDbl2.AutoSize = true;
                    cmbDbl1.Location = new Point(10, distanceBetweenItems);
                    SloupcePanel.Controls.Add(migrateLabelDbl2);
                    SloupcePanel.Controls.Add(cmbDbl1);
                    distanceBetweenItems += 50;

                    migrateLabelDate.Text = "Datum: ";
                    migrateLabelDate.Location = new Point(10, distanceBetweenItems);
                    migrateLabelDate.AutoSize = true;
                    cmbDate1.Location = new Point(10, distanceBetweenItems + 30);
                    SloupcePanel.Controls.Add(migrateLabelDate);
                    SloupcePanel.Controls.Add(cmbDate1);
                }
                else if (sablona4Radio.Checked)
                {
                    migrateLabelStr1.Text = "Skupina: ";
                    migrateLabelStr1.Location = new Point(10, 0);
                    migrateLabelStr1.AutoSize = true;
                    cmbStr1.Location = new Point(10, distanceBetweenItems);
                    SloupcePanel.Controls.Add(migrateLabelStr1);
                    SloupcePanel.Controls.Add(cmbStr1);
                    distanceBetweenItems += 50;

                    migrateLabelInt1.Text = "První hodnota: ";
                    migrateLabelInt1.Location = new Point(10, distanceBetweenItems);
                    migrateLabelInt1.AutoSize = true;
                    cmbInt1.Location = new Point(10, distanceBetweenItems + 30);
                    SloupcePanel.Controls.Add(migrateLabelInt1);
                    SloupcePanel.Controls.Add(cmbInt1);
                    distanceBetweenItems += 80;

                    migrateLabelInt2.Text = "Druhá hodnota: ";
                    migrateLabelInt2.Location = new Point(10, distanceBetweenItems);
                    migrateLabelInt2.AutoSize = true;
                    cmbInt2.Location = new Point(10, distanceBetweenItems + 30);
                    SloupcePanel.Controls.Add(migrateLabelInt2);
                    SloupcePanel.Controls.Add(cmbInt2);
                    distanceBetweenItems += 80;

                    migrateLabelInt3.Text = "Třetí hodnota: ";
                    migrateLabelInt3.Location = new Point(10, distanceBetweenItems);
                    migrateLabelInt3.AutoSize = true;
                    cmbInt3.Location = new Point(10, distanceBetweenItems + 30);
                    SloupcePanel.Controls.Add(migrateLabelInt3);
                    SloupcePanel.Controls.Add(cmbInt3);
                }
                else if (sablona5Radio.Checked)
                {
                    migrateLabelDbl3.Text = "Hodnota měření: ";
                    migrateLabelDbl3.Location = new Point(10, 0);
                    migrateLabelDbl3.AutoSize = true;
                    cmbDbl3.Location = new Point(10, distanceBetweenItems);
                    SloupcePanel.Controls.Add(migrateLabelDbl3);
                    SloupcePanel.Controls.Add(cmbDbl3);
                    distanceBetweenItems += 50;

                    migrateLabelStr1.Text = "Název místa: ";
                    migrateLabelStr1.Location = new Point(10, distanceBetweenItems);
                    migrateLabelStr1.AutoSize = true;
                    cmbStr1.Location = new Point(10, distanceBetweenItems + 30);
                    SloupcePanel.Controls.Add(migrateLabelStr1);
                    SloupcePanel.Controls.Add(cmbStr1);
                    distanceBetweenItems += 80;

                    migrateLabelDbl1.Text = "Longitude: ";
                    migrateLabelDbl1.Location = new Point(10, distanceBetweenItems);
                    migrateLabelDbl1.AutoSize = true;
                    cmbDbl1.Location = new Point(10, distanceBetweenItems + 30);
                    SloupcePanel.Controls.Add(migrateLabelDbl1);
                    SloupcePanel.Controls.Add(cmbDbl1);
                    distanceBetweenItems += 80;

                    migrateLabelDbl2.Text = "Latitude: ";
                    migrateLabelDbl2.Location = new Point(10, distanceBetweenItems);
                    migrateLabelDbl2.AutoSize = true;
                    cmbDbl2.Location = new Point(10, distanceBetweenItems + 30);
                    SloupcePanel.Controls.Add(migrateLabelDbl2);
                    SloupcePanel.Controls.Add(cmbDbl2);
                    distanceBetweenItems += 80;

                    migrateLabelDate.Text = "Datum měření: ";
                    migrateLabelDate.Location = new Point(10, distanceBetweenItems);
                    migrateLabelDate.AutoSize = true;
                    cmbDate1.Location = new Point(10, distanceBetweenItems + 30);
                    SloupcePanel.Controls.Add(migrateLabelDate);
                    SloupcePanel.Controls.Add(cmbDate1);

                }
                else
                {
                    // With no template checked, the throw lands in the catch at the end. The panel
                    // was already cleared and made visible, so it stays empty.
                    throw new Exception("Pro výběr sloupců k šabloně musí být alespoň jedna šablona zvolena.");
                }
                distanceBetweenItems += 80;
           
                // A fresh Migrovat button on each call; the old one went away with the panel's
                // Clear.
                Button button = new Button();
                button.Text = "Migrovat";
                button.Location = new Point(20, distanceBetweenItems + 30);
                button.AutoSize = true;
                button.Click += Migrate;

                SloupcePanel.Controls.Add(button);
                // Each row gives the column's SQL type and "table.column". That second string is
                // what the combos list and what Migrate pastes straight into the view's select
                // list.
                String sql = "select data_type, table_name ||'.'|| column_name from information_schema.\"columns\" c ";
                if (list.Count > 0)
                {
                    sql += "where ";
                    // Builds one placeholder per checked table, e.g. two tables give "where
                    // c.table_name = @table0 or c.table_name = @table1;".
                    for (int i = 0; i < list.Count; i++)
                    {
                        sql += "c.table_name = @table" + i;
                        if (i != list.Count - 1)
                        {
                            sql += " or ";
                        }
                    }
                    sql += ";";
                }
                else
                {
                    // This throw comes after the template controls and button were added, so they
                    // remain on the panel with empty combos.
                    throw new Exception("Není vybrána žádná tabulka");
                }

                using NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
                for (int i = 0; i < list.Count; i++)
                {
                    // Parameter names "table0", "table1", … match the @table placeholders by
                    // index, so the values never enter the SQL text.
                    cmd.Parameters.AddWithValue("table" + i, list[i].Text);
                }
                using (NpgsqlDataReader dataReader = cmd.ExecuteReader(CommandBehavior.Default))
                {
                    while (dataReader.Read())
                    {
                        // Types are compared as exact information_schema data_type strings.
                        // Columns of any other type, such as numeric, text, double precision or
                        // timestamp, never appear in any combo.
                        if (sablona1Radio.Checked)
                        {
                            if((string)dataReader.GetValue(0) == "integer" || (string)dataReader.GetValue(0) == "bigint") { cmbInt1.Items.Add(dataReader.GetValue(1)); }
                            if ((string)dataReader.GetValue(0) == "character varying") { cmbStr1.Items.Add(dataReader.GetValue(1)); }
                            if ((string)dataReader.GetValue(0) == "real") { cmbDbl1.Items.Add(dataReader.GetValue(1)); }
                        }
                        else if (sablona2Radio.Checked)
                        {
                            if ((string)dataReader.GetValue(0) == "character varying") { cmbStr1.Items.Add(dataReader.GetValue(1)); }
                        }
                        else if (sablona3Radio.Checked)
                        {
                            if ((string)dataReader.GetValue(0) == "real") { cmbDbl1.Items.Add(dataReader.GetValue(1)); }
                            if ((string)dataReader.GetValue(0) == "date") { cmbDate1.Items.Add(dataReader.GetValue(1)); }
                        }
                        else if (sablona4Radio.Checked)
                        {
                            // All three integer boxes of template 4 get the same candidate list,
                            // and nothing stops the same column from being picked twice.
                            if ((string)dataReader.GetValue(0) == "integer" || (string)dataReader.GetValue(0) == "bigint") { cmbInt1.Items.Add(dataReader.GetValue(1)); }
                            if ((string)dataReader.GetValue(0) == "character varying") { cmbStr1.Items.Add(dataReader.GetValue(1)); }
                            if ((string)dataReader.GetValue(0) == "integer" || (string)dataReader.GetValue(0) == "bigint") { cmbInt2.Items.Add(dataReader.GetValue(1)); }
                            if ((string)dataReader.GetValue(0) == "integer" || (string)dataReader.GetValue(0) == "bigint") { cmbInt3.Items.Add(dataReader.GetValue(1)); }
                        }
                        else if (sablona5Radio.Checked)
                        {
                            // Likewise, template 5's three real boxes (value, longitude, latitude)
                            // share one candidate list.
                            if ((string)dataReader.GetValue(0) == "real") { cmbDbl3.Items.Add(dataReader.GetValue(1)); }
                            if ((string)dataReader.GetValue(0) == "character varying") { cmbStr1.Items.Add(dataReader.GetValue(1)); }
                            if ((string)dataReader.GetValue(0) == "real") { cmbDbl1.Items.Add(dataReader.GetValue(1)); }
                            if ((string)dataReader.GetValue(0) == "real") { cmbDbl2.Items.Add(dataReader.GetValue(1)); }
                            if ((string)dataReader.GetValue(0) == "date") { cmbDate1.Items.Add(dataReader.GetValue(1)); }
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                // Every failure here, including the two thrown above, ends in the full exception
                // text and leaves the panel as built so far.
                MessageBox.Show(ex.ToString());
            }
        }

        private void Migrate(object sender, EventArgs e)

        {
            // Both removals run before the selections are checked, so a migration stopped by a
            // missing choice still leaves the old view and the index named "migrated" gone.
            DeleteView();
            DeletePreviousIndex();
            List<CheckBox> list = new List<CheckBox>();
            String sql2 = "";
            foreach (var item in CheckBoxTables)
            {
                if (item.Checked)
                {
                    list.Add(item);
                }
            }
            // Pairs each primary key of a checked table with the foreign keys that reference that
            // table. Subquery p takes constraints of type 'p' with their columns from
            // constraint_column_usage. Subquery f takes constraints of type 'f' with
            // key_column_usage columns. They join where f's referenced table (confrelid) is p's
            // table. A row holds: referenced table, its key column, referencing column,
            // referencing table.
            String sql = "select p.relname, p.column_name, f.column_name, f.relname  from (select conname , conrelid, relname, column_name from pg_catalog.pg_constraint pc join pg_catalog.pg_class pc2 on pc.conrelid = pc2.\"oid\" join pg_catalog.pg_namespace pn on pn.\"oid\" = connamespace join information_schema.constraint_column_usage ccu on ccu.constraint_name = pc.conname ";
            if (list.Count > 0)
            {
                sql += "where (";
                for (int i = 0; i < list.Count; i++)
                {
                    sql += "pc2.relname = @table" + i;
                    if (i != list.Count - 1)
                    {
                        sql += " or ";
                    }
                }
                // Closes the or-list and the p subquery, then aliases it as p.
                sql += ") and pc.contype = 'p' ) p ";
            }
            sql += "join (select conname , confrelid, relname , column_name from pg_catalog.pg_constraint pc join pg_catalog.pg_class pc2 on pc.conrelid = pc2.\"oid\" join pg_catalog.pg_namespace pn on pn.\"oid\" = connamespace join information_schema.key_column_usage ccu on ccu.constraint_name = pc.conname ";
            if (list.Count > 0)
            {
                sql += "where (";
                for (int i = 0; i < list.Count; i++)
                {
                    sql += "pc2.relname = @table" + i;
                    if (i != list.Count - 1)
                    {
                        sql += " or ";
                    }
                }
                sql += ") and pc.contype = 'f') f on p.conrelid = f.confrelid;";
            }
            using NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            // Both halves of the query use the same @table0..n names, so one parameter set fills
            // both.
            for (int i = 0; i < list.Count; i++)
            {
                cmd.Parameters.AddWithValue("table" + i, list[i].Text);
            }
            // The reader is opened before the template check but read only in the multi-table
            // branch below.
            using (NpgsqlDataReader dataReader = cmd.ExecuteReader(CommandBehavior.Default))
            {
                // "create or replace" lets each migration overwrite the previous view of the same
                // name.
                sql2 = "create or replace view ViewForMigration as ";
                sql2 += "select ";
                try
                {
                    // Each template first requires all its combos to have a choice; a missing one
                    // throws into the catch below, which shows it and returns. Selected
                    // "table.column" values get fixed aliases. For example, template 3 gives
                    // "select t.v as hodnota,t.d as datum". Template 5's longitude and latitude
                    // aliases must stay so, because the Logstash filter below refers to those
                    // field names.
                    if (sablona1Radio.Checked)
                    {
                        if (cmbInt1.SelectedItem == null || cmbStr1.SelectedItem == null || cmbDbl1.SelectedItem == null) throw new Exception("Je nutné zvolit všechny prostředky.");
                        sql2 += cmbInt1.SelectedItem + " as mnozstvi,"
                            + cmbStr1.SelectedItem + " as vyctova_hodnota,"
                            + cmbDbl1.SelectedItem + " as prumerny_stav";
                    }
                    else if (sablona2Radio.Checked)
                    {
                        if (cmbStr1.SelectedItem == null) throw new Exception("Je nutné zvolit všechny prostředky.");
                        sql2 += cmbStr1.SelectedItem + " as vyctova_hodnota";
                    }
                    else if (sablona3Radio.Checked)
                    {
                        if (cmbDbl1.SelectedItem == null || cmbDate1.SelectedItem == null) throw new Exception("Je nutné zvolit všechny prostředky.");
                        sql2 += cmbDbl1.SelectedItem + " as hodnota,"
                            + cmbDate1.SelectedItem + " as datum";
                    }
                    else if (sablona4Radio.Checked)
                    {
                        if (cmbInt1.SelectedItem == null || cmbStr1.SelectedItem == null || cmbInt2.SelectedItem == null || cmbInt3.SelectedItem == null) throw new Exception("Je nutné zvolit všechny prostředky.");
                        sql2 += cmbInt1.SelectedItem + " as prvni_hodnota,"
                            + cmbStr1.SelectedItem + " as vyctova_hodnota, "
                            + cmbInt2.SelectedItem + " as druha_hodnota, "
                            + cmbInt3.SelectedItem + " as treti_hodnota";
                    }else if (sablona5Radio.Checked)
                    {
                        if (cmbDbl3.SelectedItem == null || cmbStr1.SelectedItem == null || cmbDbl1.SelectedItem == null || cmbDbl2.SelectedItem == null || cmbDate1.SelectedItem == null) throw new Exception("Je nutné zvolit všechny prostředky.");
                        sql2 += cmbDbl3.SelectedItem + " as hodnota,"
                            + cmbStr1.SelectedItem + " as nazev_mista,"
                            + cmbDbl1.SelectedItem + " as longitude,"
                            + cmbDbl2.SelectedItem + " as latitude,"
                            + cmbDate1.SelectedItem + " as datum ";
                    }
                }catch(Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    return;
                }
                sql2 += " from ";
                // Counts processed key rows so that only the first one writes the FROM table.
                int j = 0;
                if (list.Count > 1)
                {
                    // Loads every key row into memory so rows can be taken in any order rather
                    // than reader order.
                    List<string[]> keys = new List<string[]>();
                    while (dataReader.Read())
                    {
                        // Index 0 is the referenced table, 1 its key column, 2 the referencing
                        // column and 3 the referencing table.
                        keys.Add(new string[] { dataReader.GetString(0), dataReader.GetString(1), dataReader.GetString(2), dataReader.GetString(3) });
                    }
                    List<string> joined = new List<string>();
                    string[] key;
                    // The rows come in no set order, so each step takes a row that links a table
                    // already in the view to one that is not, and joins that one. A table's key to
                    // itself joins nothing.
                    while ((key = keys.Find(k => k[0] != k[3] && (joined.Count == 0 || joined.Contains(k[0]) != joined.Contains(k[3])))) != null)
                    {
                        // Removing the row used keeps the search from picking it again.
                        keys.Remove(key);
                        // Only the first row adds its referencing table as the starting table.
                        if(j++ == 0)
                        {
                            sql2 += key[3] + " ";
                            joined.Add(key[3]);
                        }
                        // Joins whichever side is new. Example rows (A,id,a_id,B) and
                        // (B,id,b_id,C): the first gives "B join A on A.id = B.a_id ", and the
                        // second, with B joined and C not, adds "join C on B.id = C.b_id ". The ON
                        // clause always compares key[0].key[1] with key[3].key[2].
                        string table = joined.Contains(key[0]) ? key[3] : key[0];
                        joined.Add(table);
                        sql2 += "join " + table + " on " + key[0] + "."+key[1] + " = " + key[3] + "." + key[2] + " ";
                    }
                    // A selected table that no key links to the others cannot be joined.
                    if (joined.Count < list.Count)
                    {
                        MessageBox.Show("Vybrané tabulky nejsou propojeny cizími klíči.");
                        return;
                    }
                    sql2 += ";";
                }
                else
                {
                    // With one table no join is needed and the key rows go unread; the text before
                    // the first dot is used, which for a name without a dot is the whole name.
                    sql2 += list[0].Text.Split('.')[0] + ";";
                }
                // Closed before cmd2 runs, because one Npgsql connection cannot run a second
                // command while a reader is open.
                dataReader.Close();

                using (NpgsqlCommand cmd2 = new NpgsqlCommand(sql2, con))
                {
                    // Runs the CREATE VIEW statement; its scalar result is ignored.
                    cmd2.ExecuteScalar();
                    // An empty text box falls back to the defaults elasticsearch, 9200 and
                    // migrated. These values are used in the written pipeline output; the index
                    // name also names the index created for template 5.
                    string elasHost = elasHostTextBox.Text == "" ? "elasticsearch" : elasHostTextBox.Text;
                    string elasPort = elasPortTextBox.Text == "" ? "9200" : elasPortTextBox.Text;
                    string elasIndex = elasIndexTextBox.Text == "" ? "migrated" : elasIndexTextBox.Text;
                    // The pipeline reads the view over JDBC, using the port, database, user and
                    // password from the connection boxes. The host is fixed to
                    // host.docker.internal so that Logstash in a container reaches the database on
                    // the host machine, and the Host box is not used here.
                    string confMigrate = "input {\n\tjdbc {\n\t\tjdbc_driver_library => \"/usr/share/logstash/postgresql-42.3.4.jar\"\n\t\tjdbc_driver_class => \"org.postgresql.Driver\"\n" +
                        $"\t\tjdbc_connection_string => \"jdbc:postgresql://host.docker.internal:{Port.Text}/{Database.Text}\"\n" +
                        $"\t\tjdbc_user => \"{Username.Text}\"\n\t\tjdbc_password => \"{Password.Text}\"\n\t\tjdbc_fetch_size => 300000" +
                        "\n\t\tstatement => \"SELECT * from ViewForMigration\"\n\t}\n}\n";
                    // Only template 5 gets a filter. It converts latitude and longitude to float
                    // and moves them under location.lat and location.lon, matching the geo_point
                    // mapping created below.
                    if (sablona5Radio.Checked)
                    {
                        confMigrate += "filter {\n" +
                            "\tif [longitude] and [latitude] {\n" +
                            "\t\tmutate {\n" +
                            "\t\t\tconvert => {\n" +
                            "\t\t\t\t\"latitude\" => \"float\"\n" +
                            "\t\t\t\t\"longitude\" => \"float\"\n" +
                            "\t\t\t}\n" +
                            "\t\t}\n" +
                            "\t\t mutate{\n" +
                            "\t\t\trename=>{\n" +
                            "\t\t\t\t\"latitude\" => \"[location][lat]\"\n" +
                            "\t\t\t\t\"longitude\" => \"[location][lon]\"\n" +
                            "\t\t\t}\n" +
                            "\t\t}\n" +
                            "\t}\n" +
                            "}\n";
                    }
                    // In the interpolated strings, doubled braces emit single braces, which close
                    // the elasticsearch and output blocks.
                    confMigrate += "output {\n\t elasticsearch{\n" +
                        $"\t\thosts => \"{elasHost}:{elasPort}\"\n " +
                        $"\t\tuser => \"elastic\"\n" +
                        $"\t\tindex => \"{elasIndex}\"\n" +
                        $"\t}}\n" +
                        $"}}\n";
                    // Replaces any existing migrate.conf in the chosen folder; the file has to be
                    // written before the container start below so that Logstash finds it.
                    System.IO.File.WriteAllText(pathToLogstashConfig + "\\migrate.conf", confMigrate);

                    // Starts the named Docker container through cmd without waiting for it to
                    // finish.
                    System.Diagnostics.Process.Start("CMD.exe","/C docker start elk-docker-bp_logstash_1");

                    // This client always talks to localhost:9200; the host and port boxes only go
                    // into the pipeline file.
                    var settingsElastic = new ConnectionSettings(new Uri("http://localhost:9200"));
                    var elastic = new ElasticClient(settingsElastic);
                    if (sablona5Radio.Checked)
                    {
                        // For template 5 the index is created with location mapped as geo_point,
                        // so the lat/lon pairs made by the filter are stored as map points.
                        elastic.Indices.Create(elasIndex,
                           descriptor => descriptor.Index(elasIndex).Map(s => s.Properties(a => a.GeoPoint(i => i.Name("location")))));
                    }
                    // LoadingForm receives the open connection and is shown modally, so Migrate
                    // returns only after it closes.
                    LoadingForm loadingForm = new LoadingForm(con);
                    loadingForm.ShowDialog();
                    
                }

                              
            }                           
        }

        /// <summary>
        /// Deletes the index named "migrated" on localhost:9200 before each migration. The response
        /// is not inspected, so a missing index does not stop the migration.
        /// </summary>
        private void DeletePreviousIndex()
        {
            var settingsElastic = new ConnectionSettings(new Uri("http://localhost:9200"));
            var elastic = new ElasticClient(settingsElastic);

            elastic.Indices.Delete(new DeleteIndexRequest("migrated"));

        }

        /// <summary>
        /// Returns the form to its pre-connect state: boxes editable, grey box, and table, column
        /// and template groups hidden, before closing con.
        /// </summary>
        private void Disconnect()
        {
            PripojitButton.Text = "Připojit";
            connected = false;
            Database.Enabled = true;
            Port.Enabled = true;
            Password.Enabled = true;
            Username.Enabled = true;
            Host.Enabled = true;
            PripojeniGroupBox.BackColor = Color.Gray;
            TabulkyGroupBox.Visible = false;
            SloupceGroupBox.Visible = false;
            sablonyGroupBox.Visible = false;
            con.Close();
        }

        private void ConnectionError()
        {
            PripojeniGroupBox.BackColor = Color.Red;
        }

        /// <summary>
        /// Locks the connection boxes so the fields match the open connection, and ShowTables fills
        /// the table list; the view is dropped before and after that.
        /// </summary>
        private void ConnectionSuccesful()
        {
            DeleteView();
            connected = true;
            Database.Enabled = false;
            Port.Enabled = false;
            Password.Enabled = false;
            Username.Enabled = false;
            Host.Enabled = false;
            PripojeniGroupBox.BackColor = Color.Green;
            PripojitButton.Text = "Odpojit";
            ShowTables();
            sablonyGroupBox.Visible = true;
            DeleteView();
        }

        private void ShowTables()
        {
            // information_schema.tables also lists views, so dropping ViewForMigration first keeps
            // it out of the check-box list.
            DeleteView();
            TabulkyPanel.Controls.Clear();


            try
            {
                TabulkyGroupBox.Visible = true;
                CheckBoxTables = new List<CheckBox>();
                // Only tables and views in the public schema are listed.
                String sql = "SELECT table_name FROM information_schema.tables WHERE table_schema = 'public';";
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
                using (NpgsqlDataReader dataReader = cmd.ExecuteReader(CommandBehavior.Default))
                {
                    int distanceBetweenItems = 0;

                    while (dataReader.Read())
                    {

                        CheckBox chb = new CheckBox();
                        chb.Text = dataReader.GetString(0);
                        chb.AutoSize = true;
                        // Boxes sit at y = 30 + 30·n, so the third table is at 90 and the Vybrat
                        // button goes right under the last box.
                        chb.Location = new Point(15, 30 + distanceBetweenItems);
                        // Invoke runs the add on the form's UI thread and waits for it to finish.
                        Invoke(new Action(() => { TabulkyPanel.Controls.Add(chb); }));
                        CheckBoxTables.Add(chb);
                        distanceBetweenItems += 30;
                    }
                    Button button = new Button();
                    button.Text = "Vybrat";
                    button.Location = new Point(15, 30 + distanceBetweenItems);
                    button.AutoSize = true;
                    Invoke(new Action(() => { TabulkyPanel.Controls.Add(button); }));
                    // Vybrat runs GetColumns, which reads the check boxes made here.
                    button.Click += GetColumns;

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        private void DeleteView()
        {
            // "if exists" lets the drop succeed when there is no view. The unquoted name folds to
            // lowercase in PostgreSQL, matching the unquoted name in the CREATE VIEW.
            using (NpgsqlCommand cmd = new NpgsqlCommand("drop view if exists ViewForMigration;", con))
            {
                cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Only fills the five connection boxes with fixed local values; it does not connect.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Database.Text = "Climate Change";
            Port.Text = "5432";
            Host.Text = "localhost";
            Username.Text = "postgres";
            Password.Text = "postgres";
        }

        /// <summary>
        /// These buttons only describe the column types each template expects; the template
        /// actually used comes from the radio buttons.
        /// </summary>
        private void sablona1Button_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Šablona 1\ninteger - množství,\nvarchar - výčtová hodnota,\nreal - průměrná hodnota\n\nTato šablona přijímá data pro vizualizaci dat s množstvím, průměrným stavem a textovým řetězcem pro reprezentaci výčtové hodnoty.");
        }

        private void sablona2Button_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Šablona 2\nvarchar - výčtový typ\n\nTextový řetězec reprezentuje výčtovou hodnotu, vizualizace porovnání výskytu proti všem hodnotám.");
        }

        private void sablona3Button_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Šablona 3\ninteger real - hodnota,\ndate - datum\n\nTato šablona je k vizualizaci s použitím grafu, kde je zobrazen graf vývoje hodnoty v čase.");
        }

        private void sablona4Button_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Šablona 4\nvarchar - název skupiny,\ninteger - první hodnota,\ninteger - druhá hodnota,\ninteger - třetí hodnota\n\nTato šablona reprezentuje název skupiny a 3 hodnoty pro porovnání těchto 3 skupin.");
        }

        private void sablona5Button_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Šablona 5\nreal - hodnota měření,\nvarchar - název místra,\nreal - longitude,\nreal - latitude,\ndate - datum měření\n\nTato šablona reprezentuje zobrazení pro mapu. První argument znamená hodnotu měření, textový výraz pro název místa na mapě, poté hodnoty reálných čísel, první pro latitude, druhý pro longitude. Posledním je datum měření.");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            // A cancelled dialog leaves the previous path and the connect button's state
            // unchanged.
            if(folderBrowser.ShowDialog() == DialogResult.OK)
            {
                pathToLogstashConfig = folderBrowser.SelectedPath;
                PripojitButton.Enabled = true;
            }
        }
    }
}
