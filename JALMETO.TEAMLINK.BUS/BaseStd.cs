/*
 * Base class that gives derived types one protected StringBuilder, which they can reuse and empty
 * between uses.
 */
using System.Text;

namespace JALMETO.TEAMLINK.BUS
{
    public class BaseStd
    {
        protected StringBuilder _sb = new StringBuilder();

        protected BaseStd()
        {
        }

        protected void BaseStdInit()
        {
        }

        protected void ClearSb()
        {
            if (_sb.Length > 0)
                _sb.Remove(0, _sb.Length);
        }
    }
}
