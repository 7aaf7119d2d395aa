/*
 * Holds the metadata for one column: its SQL type, caption, list settings and display flags. All
 * of these can be set after construction, but Table and ColumnName are fixed. A non-null ParentKey
 * makes HasParentColumn true. Reference lookups and foreign keys go through the owning Table.
 */
namespace Alsavia.SQL.Metadata
{
  public class Column
  {
    internal Column(Table table, string columnName)
    {
      Table = table;
      ColumnName = columnName;
    }

    public Table Table { get; }

    public string ColumnName { get; }

    public string SqlType { get; set; }

    public string ParentKey { get; set; }

    public bool HasParentColumn => ParentKey != null;

    public DataKind DataKind { get; set; }

    public string Category { get; set; }

    public string Caption { get; set; }

    public string CaptionOverride { get; set; }

    public bool IsMultiSelect { get; set; }

    public bool IsConfidential { get; set; }

    public bool IsSummaryField { get; set; }

    public bool IsMatchingField { get; set; }

    public bool OfficeUseOnly { get; set; }

    public bool Archived { get; set; }

    public string ListItems { get; set; }

    public int ListID { get; set; }

    /// <summary>
    /// This value is not stored on the column; each read asks the owning Table again.
    /// </summary>
    public Table ReferenceTable => Table.GetReferenceTable(this);

    public void AddForeignKey(string referenceTableKey, string columnKey)
    {
      // MemberwiseClone makes a shallow copy, so columnKey gets its own Column object that shares
      // this Table, and that copy is in place before Table.AddForeignKey runs.
      Table.Columns[columnKey] = (Column)MemberwiseClone();
      Table.AddForeignKey(referenceTableKey, columnKey);
    }
  }
}
