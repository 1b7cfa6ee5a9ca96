/*
 * Declares a single check that decides, as a bool, whether a certificate is acceptable for a host.
 */
using nsoftware.core;
namespace nsoftware.core.j2cs {
	internal interface CertificateValidator {

		bool Validate(ips62c42r certificate, ips62c42b host);

	}

}
