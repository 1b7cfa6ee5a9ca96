/*
 * Exception carrying a numeric code whose message is built lazily, with four codec-related codes
 * mapped to fixed texts and any other code handed to the base class's ao.
 */
namespace nsoftware.core
{
	internal class CodecException : ips62c42b5
	{
		internal CodecException(int code) : base(code, null)
		{
		}
		
		public override nsoftware.core.j2cs.ips62c42b ao()
		{
			// The switch runs only while ct is still null.
			if (ct == null)
			{
				switch (cs)
				{
					case 445:  ct = nsoftware.core.j2cs.ips62c42b.a("Error encoding."); break;
					case 446:  ct = nsoftware.core.j2cs.ips62c42b.a("Error decoding."); break;
					case 447:  ct = nsoftware.core.j2cs.ips62c42b.a("No more data."); break;
					case 305:  ct = nsoftware.core.j2cs.ips62c42b.a("Unsupported version."); break;
					default:  base.ao(); break;
				}
			}
			return ct;
		}
	}
}
