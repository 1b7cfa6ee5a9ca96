/*
 * Licenses components through LicenseProvider. At runtime, a key saved in the context, or one
 * fetched from ips62c42v.a when nothing is saved and no entry assembly exists, becomes an
 * ips62c42at. Otherwise a fetched key is saved and an ips62c42at built from null is returned.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using nsoftware.core;

namespace nsoftware.IPWorksSSL
{
	class HtmlmailersExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions)
		{
			int rc = 0;
			ips62c42at result = null;
			// A null context yields a null license rather than an exception.
			if (context == null)
				return result;
			else if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				string skey = context.GetSavedLicenseKey(type, null);
				if (skey == null && Assembly.GetEntryAssembly() == null)
					skey = ips62c42v.a(42, type, ref rc);
				if (skey != null)
					result = new ips62c42at(ips62c42e.b(nsoftware.core.j2cs.ips62c42b.a(skey + "\0")));
				ips62c42v.a(42, type, result);
				if (result != null)
					return result;
			}
			// This is reached in design mode or when runtime produced no license; fetch failures
			// are swallowed, so the null-keyed license below is still returned.
			if (result == null)
			{
				String rkey = null;
				try
				{
					rkey = ips62c42v.a(42, type, ref rc);
				}
				catch (Exception)
				{ }
				if (rkey != null)
					context.SetSavedLicenseKey(type, rkey);
			}
			result = new ips62c42at(null);
			return result;
		}
	}
}
