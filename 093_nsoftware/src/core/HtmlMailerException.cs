/*
 * Maps numeric error codes to fixed English messages about MIME parts, files and busy state,
 * building the message on first request and keeping it in ct.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
	internal class HtmlMailerException : ips62c42b5
	{
		
		internal HtmlMailerException(int A_0) : base(A_0, (ips62c42b)null)
		{
		}
		
		public override ips62c42b ao()
		{
			// The text is built only once; later calls skip the switch and return the stored ct.
			if (ct == null)
			{
				switch (cs)
				{
					case 280: 
						ct = ips62c42b.a("Invalid PartIdx index.");
						break;
					
					case 281: 
						ct = ips62c42b.a("Unknown MIME type.");
						break;
					
					case 282: 
						ct = ips62c42b.a("No MIME-boundary found.");
						break;
					
					case 283: 
						ct = ips62c42b.a("No file given.");
						break;
					
					case 284: 
						ct = ips62c42b.a("Busy performing current action.");
						break;
					
					case 286: 
						ct = ips62c42b.a("Can't read from Message file.");
						break;
					
					// Any other code, such as 285, goes to base.ao(), and ct is then returned as
					// that call left it.
					default: 
						base.ao();
						break;
					
				}
			}
			ips62c42b message = ct;
			return message;
		}
	}
}
