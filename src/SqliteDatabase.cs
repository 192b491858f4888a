using System;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// A SQLite database in the player's data folder. On first use the file is copied there from
/// StreamingAssets, where the game ships it, so the shipped file is never written.
/// </summary>
public class SqliteDatabase
{
    private string path;

    public SqliteDatabase(string dbName)
    {
        path = Path.Combine(Application.persistentDataPath, dbName);
        string shipped = Path.Combine(Application.streamingAssetsPath, dbName);
        if (!File.Exists(path) && File.Exists(shipped))
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.Copy(shipped, path);
        }
    }

    /// <summary>
    /// One row per result row, under the result's column names; SQL NULL reads as null.
    /// </summary>
    public DataTable ExecuteQuery(string query)
    {
        DataTable table = new DataTable();
        Run(query, command =>
        {
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(reader.GetName(i));
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    table.AddRow(values);
                }
            }
        });
        return table;
    }

    public void ExecuteNonQuery(string query)
    {
        Run(query, command => command.ExecuteNonQuery());
    }

    /// <summary>
    /// SQLite's failures, a missing file or bad SQL, come out as SqliteException with its message.
    /// </summary>
    private void Run(string query, Action<SqliteCommand> execute)
    {
        string connection = new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWrite, Pooling = false }.ToString();
        try
        {
            using (SqliteConnection db = new SqliteConnection(connection))
            {
                db.Open();
                using (SqliteCommand command = db.CreateCommand())
                {
                    command.CommandText = query;
                    execute(command);
                }
            }
        }
        catch (Microsoft.Data.Sqlite.SqliteException e)
        {
            throw new SqliteException(e.Message);
        }
    }
}
