/*
 * Reads and writes a local SQLite word database through one shared connection. Best times are
 * stored as text per pack name, and each language table's rows are split into ten equal ranges,
 * one per pack, chosen by the pack's number.
 */
using System.Collections.Generic;
using UnityEngine;

public class SqliteManager
{

    int NumberOfPuzzles;
    private string query = string.Empty;
    private SqliteDatabase sqlDB = new SqliteDatabase("WordsDatabase.sqlite");
    private List<string> packs = new List<string>();


    public SqliteManager()
    {

    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL string literal; null
    /// passes through as null.
    /// </summary>
    private static string Escape(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    public void SetBestTime(string Pack, string time)
    {
        query = "UPDATE BestTimeTable SET BestTime= '" + Escape(time) + "' WHERE PackName= '" + Escape(Pack) + "'";
        sqlDB.ExecuteNonQuery(query);
    }

    public string getBestTime(string Pack)
    {
        string ret = "0";

        query = "SELECT PackName, BestTime FROM BestTimeTable";
        DataTable dt = sqlDB.ExecuteQuery(query);

        // Only the first ten rows are examined, one per pack; with no match the method returns
        // "0".
        for(int i=0;i<10;i++)
        {
            if(dt.Rows[i]["PackName"].ToString().Equals(Pack) && dt.Rows[i]["BestTime"]!=null )
            {
                ret = dt.Rows[i]["BestTime"].ToString();
                break;
            }
        }

        return ret;
        
    }

    public List<string> getWordsOfPack(string packName)
    {
        string Language = string.Empty;
        // Checked in order, so if lang contained several names the last match wins; with no match
        // the table name stays empty.
        if (UnlockSettings.lang.Contains("English")) Language = "EnglishTable";
        if (UnlockSettings.lang.Contains("Spanish")) Language = "SpanishTable";
        if (UnlockSettings.lang.Contains("French")) Language = "FrenchTable";
        if (UnlockSettings.lang.Contains("German")) Language = "GermanTable";
        List<string> ret = new List<string>();
        query = "SELECT * FROM "+Language; 
        DataTable FullTable = sqlDB.ExecuteQuery(query);
        DataRow row = new DataRow();
        int rowcount = FullTable.Rows.Count;
        int start = 0;
        int end = 0;

        // Tested first because "Pack10" ends in "0", which the last-character rule would read as
        // pack zero.
        if(packName.Contains("10"))
        {
            start = (10 * rowcount / 10) - rowcount / 10;
            end = (start + rowcount / 10) - 1;
        }
        else
        {
            // Pack n takes the nth tenth of the rows: with 200 rows, "Pack3" gives start 3*200/10
            // - 20 = 40 and end 59, and pack 10 gives 180 to 199.
            start = (int.Parse(packName.Substring(packName.Length - 1, 1)) * rowcount / 10) - rowcount / 10;
            end = (start + rowcount / 10) - 1;
        }
       
        string value = string.Empty;
        for (int i = start; i <= end;i++ )
        {
            row = FullTable.Rows[i];
            value = row["FIELD1"].ToString();
            ret.Add(value);
        }
       
        return ret;
    }
}
