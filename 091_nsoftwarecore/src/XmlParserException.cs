/*
 * Turns numeric XML parser error codes into fixed messages, built on the first getMessage call and
 * kept in the inherited message field.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>
	///   The exception that is thrown when the component's XML parser reports an error.
	/// </summary>
	internal class XmlParserException : ComponentException
	{
		/// <summary>
		/// Passes a null message so getMessage builds the text from the code.
		/// </summary>
		internal XmlParserException(int code) : base(code, (JString)null)
		{
		}

		public override JString getMessage()
		{
			if (message == null)
			{
				switch (code)
				{
					case 10201:
						message = JString.Create("Unbalanced element tag.");
						// Code 10201 gets the unbalanced-tag text and is changed to 201, so the
						// exception reports 201 after the first getMessage call.
						code = 201;
						break;
					case 202:
						message = JString.Create("Unknown element prefix (can't find namespace).");
						break;
					case 203:
						message = JString.Create("Unknown attribute prefix (can't find namespace).");
						break;
					case 204:
						message = JString.Create("Invalid XML markup.");
						break;
					case 205:
						message = JString.Create("Invalid end state for parser..");
						break;
					case 206:
						message = JString.Create("Document contains unbalanced elements.");
						break;
					case 207:
						message = JString.Create("Invalid XPath.");
						break;
					case 208:
						message = JString.Create("No such child.");
						break;
					case 209:
						message = JString.Create("Top element does not match start of path.");
						break;
					case 210:
						message = JString.Create("DOM tree unavailable (set BuildDOM to true and reparse).");
						break;
					default:
						// Other codes fall back to the base getMessage, and its return value is
						// not used.
						base.getMessage();
						break;
				}
			}
			return message;
		}
	}
}
