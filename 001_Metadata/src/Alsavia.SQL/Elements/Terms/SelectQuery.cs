/*
 * Builds a SELECT from dotted column paths and runs it through ADO.NET. The indexer resolves a
 * path to a ColumnTerm, asking GetAlias for one alias per path prefix, and GetAlias grows the FROM
 * text with joins as it goes. SelectAs collects output columns and Where holds one condition.
 * WriteQuery then joins SELECT, FROM and WHERE, handing the condition to the QueryBuilder. A query
 * made from SQL text writes only that text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using Alsavia.SQL.Metadata;

namespace Alsavia.SQL.Elements.Terms
{
  public class SelectQuery : Term
  {
    private readonly QueryBuilder mBuilder;
    /// <summary>
    /// Outermost query, or this one; its counter numbers the aliases of every query that shares it,
    /// so no alias number is reused among them.
    /// </summary>
    private readonly SelectQuery mRootQuery;
    /// <summary>
    /// When set, WriteQuery writes only this text and ignores selections, FROM and Where.
    /// </summary>
    private readonly string mSql;
    private readonly List<KeyValuePair<Term, string>> mSelect = new List<KeyValuePair<Term, string>>();
    private readonly Dictionary<string, string> mAliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    private readonly StringBuilder mFrom = new StringBuilder();
    private int mAliasCount;

    public SelectQuery(QueryBuilder queryBuilder) : this(queryBuilder, null)
    {
    }

    public SelectQuery(QueryBuilder queryBuilder, SelectQuery rootQuery)
    {
      mBuilder = queryBuilder;
      mRootQuery = rootQuery ?? this;

      if (rootQuery == null)
      {
        queryBuilder.RootQuery = this;
      }
    }

    internal SelectQuery(string sql)
    {
      mSql = sql;
    }

    public Expression Where { get; set; }

    public ColumnTerm this[string path]
    {
      get
      {
        // Example: "A.B.C" maps A to t0, maps the table that column B references to t1 through a
        // LEFT JOIN, and returns column C with alias t1.
        var parts = path.Split(mBuilder.PathSeparator);
        var key = parts[0];
        var table = mBuilder.Tables[key];
        var alias = GetAlias(key, table, null, null);

        // Each middle part must be a column that references a table, and a path needs at least a
        // table key and a column name.
        for (var i = 1; i < parts.Length - 1; i++)
        {
          var column = table[parts[i]];
          key += mBuilder.PathSeparator + parts[i];
          table = column.ReferenceTable;
          alias = GetAlias(key, table, alias, column);
        }

        return new ColumnTerm(table[parts[parts.Length - 1]], alias);
      }
    }

    public void SelectAs(Term term, string alias)
    {
      mSelect.Add(new KeyValuePair<Term, string>(term, alias));
    }

    public void SelectPath(string path)
    {
      SelectAs(this[path], null);
    }

    public DataTable GetDataTable(string connectionString)
    {
      using (var connection = new SqlConnection(connectionString))
      {
        connection.Open();
        return GetDataTable(connection);
      }
    }

    internal DataTable GetDataTable(DbConnection connection)
    {
      return Execute(connection, ToString());
    }

    /// <summary>
    /// The connection must already be open; every row is read into a new DataTable.
    /// </summary>
    internal static DataTable Execute(DbConnection connection, string sql)
    {
      using (var command = connection.CreateCommand())
      {
        command.CommandText = sql;

        using (var reader = command.ExecuteReader())
        {
          var table = new DataTable();
          table.Load(reader);
          return table;
        }
      }
    }

    public override string ToString()
    {
      var s = new SqlBuilder();
      WriteQuery(s);
      return s.ToString();
    }

    internal override void Write(SqlBuilder s)
    {
      // The parentheses let the query serve as a subquery term.
      s.Append("(");
      WriteQuery(s);
      s.Append(")");
    }

    private void WriteQuery(SqlBuilder s)
    {
      if (mSql != null)
      {
        s.Append(mSql);
        return;
      }

      s.Append("SELECT ");

      for (var i = 0; i < mSelect.Count; i++)
      {
        s.Append(i > 0 ? ", " : string.Empty);
        mSelect[i].Key.Write(s);
        s.Append(mSelect[i].Value != null ? " AS \"" + mSelect[i].Value + "\"" : string.Empty);
      }

      s.Append(" FROM " + mFrom);

      if (Where != null)
      {
        s.Append(" WHERE ");
        mBuilder.WriteExpression(s, Where);
      }
    }

    /// <summary>
    /// A null column marks a root table: the first is written bare and later ones follow CROSS
    /// JOIN. Otherwise a LEFT JOIN matches the new table's primary key, which must exist, to the
    /// parent alias's column, as t1.&lt;key&gt; = t0.&lt;column&gt;.
    /// </summary>
    private string GetAlias(string key, Table table, string parentAlias, Column column)
    {
      if (!mAliases.TryGetValue(key, out var alias))
      {
        alias = "t" + mRootQuery.mAliasCount++;
        mAliases[key] = alias;

        if (column == null)
        {
          mFrom.Append(mFrom.Length > 0 ? " CROSS JOIN " : string.Empty).AppendFormat("\"{0}\" {1}", table.TableName, alias);
        }
        else
        {
          mFrom.AppendFormat(" LEFT JOIN \"{0}\" {1} ON {1}.\"{2}\" = {3}.\"{4}\"",
            table.TableName, alias, table.PrimaryKeyColumn.ColumnName, parentAlias, column.ColumnName);
        }
      }

      return alias;
    }
  }
}
