/*
 * Provides the tests with short helpers for SQL against a named database on the local cluster,
 * plus a Reset that rebuilds their fixtures. Exec and Rows both go through Run, which opens a
 * connection, binds the values in order to $1, $2 and so on, and hands the command to a delegate.
 * Reset works through the postgres maintenance database to drop and recreate bradetec_test, then
 * fills it with two stations and two measurements.
 */
using System;
using System.Collections.Generic;
using Npgsql;

namespace BradeTec.Tests
{
    /// <summary>
    /// The tests' databases on the local cluster (127.0.0.1:5432, trust): bradetec_test with two tables
    /// joined by a foreign key, made anew for each test, and DataBaseTest, which Loader reads.
    /// </summary>
    internal static class Db
    {
        public const string Name = "bradetec_test";
        public const string Loader = "DataBaseTest";

        public static void Exec(string database, string sql, params object[] values)
        {
            Run(database, sql, values, cmd => cmd.ExecuteNonQuery());
        }

        public static List<object[]> Rows(string database, string sql, params object[] values)
        {
            return Run(database, sql, values, cmd =>
            {
                using var reader = cmd.ExecuteReader();
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
                return rows;
            });
        }

        /// <summary>
        /// Pooling is off, so the connection really closes when the call ends and none is left open
        /// on a database that Reset later drops; the unnamed parameters bind by position.
        /// </summary>
        private static T Run<T>(string database, string sql, object[] values, Func<NpgsqlCommand, T> run)
        {
            using var con = new NpgsqlConnection($"Host=127.0.0.1;Port=5432;Username=postgres;Database={database};Pooling=false");
            con.Open();
            using var cmd = new NpgsqlCommand(sql, con);
            foreach (var value in values)
            {
                cmd.Parameters.Add(new NpgsqlParameter { Value = value });
            }
            return run(cmd);
        }

        /// <summary>bradetec_test made anew; DataBaseTest made when missing, without films.</summary>
        public static void Reset()
        {
            // With (force) ends other sessions on the database, so the drop does not fail while
            // the program still holds a connection to it.
            Exec("postgres", $"drop database if exists {Name} with (force)");
            // The program's pooled connections to the dropped database are gone with it.
            NpgsqlConnection.ClearAllPools();
            Exec("postgres", $"create database {Name}");
            if (Rows("postgres", "select 1 from pg_database where datname = $1", Loader).Count == 0)
            {
                // Quoted because the name is mixed case; unquoted, PostgreSQL would fold it to
                // lower case.
                Exec("postgres", $"create database \"{Loader}\"");
            }
            Exec(Loader, "drop table if exists films");
            Exec(Name, "create table stations(id integer primary key, name varchar(50), longitude real, latitude real)");
            Exec(Name, "create table measurements(measurement_id bigint primary key, station_id integer references stations(id), value real, measured date, note text)");
            Exec(Name, "insert into stations values ($1, $2, $3, $4), ($5, $6, $7, $8)", 1, "Praha", 14.42f, 50.08f, 2, "Brno", 16.61f, 49.19f);
            // Measurement 10 belongs to Brno and 11 to Praha, so each station has exactly one
            // measurement.
            Exec(Name, "insert into measurements values ($1, $2, $3, $4, $5), ($6, $7, $8, $9, $10)",
                10L, 2, 4.5f, new DateTime(2024, 1, 2), "b", 11L, 1, 3.5f, new DateTime(2024, 1, 1), "a");
        }
    }
}
