/*
 * Declares the option enums of the Htmlmailers component: authentication mechanism, firewall type,
 * importance, priority, sensitivity, certificate store type and SSL start mode. Every member has
 * an explicit integer value counting up from zero, so reordering members does not change their
 * numbers.
 */
using System.Net.Sockets;
using nsoftware.core;


namespace nsoftware.IPWorksSSL {
	public enum HtmlmailersAuthMechanisms
	{
		amUserPassword = 0,
		amCRAMMD5 = 1,
	}
	public enum HtmlmailersFirewallTypes
	{
		fwNone = 0,
		fwTunnel = 1,
		fwSOCKS4 = 2,
		fwSOCKS5 = 3,
	}
	public enum HtmlmailersImportances
	{
		miUnspecified = 0,
		miHigh = 1,
		miNormal = 2,
		miLow = 3,
	}
	public enum HtmlmailersPriorities
	{
		epUnspecified = 0,
		epNormal = 1,
		epUrgent = 2,
		epNonUrgent = 3,
	}
	public enum HtmlmailersSensitivities
	{
		esUnspecified = 0,
		esPersonal = 1,
		esPrivate = 2,
		esCompanyConfidential = 3,
	}
	public enum HtmlmailersSSLCertStoreTypes
	{
		sstUser = 0,
		sstMachine = 1,
		sstPFXFile = 2,
		sstPFXBlob = 3,
		sstPEMKey = 4,
	}
	public enum HtmlmailersSSLStartModes
	{
		sslAutomatic = 0,
		sslImplicit = 1,
		sslExplicit = 2,
		sslNone = 3,
	}
}
