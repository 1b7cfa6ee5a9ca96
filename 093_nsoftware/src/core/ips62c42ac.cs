/*
 * Gives code 10144 a certificate-selection message, kept in ct once set, and leaves every other
 * code to the ips62c42z lookup.
 */
namespace nsoftware.core
{
	internal class ips62c42ac : ips62c42z
	{
		internal ips62c42ac(int code, nsoftware.core.j2cs.ips62c42b desc) : base(code, desc) {}
		
		public override nsoftware.core.j2cs.ips62c42b ao()
		{
			if (ct == null)
			{
				switch (cs)
				{
					case 10144: ct = nsoftware.core.j2cs.ips62c42b.a("No certificate selected.  Please select a certificate first."); break; // NONE SELECTED
					default: base.ao(); break;
				}
			}

			return ct;
		}
	}
}
