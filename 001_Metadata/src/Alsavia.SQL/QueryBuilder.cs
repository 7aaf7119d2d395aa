/*
 * Supplies tables, the path separator and condition writing to SelectQuery. It uses its own tables
 * once AddTable has run, and otherwise those of MetadataBase.Current, which InitTables must have
 * set. Subclasses shape how conditions are written through three virtual hooks.
 */
using Alsavia.SQL.Elements;
using Alsavia.SQL.Elements.Terms;
using Alsavia.SQL.Metadata;

namespace Alsavia.SQL
{
  public class QueryBuilder
  {
    private Tables mTables;

    public QueryBuilder() : this('.')
    {
    }

    public QueryBuilder(char pathSeparator)
    {
      PathSeparator = pathSeparator;
    }

    internal char PathSeparator { get; }

    internal Tables Tables => mTables ?? MetadataBase.Current.Tables;

    public SelectQuery RootQuery { get; internal set; }

    public Table AddTable(string tableName, params string[] columnNames)
    {
      // The entity name and the table name are both set to the given name.
      mTables = mTables ?? new Tables();
      var table = mTables.AddNewTable(tableName, tableName);

      foreach (var columnName in columnNames)
      {
        table.AddNewColumn(columnName);
      }

      return table;
    }

    protected virtual bool ColumnUsesRecursion(ColumnTerm columnTerm)
    {
      return false;
    }

    protected virtual Expression NormWithin(Expression expression)
    {
      return expression;
    }

    protected virtual void WriteExpressionTerm(SqlBuilder s, Expression expression, Term term)
    {
      term.Write(s);
    }

    internal void WriteExpression(SqlBuilder s, Expression expression)
    {
      // Within goes through NormWithin unless the left column uses recursion. A left term that is
      // not a column is passed as null, and a null result keeps the original expression.
      if (expression.Operator == Operator.Within && !ColumnUsesRecursion(expression[0] as ColumnTerm))
      {
        expression = NormWithin(expression) ?? expression;
      }

      WriteExpressionTerm(s, expression, expression[0]);
      s.Append(expression.Operator == Operator.Like ? " LIKE " : " = ");
      WriteExpressionTerm(s, expression, expression[1]);
    }
  }
}
