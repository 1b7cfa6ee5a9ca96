/*
 * Maps numeric XML parser and XPath error codes to message text. The message is built once, on
 * first request, and cached in the inherited aw field. Codes other than 201–210 and 10201 are
 * handed to the base class.
 */
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
	internal class ipw61c54e : ipw61c54b
	{
		/// <summary>
		/// Passes null so that no message exists yet; a() fills it in on demand.
		/// </summary>
		internal ipw61c54e(int errorCode) : base(errorCode, (ipw61c54f)null)
		{
		}

		public override ipw61c54f a()
		{
			// Once aw is set, later calls return it without looking at av again.
			if (aw == null)
			{
				switch (av)
				{
					case 10201:
					case 201:
					{
						aw = ipw61c54f.a("Unbalanced element tag.");
						// Normalizes 10201 to 201, so after the first call av reads 201 for both
						// codes.
						av = 201;
						return aw;
					}

					case 202:
					{
						aw = ipw61c54f.a("Unknown element prefix (can't find namespace).");
						return aw;
					}

					case 203:
					{
						aw = ipw61c54f.a("Unknown attribute prefix (can't find namespace).");
						return aw;
					}

					case 204:
					{
						aw = ipw61c54f.a("Invalid XML markup.");
						return aw;
					}

					case 205:
					{
						aw = ipw61c54f.a("Invalid end state for parser..");
						return aw;
					}

					case 206:
					{
						aw = ipw61c54f.a("Document contains unbalanced elements.");
						return aw;
					}

					case 207:
					{
						aw = ipw61c54f.a("Invalid XPath.");
						return aw;
					}

					case 208:
					{
						aw = ipw61c54f.a("No such child.");
						return aw;
					}

					case 209:
					{
						aw = ipw61c54f.a("Top element does not match start of path.");
						return aw;
					}

					case 210:
					{
						aw = ipw61c54f.a("DOM tree unavailable (set BuildDOM to true and reparse).");
						return aw;
					}
				}
				// Any other code goes to the base lookup, and aw is returned as that call leaves
				// it.
				base.a();
			}

			return aw;
		}
	}
}
