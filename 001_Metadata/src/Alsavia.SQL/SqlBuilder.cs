using System.Text;

namespace Alsavia.SQL
{
  public class SqlBuilder
  {
    private readonly StringBuilder mText = new StringBuilder();

    internal SqlBuilder Append(string text)
    {
      mText.Append(text);
      return this;
    }

    public override string ToString()
    {
      return mText.ToString();
    }
  }
}
