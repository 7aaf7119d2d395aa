// Stand-in for SQL Server: System.Data.SqlClient's SqlConnection, handing each call on to Npgsql
// and the local PostgreSQL that start.sh loads with the Bacchus database.
using System.Data.Common;
using Npgsql;

namespace System.Data.SqlClient
{
  public class SqlConnection : DbConnection
  {
    private readonly NpgsqlConnection mConnection;

    public SqlConnection(string connectionString)
    {
      // Unlike System.Data.SqlClient's SqlConnection, which talks to SQL Server, this passes the
      // string to Npgsql, so the connection keywords and every command's SQL follow PostgreSQL.
      mConnection = new NpgsqlConnection(connectionString);
    }

    public override string ConnectionString
    {
      get { return mConnection.ConnectionString; }
      set { mConnection.ConnectionString = value; }
    }

    public override string Database => mConnection.Database;

    public override string DataSource => mConnection.DataSource;

    public override string ServerVersion => mConnection.ServerVersion;

    public override ConnectionState State => mConnection.State;

    public override void ChangeDatabase(string databaseName) => mConnection.ChangeDatabase(databaseName);

    public override void Open() => mConnection.Open();

    public override void Close() => mConnection.Close();

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => mConnection.BeginTransaction(isolationLevel);

    protected override DbCommand CreateDbCommand() => mConnection.CreateCommand();

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        mConnection.Dispose();
      }

      base.Dispose(disposing);
    }
  }
}
