/*
 * One-column key; a null ReferenceTableKey marks a primary key, and otherwise it names the
 * referenced table's key.
 */
namespace Alsavia.SQL.Metadata
{
  public class Key
  {
    internal Key(string columnName, string referenceTableKey)
    {
      ColumnNames = new[] { columnName };
      ReferenceTableKey = referenceTableKey;
    }

    public string[] ColumnNames { get; }

    internal string ReferenceTableKey { get; }
  }
}
