/*
 * Maps the numeric HTML-mailer error codes to readable text, filling the inherited message field
 * on first request.
 */
using System.Windows.Forms;

using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class HtmlmailerException : IPWorksException
	{
		/// <summary>
		/// Passes a null message so that GetMessage derives the text from the code.
		/// </summary>
		internal HtmlmailerException(int A_0) : base(A_0, (JavaString)null)
		{
		}

		public override JavaString GetMessage()
		{
			// Text is built only while message is null, so an existing message is returned
			// unchanged.
			if (message == null)
			{
				switch (code)
				{
				    case 280:
					    message = JavaString.FromString("Invalid PartIdx index.");
					    break;
				    case 281:
					    message = JavaString.FromString("Unknown MIME type.");
					    break;
				    case 282:
					    message = JavaString.FromString("No MIME-boundary found.");
					    break;
				    case 283:
					    message = JavaString.FromString("No file given.");
					    break;
				    case 284:
					    message = JavaString.FromString("Busy performing current action.");
					    break;
				    case 286:
					    message = JavaString.FromString("Can't read from Message file.");
					    break;
				    // Code 285 and unlisted codes go to the base implementation; its return value
				    // is ignored, and the message field is returned afterward.
				    default:
					    base.GetMessage();
					    break;
				}
			}
			JavaString d = message;
			return d;
		}
	}
}
