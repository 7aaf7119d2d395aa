/*
 * Collects SQL text; terms append their fragments in order and ToString returns the whole
 * statement.
 */
using System.Text;

namespace Alsavia.SQL
{
  public class SqlBuilder
  {
    private readonly StringBuilder mText = new StringBuilder();

    internal void Append(string text)
    {
      mText.Append(text);
    }

    public override string ToString()
    {
      return mText.ToString();
    }
  }
}
