/*
 * Supplies the message text for XML parser error codes, picking it from the inherited code cs on
 * the first call to ao and caching it in ct so later calls return the stored value. Codes 202
 * through 210 each map to one fixed text. Code 10201 gets a text and has its code rewritten. Any
 * other code is passed to the base class's ao.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class XmlParserError : ips62c42b5
    {
        /// <summary>
        /// The code and a null are passed to the base constructor; cs and ct are inherited, not
        /// declared here.
        /// </summary>
        internal XmlParserError(int A_0) : base(A_0, null)
        {
        }
        public override ips62c42b ao()
        {
            // The switch runs only while ct is still null, so once a message is set, later calls
            // skip both the lookup and the code rewrite.
            if (ct == null)
            {
                switch (cs)
                {
                    case 10201:
                    {
                        ct = ips62c42b.a("Unbalanced element tag.");
                        // After its text is set, 10201 is stored as 201, so cs reads 201 from then
                        // on.
                        cs = 201;
                        break;
                    }
                    case 202:
                    {
                        ct = ips62c42b.a("Unknown element prefix (can't find namespace).");
                        break;
                    }
                    case 203:
                    {
                        ct = ips62c42b.a("Unknown attribute prefix (can't find namespace).");
                        break;
                    }
                    case 204:
                    {
                        ct = ips62c42b.a("Invalid XML markup.");
                        break;
                    }
                    case 205:
                    {
                        ct = ips62c42b.a("Invalid end state for parser..");
                        break;
                    }
                    case 206:
                    {
                        ct = ips62c42b.a("Document contains unbalanced elements.");
                        break;
                    }
                    case 207:
                    {
                        ct = ips62c42b.a("Invalid XPath.");
                        break;
                    }
                    case 208:
                    {
                        ct = ips62c42b.a("No such child.");
                        break;
                    }
                    case 209:
                    {
                        ct = ips62c42b.a("Top element does not match start of path.");
                        break;
                    }
                    case 210:
                    {
                        ct = ips62c42b.a("DOM tree unavailable (set BuildDOM to true and reparse).");
                        break;
                    }
                    default:
                    {
                        // Codes with no case here, 201 among them, go to the base ao; its return
                        // value is dropped and ct is read afterwards.
                        base.ao();
                        break;
                    }
                }
            }
            ips62c42b message = ct;
            return message;
        }
    }
}
