/*
 * Names a column through the table alias SelectQuery picked for its path, written as
 * alias."column"; it counts as a lookup when its column references a table or is its table's
 * primary key.
 */
using Alsavia.SQL.Metadata;

namespace Alsavia.SQL.Elements.Terms
{
  public class ColumnTerm : Term
  {
    private readonly string mAlias;

    internal ColumnTerm(Column column, string alias)
    {
      Column = column;
      mAlias = alias;
    }

    public Column Column { get; }

    public override bool IsLookup => Column.ReferenceTable != null || Column == Column.Table.PrimaryKeyColumn;

    internal override void Write(SqlBuilder s)
    {
      s.Append(mAlias + ".\"" + Column.ColumnName + "\"");
    }
  }
}
