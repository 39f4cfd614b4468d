/*
 * Runs one SQL statement per call against PostgreSQL through Npgsql. Each call opens and disposes
 * its own connection. select returns the rows as a DataTable, and update returns the count of
 * affected rows.
 */
using System.Configuration;
using System.Data;
using Npgsql;

// Runs SQL on the database named by the "hr" connection string; values are passed as @p0, @p1, ...
public class DAccess
{
    string connectionString = ConfigurationManager.ConnectionStrings["hr"].ConnectionString;

    NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] values)
    {
        var command = new NpgsqlCommand(sql, connection);
        // Array values such as string[] bind as PostgreSQL arrays, which the = any(@pN) tests in
        // the queries need.
        for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("p" + i, values[i]);
        return command;
    }

    public DataTable select(string sql, params object[] values)
    {
        using (var connection = new NpgsqlConnection(connectionString))
        {
            var table = new DataTable();
            // Fill opens and closes a closed connection by itself, which is why only update calls
            // Open.
            new NpgsqlDataAdapter(Command(connection, sql, values)).Fill(table);
            return table;
        }
    }

    public int update(string sql, params object[] values)
    {
        using (var connection = new NpgsqlConnection(connectionString))
        {
            connection.Open();
            return Command(connection, sql, values).ExecuteNonQuery();
        }
    }
}
