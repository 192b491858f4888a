/*
 * DataRow is a string-keyed dictionary of column values, and DataTable holds a list of column
 * names plus a list of such rows built by AddRow.
 */
using System.Collections.Generic;

/// <summary>
/// The dictionary representation of a database row.
/// </summary>
public class DataRow : Dictionary < string , object >
 {
  /// <summary>
  /// Reading a missing column returns null instead of throwing, and writing either adds the column
  /// or overwrites its value.
  /// </summary>
  public  object this [ string column ]
  {
   get
   {
    if ( ContainsKey ( column ) )
     return base [ column ] ;

    return null ;
   }

   set
   {
    if ( ContainsKey ( column ) )
     base [ column ] = value ;
    else
     Add ( column , value ) ;
   }
  }
 }

/// <summary>
/// Represents a table within a database.
/// </summary>
public class DataTable
 {
  public DataTable ( )
  {
   Columns = new List < string > ( ) ;
   Rows = new List < DataRow > ( ) ;

  }

  public List < string > Columns { get ; set ; }

  public List < DataRow > Rows { get ; set ; }

  public DataRow this [ int row ]
  {
   get
   {
    return Rows [ row ] ;
   }
  }

  public void AddRow ( object [ ] values )
  {
   // Values map to columns by position, so with duplicate column names such as ["a","a"] the later
   // value wins in the row.
   if ( values.Length != Columns.Count )
    throw new System.IndexOutOfRangeException ( "The number of values in the row must match the number of column" ) ;

   DataRow row = new DataRow ( ) ;
   for ( int i = 0 ; i < values.Length ; i++ )
    row [ Columns [ i ] ] = values [ i ] ;

   Rows.Add ( row ) ;
  }
 }
