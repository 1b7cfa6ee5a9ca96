/*
 * Handles member records for the member pages. A read fetches the member's Users row and joins it
 * with the UserDetails row into a single DataTable row. Each write first checks permission against
 * the user state read from the session at construction. It then validates, writes the Users row,
 * writes the UserDetails row, stores the five extra detail columns with its own VistaDB command,
 * and finally sets the role. Each step runs only after the one before it succeeds. Role changes
 * use the signed-in user's TeamID, and callers dispose the instance to release its data access
 * objects.
 */
using System;
using System.Data;
using System.Web;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
	/// <summary>
	/// Member administration for the member pages (list, add/edit/view, view, change password,
	/// delete): reads a member's Users and UserDetails rows as one row, adds, updates, changes the
	/// password, deletes, and answers the permission checks of the signed-in user
	/// (Session["userState"]).
	/// </summary>
	public class UserAdmin : IDisposable
	{
		/// <summary>
		/// Read once in the constructor and null when there was no session. Every permission check
		/// and IsSameUserID return false while it is null. So any write that reaches SetRole or
		/// CurrentRoleID, which read its TeamID, has a non-null state.
		/// </summary>
		private UserStateDTO _userState;
		private AppRoles _appRoles;
		private Combo _combo;
		private Hashing _hash;
		private UsersDAM _damUsers;
		private UserDetailsDAM _damUserDetails;
		private TeamsXUsersDAM _damTeamsXUsers;
		private SuperUsersXRolesDAM _damSuperUsers;
		private bool disposed;

		public UserAdmin()
		{
			disposed = false;

			// Outside session state HttpContext.Current.Session is null. The guard then leaves
			// _userState null instead of throwing.
			if (HttpContext.Current.Session != null)
				_userState = (UserStateDTO)HttpContext.Current.Session["userState"];
			_appRoles = new AppRoles();
			_combo = new Combo();
			_hash = new Hashing();
			_damUsers = new UsersDAM();
			_damUserDetails = new UserDetailsDAM();
			_damTeamsXUsers = new TeamsXUsersDAM();
			_damSuperUsers = new SuperUsersXRolesDAM();
		}

		~UserAdmin()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the disposing path releases anything. A finalizer call just sets the flag. The
		/// session state and the hashing object are dropped, not disposed, and a second call does
		/// nothing beyond setting the flag again.
		/// </summary>
		private void Dispose(bool disposing)
		{
			try
			{
				if (!disposed)
				{
					if (disposing)
					{
						_userState = null;
						_hash = null;
						if (_appRoles != null)
						{
							_appRoles.Dispose();
							_appRoles = null;
						}
						if (_combo != null)
						{
							_combo.Dispose();
							_combo = null;
						}
						if (_damUsers != null)
						{
							_damUsers.Dispose();
							_damUsers = null;
						}
						if (_damUserDetails != null)
						{
							_damUserDetails.Dispose();
							_damUserDetails = null;
						}
						if (_damTeamsXUsers != null)
						{
							_damTeamsXUsers.Dispose();
							_damTeamsXUsers = null;
						}
						if (_damSuperUsers != null)
						{
							_damSuperUsers.Dispose();
							_damSuperUsers = null;
						}
					}
				}
				disposed = true;
			}
			finally
			{
			}
		}

		#region Permissions

		// Decided by PermMemberInvite: adding a member to the team is the right to invite one.
		public bool VerifyMemberCreatePermissions
		{
			get { return _userState != null && _userState.PermMemberInvite; }
		}

		// Decided by PermMemberProfileModify.
		public bool VerifyMemberProfileModifyPermissions
		{
			get { return _userState != null && _userState.PermMemberProfileModify; }
		}

		// Decided by PermMemberProfileModify: a member's password is part of the member's profile.
		public bool VerifyMemberPasswordResetPermissions
		{
			get { return _userState != null && _userState.PermMemberProfileModify; }
		}

		// Decided by role: supers (AppRoles.IsSuper) and this team's admin (IsThisTeamAdmin) see a
		// home address its owner keeps hidden.
		public bool VerifyMemberResidenceViewPermissions
		{
			get { return _userState != null && (_appRoles.IsSuper() || _appRoles.IsThisTeamAdmin()); }
		}

		/// <summary>
		/// False when no user is signed in, so editing your own record also needs a session.
		/// </summary>
		public bool IsSameUserID(int p_UserID)
		{
			return _userState != null && _userState.UserID == p_UserID;
		}

		#endregion

		#region Reads

		/// <summary>
		/// The DAM's return value is ignored. Merge treats a null or empty Users table as failure,
		/// so a missing or inactive member gives false and an empty table.
		/// </summary>
		public bool GetByUserID(int p_UserID, out DataTable p_dt)
		{
			DataTable users;
			_damUsers.GetByID(p_UserID, out users);
			return Merge(users, out p_dt);
		}

		public bool GetByUserGuid(string p_UserGuid, out DataTable p_dt)
		{
			DataTable users;
			_damUsers.GetByGuid(p_UserGuid, out users);
			return Merge(users, out p_dt);
		}

		/// <summary>
		/// The default upload allowance of a new member, in bytes, from the application state.
		/// </summary>
		public double GetDefaultMaxTotalFileSizeUpload()
		{
			AppStateDTO appState = (AppStateDTO)HttpContext.Current.Application["appState"];
			// Gives 0 when the application has no appState entry.
			return appState == null ? 0 : appState.MaxDefaultMemberUploadFileSize;
		}

		public string GetSalutationText(string p_OptionValue)
		{
			return _combo.GetSalutationText(p_OptionValue);
		}

		public string GetStateText(string p_OptionValue)
		{
			return _combo.GetStateText(p_OptionValue);
		}

		public string GetCountryText(string p_OptionValue)
		{
			return _combo.GetCountryText(p_OptionValue);
		}

		#endregion

		#region Writes

		public bool Insert(int p_RoleID, string p_Salutation, string p_FirstNm, string p_MiddleNm, string p_LastNm,
			int p_TimeZoneNum, string p_MaidenNm, string p_NickNm, string p_Email, string p_LoginID, string p_Pwd,
			int p_Allowed, bool p_Locked, string p_PasswordHint, string p_PasswordHintAnswer, double p_MaxTotalFileSizeUpload,
			bool p_ViewResidence, string p_Address1, string p_Address2, string p_City, string p_State, string p_Zip,
			string p_Country, string p_Phone1, string p_Phone2, string p_Phone3, string p_PhoneExt1, string p_PhoneExt2,
			string p_PhoneExt3, string p_Fax, string p_CellPhone, string p_IM_MSN, string p_IM_AOL, string p_IM_Yahoo,
			string p_IM_Other, string p_Title, string p_CompanyNm, string p_CompanyAddress1, string p_CompanyAddress2,
			string p_CompanyCity, string p_CompanyState, string p_CompanyZip, string p_CompanyCountry,
			string p_CompanyPhone1, string p_CompanyPhone2, string p_CompanyPhone3, string p_CompanyPhoneExt1,
			string p_CompanyPhoneExt2, string p_CompanyPhoneExt3, string p_CompanyFax, string p_CompanyCellPhone,
			string p_CompanyPagerNum, string p_CompanyPagerPin, out string p_Msg)
		{
			p_Msg = string.Empty;
			if (!VerifyMemberCreatePermissions)
			{
				p_Msg = "Add Member Failed. You do not have permission to add members.";
				return false;
			}
			DataTable dt;
			// The Login ID is trimmed before the lookup and stored trimmed. The emptiness test
			// comes after the lookup, so an empty ID is also rejected here.
			string loginID = (p_LoginID ?? string.Empty).Trim();
			_damUsers.GetByLoginID(loginID, out dt);
			if (loginID == string.Empty || dt.Rows.Count > 0)
			{
				p_Msg = "Add Member Failed. [Login ID] is empty or already in use.";
				return false;
			}
			// The email is checked as given, without trimming.
			_damUserDetails.CheckUniqueEmail(p_Email, out dt);
			if (dt.Rows.Count > 0)
			{
				p_Msg = "Add Member Failed. [Email] is already in use by another member.";
				return false;
			}

			// The Users row is written first: 0 attempts, the password change date set to the
			// current UTC time, and a password hashed on the trimmed Login ID.
			string userGuid = ConvertNull.ToGuidString(Guid.NewGuid());
			ActionReturn ar = _damUsers.Insert(loginID, userGuid, HashPwd(loginID, p_Pwd), 0, p_Allowed, p_Locked,
				DateTime.UtcNow, p_PasswordHint, p_PasswordHintAnswer, p_MaxTotalFileSizeUpload);
			if (!ar.Action)
			{
				p_Msg = "Add Member Failed. Please try again or contact an Administrator.";
				return false;
			}
			// Read back by the new GUID to get the UserID the database assigned. Both SetRole and
			// the rollback below need it.
			_damUsers.GetByGuid(userGuid, out dt);
			int userID = Db.getInt32(dt, 0, "UserID");

			ar = _damUserDetails.Insert(userGuid, p_Salutation, p_FirstNm, p_MiddleNm, p_LastNm, p_Email, p_ViewResidence,
				p_Address1, p_Address2, p_City, p_State, p_Zip, p_Phone1, p_Phone2, p_Phone3, p_PhoneExt1, p_PhoneExt2,
				p_PhoneExt3, p_Fax, p_CellPhone, p_IM_MSN, p_IM_AOL, p_IM_Yahoo, p_IM_Other, p_Title, p_CompanyNm,
				p_CompanyAddress1, p_CompanyAddress2, p_CompanyCity, p_CompanyState, p_CompanyZip, p_CompanyPhone1,
				p_CompanyPhone2, p_CompanyPhone3, p_CompanyPhoneExt1, p_CompanyPhoneExt2, p_CompanyPhoneExt3, p_CompanyFax,
				p_CompanyCellPhone, p_CompanyPagerNum, p_CompanyPagerPin);
			// Each later step runs only if the previous one succeeded. For example, if the
			// UserDetails insert fails, UpdateMoreDetails and SetRole are skipped and control
			// falls to the Users delete.
			if (ar.Action)
				ar = UpdateMoreDetails(userGuid, p_TimeZoneNum, p_MaidenNm, p_NickNm, p_Country, p_CompanyCountry);
			if (ar.Action && SetRole(userID, p_RoleID))
				return true;

			// Without its Users row the half-added member can't log in and is in no member list.
			_damUsers.Delete(userID);
			p_Msg = "Add Member Failed. Please try again or contact an Administrator.";
			return false;
		}

		/// <summary>
		/// An update by someone else than the member: the password hint stays as stored.
		/// </summary>
		public bool Update(int p_UserID, string p_UserGuid, int p_RoleID, string p_Salutation, string p_FirstNm,
			string p_MiddleNm, string p_LastNm, int p_TimeZoneNum, string p_MaidenNm, string p_NickNm, string p_Email,
			string p_LoginID, int p_Allowed, bool p_Locked, double p_MaxTotalFileSizeUpload, bool p_ViewResidence,
			string p_Address1, string p_Address2, string p_City, string p_State, string p_Zip, string p_Country,
			string p_Phone1, string p_Phone2, string p_Phone3, string p_PhoneExt1, string p_PhoneExt2, string p_PhoneExt3,
			string p_Fax, string p_CellPhone, string p_IM_MSN, string p_IM_AOL, string p_IM_Yahoo, string p_IM_Other,
			string p_Title, string p_CompanyNm, string p_CompanyAddress1, string p_CompanyAddress2, string p_CompanyCity,
			string p_CompanyState, string p_CompanyZip, string p_CompanyCountry, string p_CompanyPhone1,
			string p_CompanyPhone2, string p_CompanyPhone3, string p_CompanyPhoneExt1, string p_CompanyPhoneExt2,
			string p_CompanyPhoneExt3, string p_CompanyFax, string p_CompanyCellPhone, string p_CompanyPagerNum,
			string p_CompanyPagerPin, int p_UserCID, int p_UserDetailsCID, out string p_Msg)
		{
			// Reads the Users row here only to take the stored hint and answer. UpdateSelf checks
			// permission, reads the row again and compares the ConcurrencyIDs. A GUID mismatch
			// returns GetUserRow's message.
			DataTable user;
			if (!GetUserRow(p_UserID, p_UserGuid, out user, out p_Msg))
				return false;
			return UpdateSelf(p_UserID, p_UserGuid, p_RoleID, p_Salutation, p_FirstNm, p_MiddleNm, p_LastNm, p_TimeZoneNum,
				p_MaidenNm, p_NickNm, p_Email, p_LoginID, p_Allowed, p_Locked, Db.getString(user, 0, "PasswordHint"),
				Db.getString(user, 0, "PasswordHintAnswer"), p_MaxTotalFileSizeUpload, p_ViewResidence, p_Address1,
				p_Address2, p_City, p_State, p_Zip, p_Country, p_Phone1, p_Phone2, p_Phone3, p_PhoneExt1, p_PhoneExt2,
				p_PhoneExt3, p_Fax, p_CellPhone, p_IM_MSN, p_IM_AOL, p_IM_Yahoo, p_IM_Other, p_Title, p_CompanyNm,
				p_CompanyAddress1, p_CompanyAddress2, p_CompanyCity, p_CompanyState, p_CompanyZip, p_CompanyCountry,
				p_CompanyPhone1, p_CompanyPhone2, p_CompanyPhone3, p_CompanyPhoneExt1, p_CompanyPhoneExt2,
				p_CompanyPhoneExt3, p_CompanyFax, p_CompanyCellPhone, p_CompanyPagerNum, p_CompanyPagerPin, p_UserCID,
				p_UserDetailsCID, out p_Msg);
		}

		/// <summary>
		/// An update with the password hint (the member's own, or a super's). The ConcurrencyIDs
		/// are the ones the page read; a row changed since then is not overwritten.
		/// </summary>
		public bool UpdateSelf(int p_UserID, string p_UserGuid, int p_RoleID, string p_Salutation, string p_FirstNm,
			string p_MiddleNm, string p_LastNm, int p_TimeZoneNum, string p_MaidenNm, string p_NickNm, string p_Email,
			string p_LoginID, int p_Allowed, bool p_Locked, string p_PasswordHint, string p_PasswordHintAnswer,
			double p_MaxTotalFileSizeUpload, bool p_ViewResidence, string p_Address1, string p_Address2, string p_City,
			string p_State, string p_Zip, string p_Country, string p_Phone1, string p_Phone2, string p_Phone3,
			string p_PhoneExt1, string p_PhoneExt2, string p_PhoneExt3, string p_Fax, string p_CellPhone, string p_IM_MSN,
			string p_IM_AOL, string p_IM_Yahoo, string p_IM_Other, string p_Title, string p_CompanyNm,
			string p_CompanyAddress1, string p_CompanyAddress2, string p_CompanyCity, string p_CompanyState,
			string p_CompanyZip, string p_CompanyCountry, string p_CompanyPhone1, string p_CompanyPhone2,
			string p_CompanyPhone3, string p_CompanyPhoneExt1, string p_CompanyPhoneExt2, string p_CompanyPhoneExt3,
			string p_CompanyFax, string p_CompanyCellPhone, string p_CompanyPagerNum, string p_CompanyPagerPin,
			int p_UserCID, int p_UserDetailsCID, out string p_Msg)
		{
			// Allowed when members edit themselves or when the signed-in user may modify member
			// profiles.
			if (!IsSameUserID(p_UserID) && !VerifyMemberProfileModifyPermissions)
			{
				p_Msg = "Update Failed. You do not have permission to change this member.";
				return false;
			}
			DataTable user, details;
			if (!GetUserRow(p_UserID, p_UserGuid, out user, out p_Msg))
				return false;
			_damUserDetails.GetByUserID(p_UserID, out details);
			// Both ConcurrencyIDs must equal the ones the page read, and a missing UserDetails row
			// is rejected too. For example, the page read Users ConcurrencyID 4 and another save
			// made it 5, so the method returns false before any write.
			if (details.Rows.Count == 0 || Db.getInt32(user, 0, "ConcurrencyID") != p_UserCID
				|| Db.getInt32(details, 0, "ConcurrencyID") != p_UserDetailsCID)
			{
				p_Msg = "Update Failed. This member was changed by someone else; reload the page and try again.";
				return false;
			}

			// LoginID, password, attempts and password date stay as stored: the password hash is
			// built on the LoginID.
			string userGuid = Db.getString(user, 0, "UserGuid");
			// p_LoginID is not used. p_UserCID goes to the DAM along with the stored Login ID and
			// password hash.
			ActionReturn ar = _damUsers.Update(p_UserID, Db.getString(user, 0, "LoginID"), userGuid,
				Db.getString(user, 0, "Pwd"), Db.getInt32(user, 0, "Attempts"), p_Allowed, p_Locked,
				Db.getDateTime(user, 0, "PwdChgDt"), p_PasswordHint, p_PasswordHintAnswer, p_MaxTotalFileSizeUpload, p_UserCID);
			// If this or a later step fails, the Users update already made stays in place and the
			// method returns false.
			if (ar.Action)
				ar = _damUserDetails.Update(Db.getInt32(details, 0, "UserDetailID"), userGuid, p_Salutation, p_FirstNm,
					p_MiddleNm, p_LastNm, p_Email, p_ViewResidence, p_Address1, p_Address2, p_City, p_State, p_Zip,
					p_Phone1, p_Phone2, p_Phone3, p_PhoneExt1, p_PhoneExt2, p_PhoneExt3, p_Fax, p_CellPhone, p_IM_MSN,
					p_IM_AOL, p_IM_Yahoo, p_IM_Other, p_Title, p_CompanyNm, p_CompanyAddress1, p_CompanyAddress2,
					p_CompanyCity, p_CompanyState, p_CompanyZip, p_CompanyPhone1, p_CompanyPhone2, p_CompanyPhone3,
					p_CompanyPhoneExt1, p_CompanyPhoneExt2, p_CompanyPhoneExt3, p_CompanyFax, p_CompanyCellPhone,
					p_CompanyPagerNum, p_CompanyPagerPin, p_UserDetailsCID);
			if (ar.Action)
				ar = UpdateMoreDetails(userGuid, p_TimeZoneNum, p_MaidenNm, p_NickNm, p_Country, p_CompanyCountry);
			if (ar.Action && SetRole(p_UserID, p_RoleID))
				return true;
			p_Msg = "Update Failed. Please try again or contact an Administrator.";
			return false;
		}

		/// <summary>
		/// Stores the new password hashed as Login.ValidateUser compares it. The LoginID given
		/// must be the member's (read-only on the page).
		/// </summary>
		public bool ChangePwd(int p_UserID, string p_UserGuid, string p_LoginID, string p_Pwd, int p_ConcurrencyID, out string p_Msg)
		{
			// Allowed for the member's own password or with the reset permission.
			if (!IsSameUserID(p_UserID) && !VerifyMemberPasswordResetPermissions)
			{
				p_Msg = "Password Change Failed. You do not have permission to change this password.";
				return false;
			}
			DataTable user;
			if (!GetUserRow(p_UserID, p_UserGuid, out user, out p_Msg))
				return false;
			string loginID = Db.getString(user, 0, "LoginID");
			// The Login ID given must match the stored one after trimming, ignoring case. An empty
			// or null password is rejected. The hash uses the stored Login ID, not the one given.
			if (string.IsNullOrEmpty(p_Pwd) || !string.Equals(loginID.Trim(), (p_LoginID ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase))
			{
				p_Msg = "Password Change Failed. [Login ID] or [Password] is not right.";
				return false;
			}
			// Any failed UpdatePwd is reported with the concurrency message, whatever the cause.
			if (_damUsers.UpdatePwd(p_UserID, Db.getString(user, 0, "UserGuid"), HashPwd(loginID, p_Pwd), p_ConcurrencyID).Action)
				return true;
			p_Msg = "Password Change Failed. This member was changed by someone else; reload the page and try again.";
			return false;
		}

		// Decided by PermMemberDelete. Nobody deletes themselves or the Super Admin (the member
		// list shows no delete link for either).
		public bool DeleteUser(int p_UserID, out string p_Msg)
		{
			p_Msg = string.Empty;
			// A null session user is treated as having no permission.
			if (_userState == null || !_userState.PermMemberDelete)
			{
				p_Msg = "You do not have permission to delete members.";
				return false;
			}
			// Checks the target member, not the signed-in user, for Super Admin.
			if (IsSameUserID(p_UserID) || _appRoles.IsSuperAdmin(p_UserID))
			{
				p_Msg = "This member can not be deleted.";
				return false;
			}
			// Success is only the DAM's reported action. No message is set on failure.
			return _damUsers.DeleteUser(p_UserID).Action;
		}

		#endregion

		#region Helpers

		/// <summary>
		/// One row from the member's active Users row and UserDetails row, with the column names
		/// the pages read: the UserDetails columns, Email (= EmailAddress), ConcurrencyIDUserDetails,
		/// then the Users columns not already there (ConcurrencyID as ConcurrencyIDUsers; not Pwd).
		/// </summary>
		private bool Merge(DataTable p_users, out DataTable p_dt)
		{
			// The out table is never null: every false return leaves it as a new empty table.
			p_dt = new DataTable();
			if (p_users == null || p_users.Rows.Count == 0)
				return false;
			DataTable details;
			_damUserDetails.GetByUserID(Db.getInt32(p_users, 0, "UserID"), out details);
			if (details == null || details.Rows.Count == 0)
				return false;

			// The copy keeps every UserDetails row, but only row 0 gets Email and the Users
			// values.
			p_dt = details.Copy();
			p_dt.Columns["ConcurrencyID"].ColumnName = "ConcurrencyIDUserDetails";
			p_dt.Columns.Add("Email", typeof(string));
			p_dt.Rows[0]["Email"] = Db.getString(details, 0, "EmailAddress");
			foreach (DataColumn col in p_users.Columns)
			{
				// ConcurrencyID is renamed before the Contains check, so it does not collide with
				// the detail ConcurrencyID renamed above. Any other Users column whose name is
				// already present keeps the UserDetails value.
				string name = col.ColumnName == "ConcurrencyID" ? "ConcurrencyIDUsers" : col.ColumnName;
				if (name == "Pwd" || p_dt.Columns.Contains(name))
					continue;
				p_dt.Columns.Add(name, col.DataType);
				p_dt.Rows[0][name] = p_users.Rows[0][col];
			}
			return true;
		}

		/// <summary>
		/// The member's Users row, when it is active and its UserGuid is the one the page holds.
		/// </summary>
		private bool GetUserRow(int p_UserID, string p_UserGuid, out DataTable p_dt, out string p_Msg)
		{
			// p_dt is handed back as the DAM filled it, even when the GUID check fails.
			p_Msg = string.Empty;
			_damUsers.GetByID(p_UserID, out p_dt);
			// Both GUIDs go through ConvertNull.ToGuidString before comparing, so both sides share
			// one string form. A missing row and a mismatch both give the same message.
			if (p_dt != null && p_dt.Rows.Count > 0
				&& ConvertNull.ToGuidString(Db.getString(p_dt, 0, "UserGuid")) == ConvertNull.ToGuidString(p_UserGuid))
				return true;
			p_Msg = "Error: page data incorrect.";
			return false;
		}

		// As Login.ValidateUser and ForgotPwdBus.ChgPwd build it.
		private string HashPwd(string p_LoginID, string p_Pwd)
		{
			// The trimmed, lower-cased Login ID is put in front of the password. For example,
			// Login ID " Bob " and password "x1" hash "bobx1".
			return _hash.Hash(p_LoginID.Trim().ToLower() + p_Pwd);
		}

		/// <summary>
		/// Role 2 (Super Team Admin) is kept in SuperUsersXRoles and puts the member on every team;
		/// leaving it makes the member a plain member everywhere first. Any other role is the
		/// member's role on the signed-in user's current team. 0 or the member's present role
		/// changes nothing.
		/// </summary>
		private bool SetRole(int p_UserID, int p_RoleID)
		{
			string msg;
			// The current role is the one on the signed-in user's team. 0 here also means that
			// member has no TeamsXUsers role there.
			int current = CurrentRoleID(p_UserID);
			if (p_RoleID == 0 || p_RoleID == current)
				return true;
			// Becoming Super goes only through SuperUsersXRoles; the TeamsXUsers row is not
			// touched on this path.
			if (p_RoleID == (int)eUserTypes.Super)
				return _damSuperUsers.CreateSuperTeamAdmin(p_UserID, out msg).Action;
			if (current == (int)eUserTypes.Super && !_damSuperUsers.RemoveSuperTeamAdmin(p_UserID, out msg).Action)
				return false;
			// Read again because removing the Super role changes the team roles. If the role now
			// equals the one asked for, SmartUpdate is skipped and the method succeeds.
			return CurrentRoleID(p_UserID) == p_RoleID
				|| _damTeamsXUsers.SmartUpdate(_userState.TeamID, p_UserID, p_RoleID).Action;
		}

		private int CurrentRoleID(int p_UserID)
		{
			int roleID = 0;
			// The DAM's return value is ignored, so a failed lookup reads as role 0.
			_damTeamsXUsers.GetRoleIDByUserIDTeamID(p_UserID, _userState.TeamID, ref roleID);
			return roleID;
		}

		/// <summary>
		/// TimeZoneNum, MaidenNm, NickNm, Country and CompanyCountry, which UserDetailsDAM's Insert
		/// and Update leave out.
		/// </summary>
		private ActionReturn UpdateMoreDetails(string p_UserGuid, int p_TimeZoneNum, string p_MaidenNm, string p_NickNm,
			string p_Country, string p_CompanyCountry)
		{
			// Uses its own connection, outside the DAM, so this update is not part of one
			// transaction with the writes before it.
			VistaDbHelper vdb = new VistaDbHelper();
			VistaDBConnection conn = vdb.GetConnection();
			VistaDBCommand cmd = new VistaDBCommand();
			try
			{
				conn.Open();
				cmd.Connection = conn;
				cmd.CommandText = "UPDATE UserDetails SET TimeZoneNum = @TimeZoneNum, MaidenNm = @MaidenNm, NickNm = @NickNm, "
					+ "Country = @Country, CompanyCountry = @CompanyCountry WHERE UserGuid = @UserGuid;";
				cmd.Parameters.AddWithValue("@TimeZoneNum", p_TimeZoneNum);
				// A null string is stored as DBNull, while an empty string is stored as an empty
				// string.
				cmd.Parameters.AddWithValue("@MaidenNm", (object)p_MaidenNm ?? DBNull.Value);
				cmd.Parameters.AddWithValue("@NickNm", (object)p_NickNm ?? DBNull.Value);
				cmd.Parameters.AddWithValue("@Country", (object)p_Country ?? DBNull.Value);
				cmd.Parameters.AddWithValue("@CompanyCountry", (object)p_CompanyCountry ?? DBNull.Value);
				cmd.Parameters.AddWithValue("@UserGuid", p_UserGuid);
				// Succeeds only when exactly one row has the UserGuid. An unknown GUID updates 0
				// rows and fails.
				return new ActionReturn(cmd.ExecuteNonQuery() == 1);
			}
			catch (Exception ex)
			{
				// Exceptions are returned inside the ActionReturn instead of being thrown, so
				// callers see only a failed action.
				return new ActionReturn(false, ex);
			}
			finally
			{
				// Runs on every path and releases the command, the connection and the helper, in
				// that order.
				cmd.Dispose();
				conn.Close();
				conn.Dispose();
				vdb.Dispose();
			}
		}

		#endregion
	}
}
