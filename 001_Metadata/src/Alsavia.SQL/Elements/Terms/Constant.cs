/*
 * Literal SQL value: a string is quoted with inner quotes doubled, so it's becomes 'it''s';
 * anything else uses invariant-culture formatting.
 */
using System;
using System.Globalization;

namespace Alsavia.SQL.Elements.Terms
{
  public class Constant : Term
  {
    public object Value { get; set; }

    internal override void Write(SqlBuilder s)
    {
      var text = Value as string;
      s.Append(text != null ? "'" + text.Replace("'", "''") + "'" : Convert.ToString(Value, CultureInfo.InvariantCulture));
    }
  }
}
