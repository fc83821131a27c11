/*
 * Connects to a local PostgreSQL database, creates the films table when it is missing, then walks
 * the table's rows one per second to report progress. getInfo first looks the table up in
 * information_schema, then counts FILMS rows into CountRows, and finally reads each FILM_ID,
 * raising CountDocuments and Percentage per row before it sets Completed.
 */
using System;
using Npgsql;

namespace LoadingModule{
    public class Loader{
        
        public int CountRows { get; set; }
        
        public int CountDocuments { get; set; }
        
        public bool Completed { get; set; }
        
        public double Percentage { get; set; }
        /// <summary>
        /// Callers poll Completed and Percentage to follow progress; a database error faults the
        /// returned task, and Completed stays false.
        /// </summary>
        public async System.Threading.Tasks.Task getInfo()
        {
            string host = "127.0.0.1";
            string port = "5432";
            string username = "postgres";
            string password = "<password>";
            string database = "DataBaseTest";

            string connString = string.Format("Server={0};Port={1};" +
            "User Id={2};Password={3};Database={4};",
            host, port, username, password, database);


            await using var dataSource = NpgsqlDataSource.Create(connString);
            
            

            // PostgreSQL folds the unquoted FILMS in the create statement to lowercase, so this
            // check finds it as films; the count is 0 or 1.
            using var cmdCheck = dataSource.CreateCommand("select count(*) from information_schema.tables Where table_catalog='DataBaseTest' and table_schema='public' and table_name ='films';");
            await using var readerCheck = await cmdCheck.ExecuteReaderAsync();
            await readerCheck.ReadAsync();
            var tableCount=readerCheck.GetInt64(0);
            if(tableCount==0){
                Console.WriteLine("There is not Table, generating started");

                await using var creationBatch = dataSource.CreateBatch();
                var createTable = new NpgsqlBatchCommand("create table FILMS(" +
                                "FILM_ID BIGINT,NAME VARCHAR(100)," +
                                "DESCRIPTION VARCHAR(50),CREATION INT,LENGTH BIGINT,LANGUAGE VARCHAR(50), COST REAL);");

                
                creationBatch.BatchCommands.Add(createTable);
                await creationBatch.ExecuteNonQueryAsync();

                Console.WriteLine("Generating Tables is complited!");
            }
            else Console.WriteLine("Table is already created!");


            using var cmdNp = dataSource.CreateCommand("SELECT count(*) FROM FILMS;");
            await using var reader = await cmdNp.ExecuteReaderAsync();
            await reader.ReadAsync();
            // The row count is read before the loop because it is the divisor for Percentage.
            CountRows= (int)reader.GetInt64(0);
            
            using var cmd = dataSource.CreateCommand("SELECT FILM_ID FROM FILMS;");
            await using var reader2 = await cmd.ExecuteReaderAsync();
            while (await reader2.ReadAsync())
            {
                CountDocuments++;
                // Blocks the thread for one second per row, so 120 rows take about two minutes.
                System.Threading.Thread.Sleep(1000);
            
                // Integer arithmetic truncates before the double is set: the first of 3 rows gives
                // 100/3 = 33, and the last row gives 100. With no rows the loop never runs, so a
                // CountRows of 0 is never divided by.
                Percentage=CountDocuments*100/CountRows;
            }
            
            reader2.Close();
            Completed=true;
            
        }
    }
}
