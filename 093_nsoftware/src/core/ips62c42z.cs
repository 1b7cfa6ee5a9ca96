/*
 * Maps certificate and store error codes to message text on demand, filling the shared ct field
 * only while it is null. Subclasses such as ips62c42ac check their own codes first and fall back
 * here, and codes not listed here pass on to ips62c42b5.
 */
namespace nsoftware.core
{
	internal class ips62c42z : ips62c42b5
	{
        
		internal ips62c42z(int code, nsoftware.core.j2cs.ips62c42b desc) : base(code, desc) {}
		internal ips62c42z(int code) : base(code, null) {}

		public override nsoftware.core.j2cs.ips62c42b ao()
		{
			// A ct that is already set skips the switch, so later calls return the text chosen
			// earlier.
			if (ct == null)
			{
				switch (cs)
				{
					case 10270: ct = nsoftware.core.j2cs.ips62c42b.a("to implement"); break; // STORE NAME
					case 10271: ct = nsoftware.core.j2cs.ips62c42b.a("The certificate store could not be opened."); break; // STORE OPEN
					case 10272: ct = nsoftware.core.j2cs.ips62c42b.a("The certificate could not be found."); break; // CERT NOT FOUND
					case 10273: ct = nsoftware.core.j2cs.ips62c42b.a("to implement"); break; // SELF SIGNED
					case 10274: ct = nsoftware.core.j2cs.ips62c42b.a("Can't get certificate chain"); break; // CHAIN
					case 10275: ct = nsoftware.core.j2cs.ips62c42b.a("to implement"); break; // CHAIN MISSING
					case 10276: ct = nsoftware.core.j2cs.ips62c42b.a("to implement"); break; // CERT HASH
					case 10283: ct = nsoftware.core.j2cs.ips62c42b.a("to implement"); break; // INVALID OCSP
					case 10284: ct = nsoftware.core.j2cs.ips62c42b.a("to implement"); break; // OCSP ACCESS
					case 10279: ct = nsoftware.core.j2cs.ips62c42b.a("to implement"); break; // INVALID CERT CHAIN
					case 10280: ct = nsoftware.core.j2cs.ips62c42b.a("The certificate could not be decoded"); break; // INVALID CERT
					case 10281: ct = nsoftware.core.j2cs.ips62c42b.a("Cannot find the security provider."); break; // SECURITY PROVIDER
					// The value base.ao() returns is ignored; this method returns whatever ct
					// holds after that call.
					default: base.ao(); break;
				}
			}

			return ct;
		}
	}
}
