/*
 * Kinds of column data; Utils maps each kind to a SQL type.
 */
namespace Alsavia.SQL.Metadata
{
  public enum DataKind
  {
    Unknown,
    Boolean,
    Date,
    Int,
    XmlNVarChar,
    Enum,
    EnumValue,
    ReferenceListItem,
    ReferenceListItems,
    CustomListItem,
    CustomListItems
  }
}
