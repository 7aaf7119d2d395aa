/*
 * Maps a DataKind to its SQL type name and tells which kinds are list-item lookups. Kinds not
 * named in the switch, including Unknown, Enum and XmlNVarChar, become nvarchar.
 */
using Alsavia.SQL.Metadata;

namespace AlsaviaQuality.Utilities
{
  public static class Utils
  {
    public static string ToSqlType(DataKind dataKind)
    {
      switch (dataKind)
      {
        case DataKind.Boolean:
          return "bit";
        case DataKind.Date:
          return "datetime";
        case DataKind.Int:
        case DataKind.ReferenceListItem:
        case DataKind.CustomListItem:
          return "int";
        default:
          return "nvarchar";
      }
    }

    /// <summary>
    /// Single and multiple list-item kinds both count as lookups.
    /// </summary>
    public static bool IsLookup(DataKind dataKind)
    {
      return dataKind == DataKind.ReferenceListItem || dataKind == DataKind.ReferenceListItems
        || dataKind == DataKind.CustomListItem || dataKind == DataKind.CustomListItems;
    }
  }
}
