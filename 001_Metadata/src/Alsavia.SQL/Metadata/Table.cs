/*
 * Holds one table's columns, primary key and foreign keys. Columns are found by name
 * case-insensitively, and SetPropertyName files an existing column under a second key. Keys keep
 * column names, and a foreign key keeps the referenced table's key, which GetReferenceTable
 * resolves through the owning Tables on request.
 */
using System;
using System.Collections.Generic;

namespace Alsavia.SQL.Metadata
{
  public class Table
  {
    private readonly Tables mTables;
    private readonly List<Key> mForeignKeys = new List<Key>();
    private Key mPrimaryKey;

    internal Table(Tables tables, string entityName, string tableName)
    {
      mTables = tables;
      EntityName = entityName;
      TableName = tableName;
    }

    public string EntityName { get; }

    internal string TableName { get; }

    public Dictionary<string, Column> Columns { get; } = new Dictionary<string, Column>(StringComparer.OrdinalIgnoreCase);

    public Column this[string columnKey] => Columns[columnKey];

    /// <summary>
    /// Null until AddPrimaryKey has been called.
    /// </summary>
    internal Column PrimaryKeyColumn => mPrimaryKey == null ? null : this[mPrimaryKey.ColumnNames[0]];

    public Column AddNewColumn(string columnName)
    {
      var column = new Column(this, columnName);
      Columns[columnName] = column;
      return column;
    }

    public Column AddNewColumn(string columnName, string sqlType, bool isNullable, int length, int precision, int scale)
    {
      var column = AddNewColumn(columnName);
      column.SqlType = sqlType;
      return column;
    }

    public void AddPrimaryKey(string columnName)
    {
      mPrimaryKey = new Key(columnName, null);
    }

    public void AddForeignKey(string referenceTableKey, string columnName)
    {
      var column = this[columnName];
      // Any earlier foreign key on the same Column object is dropped first, so each column keeps
      // at most one foreign key and the latest one wins.
      mForeignKeys.RemoveAll(x => this[x.ColumnNames[0]] == column);
      mForeignKeys.Add(new Key(columnName, referenceTableKey));
    }

    public Key FindKey(string columnName)
    {
      return FindKey(this[columnName]);
    }

    internal Key FindKey(Column column)
    {
      return mForeignKeys.Find(x => this[x.ColumnNames[0]] == column);
    }

    public void SetPropertyName(string columnName, string propertyName)
    {
      Columns[propertyName] = this[columnName];
    }

    /// <summary>
    /// Null when the column has no foreign key or when its referenced key is missing from Tables.
    /// </summary>
    internal Table GetReferenceTable(Column column)
    {
      var key = FindKey(column);
      Table table = null;

      if (key != null)
      {
        mTables.TryGetValue(key.ReferenceTableKey, out table);
      }

      return table;
    }
  }
}
