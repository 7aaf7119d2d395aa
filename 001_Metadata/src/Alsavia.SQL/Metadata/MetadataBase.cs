/*
 * Loads the dbo schema into Tables and builds reference-count queries. InitTables must run first:
 * it keeps the connection, starts a new Tables and makes this instance Current for QueryBuilder.
 * It then loads columns, then xml sub-columns unless UserInterfaceOnly is set, and keys last,
 * because keys look up tables and columns that are already loaded. Subclasses can change how table
 * names become keys and can replace each load step. AddTableKey and AddColumnKey file an existing
 * table or column under another key, so one object can appear under several keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Alsavia.SQL.Elements.Terms;

namespace Alsavia.SQL.Metadata
{
  public class MetadataBase
  {
    private DbConnection mConnection;

    internal static MetadataBase Current { get; private set; }

    public Tables Tables { get; private set; } = new Tables();

    public void InitTables(SqlConnection sqlConnection, MetadataOptions metadataOptions)
    {
      mConnection = sqlConnection;
      Tables = new Tables();
      Current = this;
      InitTableColumns(metadataOptions);

      if ((metadataOptions & MetadataOptions.UserInterfaceOnly) == 0)
      {
        // Distinct is needed because one column can sit under several keys. ToList fixes the set
        // before the loop, so columns an override adds cannot disturb the enumeration.
        var xmlColumns = Tables.Values.SelectMany(x => x.Columns.Values).Where(x => x.SqlType == "xml").Distinct().ToList();
        foreach (var column in xmlColumns)
        {
          InitXmlColumns(column, null, metadataOptions);
        }
      }

      InitForeignKeys(metadataOptions);
    }

    protected virtual string GetTableKey(string tableName)
    {
      return tableName;
    }

    protected virtual void InitTableColumns(MetadataOptions metadataOptions)
    {
      // Rows are ordered by table and column position, so each table receives its columns in
      // declared order.
      const string sql = "SELECT TABLE_NAME, COLUMN_NAME, DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS"
        + " WHERE TABLE_SCHEMA = 'dbo' ORDER BY TABLE_NAME, ORDINAL_POSITION";

      foreach (DataRow row in SelectQuery.Execute(mConnection, sql).Rows)
      {
        var tableName = row[0].ToString();
        var tableKey = GetTableKey(tableName);

        if (!Tables.TryGetValue(tableKey, out var table))
        {
          table = Tables.AddNewTable(tableKey, tableName);
        }

        table.AddNewColumn(row[1].ToString()).SqlType = row[2].ToString();
      }
    }

    protected virtual void InitForeignKeys(MetadataOptions metadataOptions)
    {
      // Returns one row per column of each dbo primary or foreign key: the table, the column and,
      // for foreign keys only, the table owning the referenced constraint; for primary keys the
      // LEFT JOINs leave that third value null.
      const string sql = "SELECT k.TABLE_NAME, k.COLUMN_NAME, p.TABLE_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS c"
        + " JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE k"
        + " ON k.CONSTRAINT_SCHEMA = c.CONSTRAINT_SCHEMA AND k.CONSTRAINT_NAME = c.CONSTRAINT_NAME"
        + " LEFT JOIN INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS r"
        + " ON r.CONSTRAINT_SCHEMA = c.CONSTRAINT_SCHEMA AND r.CONSTRAINT_NAME = c.CONSTRAINT_NAME"
        + " LEFT JOIN INFORMATION_SCHEMA.TABLE_CONSTRAINTS p"
        + " ON p.CONSTRAINT_SCHEMA = r.UNIQUE_CONSTRAINT_SCHEMA AND p.CONSTRAINT_NAME = r.UNIQUE_CONSTRAINT_NAME"
        + " WHERE c.TABLE_SCHEMA = 'dbo' AND c.CONSTRAINT_TYPE IN ('PRIMARY KEY', 'FOREIGN KEY')";

      foreach (DataRow row in SelectQuery.Execute(mConnection, sql).Rows)
      {
        var table = Tables[GetTableKey(row[0].ToString())];

        if (row[2] is DBNull)
        {
          // Each call replaces the previous key, so a table keeps only one primary-key column.
          table.AddPrimaryKey(row[1].ToString());
        }
        else
        {
          table.AddForeignKey(GetTableKey(row[2].ToString()), row[1].ToString());
        }
      }
    }

    public virtual void InitXmlColumns(Column parentColumn, string xmlSchemaCollectionName, MetadataOptions metadataOptions)
    {
    }

    public DataRowCollection GetRows(SelectQuery query)
    {
      return query.GetDataTable(mConnection).Rows;
    }

    /// <summary>
    /// Makes one COUNT(*) select per column that references the target table and joins them with
    /// UNION ALL. Each result row holds a 'table.column' label and the number of rows holding any
    /// of the ids, as in WHERE "col" IN (3, 5) for ids 3 and 5. Columns with a parent column are
    /// skipped, and the result is null when nothing refers to the target.
    /// </summary>
    public SelectQuery GetUnionRefCheck(string targetEntityName, int[] ids)
    {
      var targetTable = Tables[targetEntityName];
      var checks = new List<string>();

      foreach (var table in Tables.Values.Distinct())
      {
        foreach (var column in table.Columns.Values.Distinct())
        {
          if (!column.HasParentColumn && column.ReferenceTable == targetTable)
          {
            checks.Add(string.Format("SELECT '{0}.{1}', COUNT(*) FROM \"{0}\" WHERE \"{1}\" IN ({2})",
              table.TableName, column.ColumnName, string.Join(", ", ids)));
          }
        }
      }

      return checks.Count > 0 ? new SelectQuery(string.Join(" UNION ALL ", checks)) : null;
    }

    public void AddTableKey(string tableKey, string newKey)
    {
      Tables[newKey] = Tables[tableKey];
    }

    public void AddColumnKey(Table table, string columnKey, string newKey)
    {
      table.Columns[newKey] = table[columnKey];
    }
  }
}
