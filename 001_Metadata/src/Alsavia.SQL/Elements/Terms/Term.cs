/*
 * Base of every SQL fragment, each of which writes itself into a SqlBuilder. The + operator and
 * Escape build a private SqlText, which writes strings as given and nested terms through their own
 * Write.
 */
namespace Alsavia.SQL.Elements.Terms
{
  public abstract class Term
  {
    public virtual bool IsLookup => false;

    internal abstract void Write(SqlBuilder s);

    public static Term operator +(Term term, string text)
    {
      return new SqlText("(", term, " + ", new Constant { Value = text }, ")");
    }

    public Term Escape()
    {
      // [ is replaced first so that the brackets added around % and _ are not escaped again; LIKE
      // then matches all three characters literally.
      return new SqlText("REPLACE(REPLACE(REPLACE(", this, ", '[', '[[]'), '%', '[%]'), '_', '[_]')");
    }

    private class SqlText : Term
    {
      private readonly object[] mParts;

      public SqlText(params object[] parts)
      {
        mParts = parts;
      }

      internal override void Write(SqlBuilder s)
      {
        foreach (var part in mParts)
        {
          var term = part as Term;

          if (term != null)
          {
            term.Write(s);
          }
          else
          {
            s.Append((string)part);
          }
        }
      }
    }
  }
}
