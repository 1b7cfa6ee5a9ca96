/*
 * Reads and updates application-state settings through ApplicationStateDAM, which each instance
 * creates in its constructor and releases in Dispose. Get returns the table from the data layer,
 * or null when the call fails or yields no rows. Update first requires the current user to be the
 * Super Administrator, then validates six email and firewall strings and maps the firewall type
 * code to a name. It then writes everything in one data-layer call. After a successful write it
 * replaces the appState entry in the ASP.NET Application collection and validates the license, so
 * it needs a live HttpContext.
 */
namespace JALMETO.TEAMLINK.BUS 
{
	using System;
	using System.Data;
	using System.Web;

	using JALMETO.TEAMLINK.COMMON;
	using JALMETO.TEAMLINK.DATA;

	public class AppStateBus
	{
		#region Class Member Variables

		/// <summary>
		/// Owned by this instance: it is created in the constructor and disposed and nulled in
		/// Dispose(true), so Get and Update must not be called after Dispose.
		/// </summary>
		protected ApplicationStateDAM _damAppState;
		#endregion
		
		#region Constructors, Destructors and Dispose

		private bool disposed;
				
		public AppStateBus()
		{
			this.disposed = false;
			this._damAppState = new ApplicationStateDAM();
		}

		~AppStateBus()
		{
			Dispose (false);
		}
		
		public void Dispose()
		{
			Dispose (true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			try
			{
				if (!this.disposed)
				{
					if (disposing)
					{
						if (this._damAppState != null)
						{
							this._damAppState.Dispose();
							this._damAppState = null;
						}
					}
				}
				this.disposed = true;		
			}
			finally
			{
			}
		}
		#endregion

		#region Class Member Functions
		/// <summary>
		/// Returns null rather than an empty table when the data layer reports failure or zero
		/// rows, disposing the table in those cases; callers must check for null.
		/// </summary>
		public DataTable Get()
		{
			DataTable __dataTable = new DataTable();

			ActionReturn __ar = this._damAppState.GetAll(out __dataTable);
			
			if (__ar.Action)
			{
				if (__dataTable.Rows.Count > 0)
				{
					return __dataTable;
				}
			}

			if (__dataTable != null)
			{	
				__dataTable.Dispose();
				__dataTable = null;
			}

			return null;

		}

		public bool Update( int p_ApplicationStateID
						  , bool p_LogSuccessfulUserLogin, bool p_LogUnsuccessfulUserLogin
						  , int p_MaxDefaultMemberUploadFileSize, int p_MaxDefaultMemberFilesUploadedDay
						  , int p_MaxFileSizeMemory
						  , int p_MaxMembersAllowedApp, int p_MaxMembersAllowedTeam, int p_MaxTeamsAllowedApp, int p_MaxAllowedUserLoginAttempts
						  , string p_EmailFirewallHost, string p_EmailFirewallUserName
						  , string p_EmailFirewallUserPassword
						  , string p_EmailSMTPServer
						  , int p_EmailSMTPServerPort
						  , string p_EmailSMTPServerUserName
						  , string p_EmailSMTPServerUserPassword
						  , int p_EmailFirewallType
						  , int p_ConcurrencyID
						  , out string p_Msg
						  )
		{
			p_Msg = String.Empty;

			ActionReturn __ar;

			AppRoles __appRoles = new AppRoles();
						
			// The role check runs before any validation, so a user who is not the Super
			// Administrator gets that message even when the data is also bad.
			bool __rtn = __appRoles.IsSuperAdmin();
			if (!__rtn)
			{
				p_Msg = "Error: User is not the Super Administrator.";
				return false;
			}

			// EmailFirewallHost is DataValidation.ValidationString() and has a Max length of 50 bytes
			__rtn = DataValidation.Validate(p_EmailFirewallHost, DataValidation.ValidationString(), 0, 50);
			// Validation stops at the first failing field, so p_Msg names only that field. The
			// order is firewall host, firewall user name, firewall password, SMTP server, SMTP
			// user name and SMTP password.
			if (!__rtn)
			{
				__ar = new ActionReturn(false, "Error: Bad Data passed to AppStateBus.Update [EmailFirewallHost].");

				p_Msg = "Bad data in EmailFirewallHost.";
				return false;
			}

			// EmailFirewallUserName is DataValidation.ValidationString() and has a Max length of 50 bytes
			__rtn = DataValidation.Validate(p_EmailFirewallUserName, DataValidation.ValidationString(), 0, 50);
			if (!__rtn)
			{
				__ar = new ActionReturn(false, "Error: Bad Data passed to AppStateBus.Update [EmailFirewallUserName].");

				p_Msg = "Bad data in EmailFirewallUserName.";
				return false;
			}

			// EmailFirewallUserPassword is DataValidation.ValidationString() and has a Max length of 50 bytes
			__rtn = DataValidation.Validate(p_EmailFirewallUserPassword, DataValidation.ValidationString(), 0, 50);
			if (!__rtn)
			{
				__ar = new ActionReturn(false, "Error: Bad Data passed to AppStateBus.Update [EmailFirewallUserPassword].");

				p_Msg = "Bad data in EmailFirewallUserPassword.";
				return false;
			}

			// EmailSMTPServer is DataValidation.ValidationString() and has a Max length of 50 bytes
			__rtn = DataValidation.Validate(p_EmailSMTPServer, DataValidation.ValidationString(), 0, 50);
			if (!__rtn)
			{
				__ar = new ActionReturn(false, "Error: Bad Data passed to AppStateBus.Update [EmailSMTPServer].");

				p_Msg = "Bad data in EmailSMTPServer.";
				return false;
			}

			// EmailSMTPServerUserName is DataValidation.ValidationString() and has a Max length of 50 bytes
			__rtn = DataValidation.Validate(p_EmailSMTPServerUserName, DataValidation.ValidationString(), 0, 50);
			if (!__rtn)
			{
				__ar = new ActionReturn(false, "Error: Bad Data passed to AppStateBus.Update [EmailSMTPServerUserName].");

				p_Msg = "Bad data in EmailSMTPServerUserName.";
				return false;
			}

			// EmailSMTPServerUserPassword is DataValidation.ValidationString() and has a Max length of 50 bytes
			__rtn = DataValidation.Validate(p_EmailSMTPServerUserPassword, DataValidation.ValidationString(), 0, 50);
			if (!__rtn)
			{
				__ar = new ActionReturn(false, "Error: Bad Data passed to AppStateBus.Update [EmailSMTPServerUserPassword].");

				p_Msg = "Bad data in EmailSMTPServerUserPassword.";
				return false;
			}

			String __EmailFirewallType;

			// Codes 1, 2 and 3 map to fwTunnel, fwSOCKS4 and fwSOCKS5. Any other value, including
			// 0 or a negative number, falls to fwNone. Example: p_EmailFirewallType = 3 stores
			// fwSOCKS5.
			switch (p_EmailFirewallType)
			{
				case 1:
					__EmailFirewallType = "fwTunnel";
					break;
				case 2:
					__EmailFirewallType = "fwSOCKS4";
					break;
				case 3:
					__EmailFirewallType = "fwSOCKS5";
					break;
				default:
					__EmailFirewallType = "fwNone";
					break;
			}

			// The argument order differs from this method's own parameter order: login attempts
			// and memory size come before the member limits, and the upload limits come after
			// them. Keep it matched to ApplicationStateDAM.Update, not to this signature.
			__ar = _damAppState.Update(p_ApplicationStateID
									, p_LogSuccessfulUserLogin, p_LogUnsuccessfulUserLogin
									, 0
									, p_MaxAllowedUserLoginAttempts
									, p_MaxFileSizeMemory
									, p_MaxMembersAllowedApp, p_MaxMembersAllowedTeam, p_MaxTeamsAllowedApp
									, p_MaxDefaultMemberUploadFileSize, p_MaxDefaultMemberFilesUploadedDay
									,p_EmailSMTPServer
									,p_EmailSMTPServerPort
									, p_EmailSMTPServerUserName, p_EmailSMTPServerUserPassword
									, p_EmailFirewallUserName, p_EmailFirewallUserPassword, __EmailFirewallType, p_EmailFirewallHost
									, p_ConcurrencyID);

			if (__ar.Action)
			{	// update the Application State object residing in memory.
				AppStateDTO __appStateDTO = new AppStateDTO();
				// HttpContext.Current must be non-null here, so this path only works inside a
				// request. The entry is added when absent and overwritten otherwise, so readers of
				// Application["appState"] see a newly constructed AppStateDTO after each
				// successful save.
				if (HttpContext.Current.Application["appState"] == null)
					HttpContext.Current.Application.Add("appState", __appStateDTO);
				else
					HttpContext.Current.Application.Set("appState", __appStateDTO);

				using (DesawareLicensing __appLicense = new DesawareLicensing())
					__rtn = __appLicense.Validate();

				if (__appStateDTO != null)
				{
					__appStateDTO = null;
				}

				if (__appRoles != null)
				{
					__appRoles.Dispose();
					__appRoles = null;
				}

				return true;
			}
			else
			{
				// A failed data-layer update returns false with p_Msg still empty. That tells it
				// apart from the role and validation failures, which set a message.
				if (__appRoles != null)
				{
					__appRoles.Dispose();
					__appRoles = null;
				}

				return false;
			}
		}
		#endregion
	}
}
