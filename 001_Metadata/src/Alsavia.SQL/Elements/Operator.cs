/*
 * Like is written as LIKE; Equal and Within are both written as =.
 */
namespace Alsavia.SQL.Elements
{
  public enum Operator
  {
    Equal,
    Like,
    Within
  }
}
