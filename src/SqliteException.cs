/*
 * Exception carrying only a message, which it passes to the base Exception.
 */
using System ;

public class SqliteException : Exception
{
 public SqliteException ( string message ) : base ( message )
 {
 }
}
