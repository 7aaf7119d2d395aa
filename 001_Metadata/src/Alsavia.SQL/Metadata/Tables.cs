/*
 * Case-insensitive key-to-Table map; AddNewTable links each new table to this map and replaces any
 * table already under that key.
 */
using System;
using System.Collections.Generic;

namespace Alsavia.SQL.Metadata
{
  public class Tables : Dictionary<string, Table>
  {
    public Tables() : base(StringComparer.OrdinalIgnoreCase)
    {
    }

    public Table AddNewTable(string key, string tableName)
    {
      var table = new Table(this, key, tableName);
      this[key] = table;
      return table;
    }
  }
}
