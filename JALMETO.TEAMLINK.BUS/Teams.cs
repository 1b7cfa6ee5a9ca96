/*
 * Business layer for teams in a web application. It reads the current user's state from the HTTP
 * session and caches one TeamStateDTO per team in application state. It builds display tables of
 * the user's teams and team members, with HTML action links in an "Actions" column. It checks team
 * permissions, validates and saves team inserts and updates, and removes a team with its dependent
 * records and stored files. Data goes through the DAM classes, which report success through
 * ActionReturn.Action. The instance owns a TeamsDAM that Dispose releases, and most methods read
 * or change the session user state.
 */
using System;
using System.Data;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;
using System.Web;
using System.IO;

namespace JALMETO.TEAMLINK.BUS
{
	#region CLASS Teams
	/// <summary>
	/// Wraps one request's view of teams. It must be built while HttpContext.Current is set,
	/// because the constructor reads both configuration paths and the session.
	/// </summary>
	public class Teams : BaseStd
	{

		#region Class Members

		/// <summary>
		/// Data access object shared by most methods; it is created in the constructor and released
		/// by Dispose.
		/// </summary>
		protected JALMETO.TEAMLINK.DATA.TeamsDAM	_damTeams;
		/// <summary>
		/// The object stored under "userState" in the session, or null when there is no session.
		/// Most public methods return an empty or false result when it is null. ChangeMyTeam and
		/// Delete write TeamID and TeamName on it.
		/// </summary>
		protected UserStateDTO					_userState;
		/// <summary>
		/// Prefix for icon URLs; file names such as "icon_view.gif" are appended directly, so the
		/// value must end with a path separator.
		/// </summary>
		protected string						_imagePath;
		/// <summary>
		/// Guards Dispose(bool) so that releasing resources runs at most once.
		/// </summary>
		private bool							disposed = false;
  
		#endregion

		#region Constructors / Destructors

		/// <summary>
		/// Resolves the image URL prefix, opens the teams DAM and picks up the session user state,
		/// in that order.
		/// </summary>
		public Teams()
		{
			_imagePath = ConvertPaths.GetFullURLPath("imagePath");

			_damTeams = new TeamsDAM();

			// Without a session, _userState stays null and the methods that check it fall back to
			// their empty results.
			if(HttpContext.Current.Session != null)
				_userState = (UserStateDTO)HttpContext.Current.Session["userState"];
		}

		/// <summary>
		/// Finalizer path: Dispose(false) skips the managed cleanup and only marks the instance
		/// disposed.
		/// </summary>
		~Teams()
		{
			Dispose(false);
		}

		/// <summary>
		/// Explicit cleanup; suppressing finalization afterwards avoids a second pass once managed
		/// resources are released.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposing flag separates explicit disposal, which releases the DAM, from the
		/// finalizer, which must not touch other managed objects.
		/// </summary>
		private void Dispose(bool disposing)
		{
			try
			{
				if(!disposed)
				{ 
					if(disposing)
					{
						if (_damTeams != null) {
							_damTeams.Dispose();
							_damTeams = null;
						}
						// Only this instance's reference is cleared; the object held in the
						// session is left in place.
						if(_userState != null)
						{
							_userState = null;
						}
					}
				}
				// Set on both paths, so a later call to Dispose does nothing.
				disposed = true;
			}
			finally
			{
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Rebuilds the application-wide cache: for every TeamID returned by GetAllIDs, a fresh
		/// TeamStateDTO is stored under the key "Team" plus the ID (team 12 becomes "Team12").
		/// Insert and Update call it so that the cache matches the database.
		/// </summary>
		public void LoadAllTeams()
		{
			DataTable	dt = new DataTable();
			int			TeamID;

			ActionReturn ar = _damTeams.GetAllIDs(out dt);

			if(ar.Action == true) {
				for (int i=0;i<dt.Rows.Count;i++) {
					TeamID = Db.getInt32(dt, i, "TeamID");

					TeamStateDTO ts = new TeamStateDTO(TeamID);

					// Add is used for a new key and Set for an existing one, so an entry that is
					// already cached is replaced by the new object rather than kept.
					if(HttpContext.Current.Application["Team"+ TeamID] == null)
						HttpContext.Current.Application.Add("Team"+ TeamID, ts);
					else
					{
						HttpContext.Current.Application.Set("Team"+ TeamID, ts);
					}

					if (ts != null) {
						ts = null;
					}
				}
			}
		}

		/// <summary>
		/// Lists the teams the session user belongs to, with a RoleNm column holding the role icon
		/// markup, "&amp;nbsp;" and the role name. If the query fails, or there is no user state,
		/// the result is an empty table with no columns.
		/// </summary>
		public DataTable GetMyTeams()
		{
			DataTable dt = new DataTable();
			ActionReturn ar;
			DataTable dtteams;
			int i;
			DataRow drteams;

			// Returns the empty table at once, with no columns defined.
			if(_userState == null)
				return dt;

			ar = _damTeams.GetByUserID(_userState.UserID, out dt);

			if(ar.Action == true)
			{				
				// Output schema that callers bind to; the column names must match the keys used on
				// the rows below.
				dtteams = new DataTable();

				dtteams.Columns.Add("TeamID", typeof(int));
				dtteams.Columns.Add("TeamNm", typeof(string));
				dtteams.Columns.Add("TeamDesc", typeof(string));
				dtteams.Columns.Add("TeamGuid", typeof(string));
				dtteams.Columns.Add("RoleNm", typeof(string));
				// DataRow lookup by name falls back to a case-insensitive match, so the "RoleID"
				// key used below reaches this column.
				dtteams.Columns.Add("RoleiD", typeof(int));
			
				//loop through each record found
				for(i=0;i<dt.Rows.Count;i++) 
				{
					//skip the main team unless it is the only record
					if(dt.Rows.Count != 1 && Db.getInt32(dt, i, "TeamID") == 1)
						continue;

					//clear our string builder each time
					ClearSb();

					drteams = dtteams.NewRow();

					drteams["TeamID"] = Db.getInt32(dt, i, "TeamID");
					drteams["TeamNm"] = Db.getString(dt, i, "TeamNm");
					drteams["TeamDesc"] = Db.getString(dt, i, "TeamDesc");
					drteams["TeamGuid"] = Db.getString(dt, i, "TeamGuid");
					// Cast to AppRolesTypes so that RoleIcons.GetRole can choose the icon; the
					// result is HTML, not plain text.
					drteams["RoleNm"] = RoleIcons.GetRole((AppRolesTypes)Db.getInt32(dt, i, "RoleID")) + "&nbsp;" + Db.getString(dt, i, "RoleNm");
					drteams["RoleID"] = Db.getInt32(dt, i, "RoleID");

					dtteams.Rows.Add(drteams);
				}
				// With input rows for teams 1, 4 and 7, only 4 and 7 are returned; with a single
				// row for team 1, that row is kept.
				return dtteams;
			}
			else
				return new DataTable();
		}

		/// <summary>
		/// Switches the session user to another team, but only if the user is a member of it.
		/// Returns true and updates the session's TeamID and TeamName on success, and false when
		/// there is no user state, the query fails or the user is not a member.
		/// </summary>
		public bool ChangeMyTeam(int p_TeamID)
		{
			DataTable dt = new DataTable();
			ActionReturn ar;

			if(_userState == null)
				return false;

			// The membership query is the guard here: an ID supplied in the request for a team the
			// user is not in returns no rows.
			ar = _damTeams.GetByUserIDTeamID(_userState.UserID, p_TeamID, out dt);

			if(ar.Action == true)
			{				
				if(dt.Rows.Count > 0)
				{
					// The team name comes from the first row of the membership query.
					_userState.TeamID = p_TeamID;
					_userState.TeamName = Db.getString(dt, 0, "TeamNm");
					return true;
				}
				else
					// Possible QueryString tampering

					ar = new ActionReturn(false, "Possible QueryString Tampering caught while changing Teams. TeamID supplied was [" + p_TeamID + "]");
			}
			
			return false;
		}

		/// <summary>
		/// Counts the members of the session user's current team through a short-lived
		/// UserDetailsDAM, which it disposes before returning. Without user state the count is 0.
		/// </summary>
		public int GetMyTeamMembersCount()
		{
			UserDetailsDAM			damUser;
			int						i;

			if(_userState == null)
				return 0;

			damUser = new UserDetailsDAM();
			i = damUser.GetCountByTeamID(_userState.TeamID);

			if (damUser != null) {
				damUser.Dispose();
				damUser = null;
			}

			return i;
		}

		/// <summary>
		/// Builds the member table for the current team, adding one "Actions" HTML string per
		/// member. Each member costs several database calls: role lookups for the viewer and the
		/// member, and a team-count lookup when delete rights apply. Returns an empty table without
		/// columns if there is no user state or the member query fails.
		/// </summary>
		public DataTable GetMyTeamMembers()
		{
			DataTable				dt = new DataTable();
			DataTable				dtmembers = new DataTable();
			DataTable				dttest = new DataTable();
			DataTable				dtteam = new DataTable();
			UserDetailsDAM			damUser;
			TeamsXUsersDAM			damTU;
			ActionReturn			ar;
			int						i;
			DataRow					drm;

			if(_userState == null)
				return dtmembers;

			damUser = new UserDetailsDAM();
			damTU = new TeamsXUsersDAM();

			// The table the DAM fills with raw member rows; they are copied into dt below.
			ar = damUser.GetByTeamID(_userState.TeamID, out dtmembers);

			if(ar.Action == true)
			{
				// Same schema as GetMyTeamMembersFiltered, so a page can bind either result.
				dt.Columns.Add("UserID", typeof(int));
				dt.Columns.Add("FirstNm", typeof(string));
				dt.Columns.Add("LastNm", typeof(string));
				dt.Columns.Add("Email", typeof(string));
				dt.Columns.Add("RoleNm", typeof(string));
				dt.Columns.Add("RoleNmText", typeof(string));
				dt.Columns.Add("Actions", typeof(string));

				for(i=0;i<dtmembers.Rows.Count;i++)
				{
					//clear our string builder each time
					ClearSb();

					drm = dt.NewRow();
					drm["UserID"] = Db.getInt32(dtmembers, i, "UserID");
					drm["FirstNm"] = Db.getString(dtmembers, i, "FirstNm");
					drm["LastNm"] = Db.getString(dtmembers, i, "LastNm");
					drm["Email"] = Db.getString(dtmembers, i, "EmailAddress");
					drm["RoleNmText"] = Db.getString(dtmembers, i, "RoleNm");
					drm["RoleNm"] = RoleIcons.GetRole((AppRolesTypes)Db.getInt32(dtmembers, i, "RoleID")) + "&nbsp;" + Db.getString(dtmembers, i, "RoleNm");

					//View
					_sb.Append("<a href=\"userAdmin.aspx?");
					// The link's query string goes through tamperProof.HashQueryString, so
					// userAdmin.aspx receives the hashed form rather than a bare uID.
					_sb.Append(tamperProof.HashQueryString("Action=view&uID=" + Db.getInt32(dtmembers, i, "UserID")));
					_sb.Append("\">");
					_sb.Append("<img src=\"");
					_sb.Append(_imagePath);
					_sb.Append("icon_view.gif\" alt=\"View\" border=\"0\">");
					_sb.Append("</a>");
					_sb.Append("<img src=\"");
					_sb.Append(_imagePath);
					_sb.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"5\">");
					
					//Edit
					//admins are allowed to only edit people below them.  You cant edit
					//your own profile, but you can edit your own permissions
					if (_userState.PermMemberProfileModify)
					{
						// Compares numeric role IDs in the current team. The edit link is hidden
						// when the viewer's ID is greater than the member's: with viewer 3 and
						// member 2 there is no link, and with viewer 2 and member 3 the link is
						// shown. Equal IDs, including the viewer's own row, show it.
						if(GetMyRoleID() > GetRoleID(Db.getInt32(dtmembers, i, "UserID")))
						{
							//do nothing
						}
						else
						{
							_sb.Append("<a href=\"userAdmin.aspx?");
							_sb.Append(tamperProof.HashQueryString("Action=edit&uID=" + Db.getInt32(dtmembers, i, "UserID")));
							_sb.Append("\">");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("icon_edit.gif\" alt=\"Edit\" border=\"0\">");
							_sb.Append("</a>");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
						}
					}
					else
					{
						// Without the profile-modify permission, a member gets an edit link only
						// on their own row.
						if(Db.getInt32(dtmembers, i, "UserID") == _userState.UserID)
						{
							_sb.Append("<a href=\"userAdmin.aspx?");
							_sb.Append(tamperProof.HashQueryString("Action=edit&uID=" + Db.getInt32(dtmembers, i, "UserID")));
							_sb.Append("\">");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("icon_edit.gif\" alt=\"Edit\" border=\"0\">");
							_sb.Append("</a>");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
						}
					}

					//Delete
					if (_userState.PermMemberDelete)
					{
						// if this user and they dont have any other teams delete the entire user
						// delete link should not show for users in more than one team because
						// we cant guarantee that deleting for all teams would be wanted

						//admins are allowed to only delete people below them.  
						//You cant delete your own profile, but you can delete your own permissions
						if((Db.getInt32(dtmembers, i, "UserID") != _userState.UserID) &&
							(GetRoleID(Db.getInt32(dtmembers, i, "UserID")) != 1))
						{
							// The delete link needs four things: the delete permission, a member
							// other than the viewer, a member role ID other than 1, and exactly
							// one row for the member from GetAnyTeamIDByUserID. dttest is reused
							// for every row through ref.
							ar = damTU.GetAnyTeamIDByUserID(Db.getInt32(dtmembers, i, "UserID"), ref dttest);
							if(ar.Action == true)
							{
								if(dttest != null)
								{
									if(dttest.Rows.Count == 1)
									{
										_sb.Append("<a href=\"userDelete.aspx?");
										_sb.Append(tamperProof.HashQueryString("uID=" + Db.getInt32(dtmembers, i, "UserID")));
										_sb.Append("\">");
										_sb.Append("<img src=\"");
										_sb.Append(_imagePath);
										_sb.Append("icon_basket.gif\" alt=\"Delete\" border=\"0\">");
										_sb.Append("</a>");
									}
								}
							}
						}
					}

					// _sb is shared across rows, so each row's markup must be read out before the
					// next iteration clears it.
					drm["Actions"] = _sb.ToString();

					dt.Rows.Add(drm);
				}
			}

			// Both DAMs are released on every path after creation, including when the member query
			// fails.
			if (damUser != null) {
				damUser.Dispose();
				damUser = null;
			}

			if (damTU != null) {
				damTU.Dispose();
				damTU = null;
			}

			return dt;
		}

		/// <summary>
		/// Same member table as GetMyTeamMembers, optionally limited to last names starting with a
		/// letter, and paged. p_PageNum counts from zero. p_TotalRecs returns the unpaged row count
		/// so the caller can size its pager.
		/// </summary>
		public DataTable GetMyTeamMembersFiltered(string p_FilterByLastNmBeginLetter, int p_PageNum, int p_PageSz, out int p_TotalRecs)
		{
			p_TotalRecs = 0;

			DataTable				dt = new DataTable();
			DataTable				dtmembers = new DataTable();
			DataTable				dtdel = new DataTable();
			DataTable				dttest = new DataTable();
			UserDetailsDAM			damUser;
			TeamsXUsersDAM			damTU;
			ActionReturn			ar;
			int						i;
			int						j;
			DataRow					drm;

			// Returns dtmembers, which is still an empty table with no columns, and leaves
			// p_TotalRecs at 0.
			if(_userState == null)
				return dtmembers;

			damUser = new UserDetailsDAM();
			damTU = new TeamsXUsersDAM();

			// Only an exact empty string selects the unfiltered overload; any other value, null
			// included, goes to the letter overload.
			if(p_FilterByLastNmBeginLetter == string.Empty)
			{
				ar = damUser.GetByTeamIDFiltered(_userState.TeamID, out dtmembers);
			}
			else
			{
				ar = damUser.GetByTeamIDFiltered(_userState.TeamID, p_FilterByLastNmBeginLetter, out dtmembers);
			}

			if(ar.Action == true)
			{
				dt.Columns.Add("UserID", typeof(int));
				dt.Columns.Add("FirstNm", typeof(string));
				dt.Columns.Add("LastNm", typeof(string));
				dt.Columns.Add("Email", typeof(string));
				dt.Columns.Add("RoleNm", typeof(string));
				dt.Columns.Add("RoleNmText", typeof(string));
				dt.Columns.Add("Actions", typeof(string));

				// j is the index of the first row on the page: with p_PageNum 2 and p_PageSz 10, j
				// is 20 and rows 20 to 29 are kept.
				j = (p_PageNum * p_PageSz);

				// Counted before paging, so it covers every matching member, not just the current
				// page.
				p_TotalRecs = dtmembers.Rows.Count;

				for(i=0;i<dtmembers.Rows.Count;i++)
				{
					// Rows outside the page are still read past but not copied; a page past the
					// end yields an empty table that still has its columns.
					if(i < j || i > (j + (p_PageSz - 1)))
						continue;

					//clear our string builder each time
					ClearSb();

					drm = dt.NewRow();
					drm["UserID"] = Db.getInt32(dtmembers, i, "UserID");
					drm["FirstNm"] = Db.getString(dtmembers, i, "FirstNm");
					drm["LastNm"] = Db.getString(dtmembers, i, "LastNm");
					drm["Email"] = Db.getString(dtmembers, i, "EmailAddress");
					drm["RoleNmText"] = Db.getString(dtmembers, i, "RoleNm");
					drm["RoleNm"] = RoleIcons.GetRole((AppRolesTypes)Db.getInt32(dtmembers, i, "RoleID")) + "&nbsp;" + Db.getString(dtmembers, i, "RoleNm");

					//View
					_sb.Append("<a href=\"userAdmin.aspx?");
					_sb.Append(tamperProof.HashQueryString("Action=view&uID=" + Db.getInt32(dtmembers, i, "UserID")));
					_sb.Append("\">");
					_sb.Append("<img src=\"");
					_sb.Append(_imagePath);
					_sb.Append("icon_view.gif\" alt=\"View\" border=\"0\">");
					_sb.Append("</a>");
					_sb.Append("<img src=\"");
					_sb.Append(_imagePath);
					_sb.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"5\">");
					
					//Edit
					//admins are allowed to only edit people below them.  You cant edit
					//your own profile, but you can edit your own permissions
					if (_userState.PermMemberProfileModify)
					{
						// The same role comparison as in GetMyTeamMembers: a numerically greater
						// viewer role ID hides the edit link.
						if(GetMyRoleID() > GetRoleID(Db.getInt32(dtmembers, i, "UserID")))
						{
							//do nothing
						}
						else
						{
							_sb.Append("<a href=\"userAdmin.aspx?");
							_sb.Append(tamperProof.HashQueryString("Action=edit&uID=" + Db.getInt32(dtmembers, i, "UserID")));
							_sb.Append("\">");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("icon_edit.gif\" alt=\"Edit\" border=\"0\">");
							_sb.Append("</a>");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
						}
					}
					else
					{
						if(Db.getInt32(dtmembers, i, "UserID") == _userState.UserID)
						{
							_sb.Append("<a href=\"userAdmin.aspx?");
							_sb.Append(tamperProof.HashQueryString("Action=edit&uID=" + Db.getInt32(dtmembers, i, "UserID")));
							_sb.Append("\">");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("icon_edit.gif\" alt=\"Edit\" border=\"0\">");
							_sb.Append("</a>");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
						}
					}

					//Delete
					if (_userState.PermMemberDelete)
					{
						// if this user and they dont have any other teams delete the entire user
						// delete link should not show for users in more than one team because
						// we cant guarantee that deleting for all teams would be wanted

						//admins are allowed to only delete people below them.  
						//You cant delete your own profile, but you can delete your own permissions
						if((Db.getInt32(dtmembers, i, "UserID") != _userState.UserID) &&
							(GetRoleID(Db.getInt32(dtmembers, i, "UserID")) != 1))
						{
							// Same single-team rule for the delete link as in GetMyTeamMembers.
							ar = damTU.GetAnyTeamIDByUserID(Db.getInt32(dtmembers, i, "UserID"), ref dttest);
							if(ar.Action == true)
							{
								if(dttest != null)
								{
									if(dttest.Rows.Count == 1)
									{
										_sb.Append("<a href=\"userDelete.aspx?");
										_sb.Append(tamperProof.HashQueryString("uID=" + Db.getInt32(dtmembers, i, "UserID")));
										_sb.Append("\">");
										_sb.Append("<img src=\"");
										_sb.Append(_imagePath);
										_sb.Append("icon_basket.gif\" alt=\"Delete\" border=\"0\">");
										_sb.Append("</a>");
									}
								}
							}
						}
					}

					drm["Actions"] = _sb.ToString();

					dt.Rows.Add(drm);
				}
			}

			if (damUser != null) {
				damUser.Dispose();
				damUser = null;
			}

			if (damTU != null) {
				damTU.Dispose();
				damTU = null;
			}

			return dt;
		}

		/// <summary>
		/// Builds one row per team from GetByUserIDWithPerm, merging every permission row for that
		/// team into view, edit and delete links for TeamAdmin.aspx and TeamDelete.aspx. Team 1 is
		/// left out. Returns an empty table when there is no user state, and an empty table with
		/// columns when the query fails.
		/// </summary>
		public DataTable GetMyTeamsWithPermissions()
		{
			DataTable dt = new DataTable();
			DataTable dtscrap;
			ActionReturn ar;
			int i;
			bool ptv = false;
			bool ptm = false;
			bool ptd = false;
			int lastTeamID = 0;
			int j;

			DataRow dr;

			if(_userState == null)
				return dt;

			dtscrap = new DataTable();
            // Each returned row pairs a team with one permission name, so a team can take up
            // several rows.
            ar = _damTeams.GetByUserIDWithPerm(_userState.UserID, out dt);

			if(ar.Action == true)
			{

				dtscrap.Columns.Add("TeamID", typeof(int));
				dtscrap.Columns.Add("TeamNm", typeof(string));
				dtscrap.Columns.Add("TeamDesc", typeof(string));
				dtscrap.Columns.Add("TeamGuid", typeof(string));
				dtscrap.Columns.Add("RoleNm", typeof(string));
				dtscrap.Columns.Add("Actions", typeof(string));

				//loop through each record found
				for(i=0;i<dt.Rows.Count;i++) 
				{
					// A new output row starts only when TeamID differs from the previous row's.
					// This relies on rows for one team being adjacent; each separate run of a
					// TeamID produces its own output row.
					if ( lastTeamID != Db.getInt32(dt, i, "TeamID") ) 
					{
						// lastTeamID is updated before the skip, so the rows that follow for team
						// 1 also fail the check above and are skipped.
						lastTeamID = Db.getInt32(dt, i, "TeamID");

						//skip the main team
						if(lastTeamID == 1)
							continue;

						//clear our string builder each time
						ClearSb();

						// The flags are reset per team, so one team's permissions never carry over
						// to the next.
						ptv = false;
						ptm = false;
						ptd = false;

						dr = dtscrap.NewRow();

						dr["TeamID"] = Db.getInt32(dt, i, "TeamID");
						dr["TeamNm"] = Db.getString(dt, i, "TeamNm");
						dr["TeamDesc"] = Db.getString(dt, i, "TeamDesc");
						dr["TeamGuid"] = Db.getString(dt, i, "TeamGuid");
						dr["RoleNm"] = Db.getString(dt, i, "RoleNm");
						// Names are compared in lower case, so "Team View" and "team view" both
						// match. Any other permission name leaves the flags unchanged.
						switch(Db.getString(dt, i, "PermissionNm").ToLower())
						{
							case "team view":
								ptv = true;
								break;
							case "team modify":
								ptm = true;
								break;
							case "any team delete":
								ptd = true;
								break;
						}
						//loop through each record found for the same team
						for(j=(i + 1);j<dt.Rows.Count;j++) 
						{
							// The scan runs over all later rows, not only adjacent ones, so
							// permission rows for the team anywhere later in the table still set
							// its flags.
							if (Db.getInt32(dt, j, "TeamID") == lastTeamID) 
							{
								switch(Db.getString(dt, j, "PermissionNm").ToLower())
								{
									case "team view":
										ptv = true;
										break;
									case "team modify":
										ptm = true;
										break;
									case "any team delete":
										ptd = true;
										break;
								}
							}
						}
					
						//View
						if(ptv == true) 
						{
							_sb.Append("<a href=\"TeamAdmin.aspx?");
							_sb.Append(tamperProof.HashQueryString("Action=view&tID=" + lastTeamID));
							_sb.Append("\">");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("icon_view.gif\" alt=\"View\" border=\"0\">");
							_sb.Append("</a>");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"5\">");
						}
					
						//Edit
						if(ptm == true) 
						{
							_sb.Append("<a href=\"TeamAdmin.aspx?");
							_sb.Append(tamperProof.HashQueryString("Action=edit&tID=" + lastTeamID));
							_sb.Append("\">");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("icon_edit.gif\" alt=\"Edit\" border=\"0\">");
							_sb.Append("</a>");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
						}

						//Delete
						if(ptd == true)
						{
							// Shown only when a row for this team carries "any team delete"; a
							// plain "team delete" name is not in the switch.
							_sb.Append("<a href=\"TeamDelete.aspx?");
							_sb.Append(tamperProof.HashQueryString("tID=" + lastTeamID));
							_sb.Append("\">");
							_sb.Append("<img src=\"");
							_sb.Append(_imagePath);
							_sb.Append("icon_basket.gif\" alt=\"Delete\" border=\"0\">");
							_sb.Append("</a>");
						}

						dr["Actions"] = _sb.ToString();

						dtscrap.Rows.Add(dr);

					} 
				}
			}
			// Holds the built rows, not the raw permission rows that dt still contains.
			return dtscrap;
		}

		/// <summary>
		/// Grants modify rights in two steps: first a "Team Modify" permission on this specific
		/// team, then the global "Any Team Modify". Either one returns true; a failed query simply
		/// falls through to the next step.
		/// </summary>
		public bool VerifyModifyPermissions(int p_TeamID)
		{
			DataTable dt = new DataTable();
			ActionReturn ar;

			if(_userState == null)
				return false;

			// Check for specific permissions
			ar = _damTeams.GetByUserIDTeamIDPermNm(_userState.UserID, p_TeamID, "Team Modify", out dt);

			if(ar.Action == true)
			{
				if(dt != null)
				{
					if(dt.Rows.Count > 0)
					{
						return true;
					}
				}
			}
			// Check for general permissions
			ar = _damTeams.GetByUserIDPermNm(_userState.UserID, "Any Team Modify", out dt);

			// dt was replaced by the first query's out argument; this check reads only the second
			// query's rows.
			if(ar.Action == true)
			{
				if(dt != null)
				{
					if(dt.Rows.Count > 0)
					{
						return true;
					}
				}
			}

			return false;
		}
		
		/// <summary>
		/// Same two-step check as VerifyModifyPermissions, using "Team View" for the team and then
		/// "Any Team View".
		/// </summary>
		public bool VerifyViewPermissions(int p_TeamID)
		{
			DataTable dt = new DataTable();
			ActionReturn ar;

			if(_userState == null)
				return false;

			// Check for specific permissions
			ar = _damTeams.GetByUserIDTeamIDPermNm(_userState.UserID, p_TeamID, "Team View", out dt);

			if(ar.Action == true)
			{
				if(dt != null)
				{
					if(dt.Rows.Count > 0)
					{
						return true;
					}
				}
			}
			// Check for general permissions
			ar = _damTeams.GetByUserIDPermNm(_userState.UserID, "Any Team View", out dt);

			if(ar.Action == true)
			{
				if(dt != null)
				{
					if(dt.Rows.Count > 0)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Creation has no team-specific form, so only the global "Any Team Create" permission is
		/// checked.
		/// </summary>
		public bool VerifyAddPermissions()
		{
			DataTable dt = new DataTable();
			ActionReturn ar;

			if(_userState == null)
				return false;

			// Check for general permissions
			ar = _damTeams.GetByUserIDPermNm(_userState.UserID, "Any Team Create", out dt);

			if(ar.Action == true)
			{
				if(dt != null)
				{
					if(dt.Rows.Count > 0)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Two-step check using "Team Delete" for the team, then "Any Team Delete".
		/// </summary>
		public bool VerifyDeletePermissions(int p_TeamID)
		{
			DataTable dt = new DataTable();
			ActionReturn ar;

			if(_userState == null)
				return false;

			// Check for specific permissions
			ar = _damTeams.GetByUserIDTeamIDPermNm(_userState.UserID, p_TeamID, "Team Delete", out dt);

			if(ar.Action == true)
			{
				if(dt != null)
				{
					if(dt.Rows.Count > 0)
					{
						return true;
					}
				}
			}
			// Check for general permissions
			ar = _damTeams.GetByUserIDPermNm(_userState.UserID, "Any Team Delete", out dt);

			if(ar.Action == true)
			{
				if(dt != null)
				{
					if(dt.Rows.Count > 0)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Loads the team through the "Team View" permission query, so p_dt holds rows only where
		/// the user has that permission on p_TeamID. The return value reflects only whether the
		/// query ran; a true result with an empty p_dt means no permission.
		/// </summary>
		public bool GetByTeamID(int p_TeamID, out DataTable p_dt)
		{
			p_dt = new DataTable();

			ActionReturn ar;

			if(_userState == null)
				return false;
	
			//see if this user has Team View permission for this team (does not have to come from the same team they are browsing)
			ar = _damTeams.GetByUserIDTeamIDPermNm(_userState.UserID, p_TeamID, "Team View", out p_dt);

			// Row count is not checked here; callers must look at p_dt.Rows.Count.
			if(ar.Action == true) 
			{
				return true;
			} 
			else
				return false;
		}

		/// <summary>
		/// Validates the inputs, rejects a duplicate team name, then inserts the team with a new
		/// GUID and its feature flags. It refreshes the team cache and returns false with a
		/// user-facing message in p_Msg at the first failure.
		/// </summary>
		public bool Insert(	string p_TeamNm, string p_TeamDesc, 
							bool p_FunctionFiles, bool p_FunctionProjects, 
							bool p_FunctionForum, bool p_FunctionEmail, 
							bool p_FunctionEvents, bool p_FunctionNews, 
							out string p_Msg)
		{
			// One validation pattern string from DataValidation is applied to each text field,
			// with the length bounds given per call.
			string validation = DataValidation.ValidationString();
			p_Msg = String.Empty;
			ActionReturn ar;
			DataTable dt;

			if(_userState == null)
				return false;
	
			//validation stuff
			if(DataValidation.Validate(p_TeamNm, validation, 1, 50) == false) 
			{
				ar = new ActionReturn(false, "Error: Bad Data passed to teams.Insert [TeamNm].");
				p_Msg = "Team Insert Failed. [Team Name] contains bad data.";
				return false;
			}
			if(DataValidation.Validate(p_TeamDesc, validation, 1, 2000) == false) 
			{
				ar = new ActionReturn(false, "Error: Bad Data passed to teams.Insert [TeamDesc].");
				p_Msg = "Team Insert Failed. [Team Description] contains bad data.";
				return false;
			}
			// The trimmed-empty checks run after validation, so a name made of spaces is caught
			// here unless Validate has already rejected it.
			if (p_TeamNm.Trim() == String.Empty) 
			{
				ar = new ActionReturn(false, "Error: [TeamNm] is requred but not passed to Team.Insert.");
				p_Msg = "User Insert Failed. [Team Name] is required.";
				return false;
			}
			if (p_TeamDesc.Trim() == String.Empty) 
			{
				ar = new ActionReturn(false, "Error: [TeamDesc] is requred but not passed to Team.Insert.");
				p_Msg = "User Insert Failed. [Team Description] is required.";
				return false;
			}

			dt = new DataTable();
			// The uniqueness check blocks the insert only when the query succeeds and finds a row;
			// if the query fails, the insert goes ahead.
			ar = _damTeams.GetByName(p_TeamNm, out dt);

			if(ar.Action == true) 
			{
				if(dt.Rows.Count > 0) 
				{
					p_Msg = "Team Name already exists, please choose another Team Name";
					return false;
				}
			}

			Guid g;
			// The GUID is stored as text in its default hyphenated form without braces, which is
			// what Update later compares against.
			g = Guid.NewGuid();

			ar = _damTeams.InsertWithPermissions(p_TeamNm, p_TeamDesc, g.ToString(), 
												p_FunctionFiles, p_FunctionProjects, 
												p_FunctionForum, p_FunctionEmail, 
												p_FunctionEvents, p_FunctionNews);

			// Runs whether or not the insert succeeded, so the application cache is rebuilt before
			// the result is checked.
			LoadAllTeams();

			if(ar.Action == false)
			{
				p_Msg = "Error adding team.";
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validates the inputs, confirms the team still exists and that p_TeamGuid matches the
		/// stored GUID, then saves with p_ConcurrencyID. It refreshes the team cache and signals
		/// the cached team state. Returns false with a message in p_Msg on most failures.
		/// </summary>
		public bool Update(	int p_TeamID, string p_TeamGuid, 
							string p_TeamNm,
							string p_TeamDesc,
							bool p_FunctionFiles, bool p_FunctionProjects, 
							bool p_FunctionForum, bool p_FunctionEmail, 
							bool p_FunctionEvents, bool p_FunctionNews, 
							int p_ConcurrencyID, out string p_Msg)
		{
			string validation = DataValidation.ValidationString();
			p_Msg = String.Empty;
			ActionReturn ar;
			string s;
			DataTable dt;
			TeamStateDTO tsdto;

			if(_userState == null)
				return false;
	
			//validation stuff
			if(DataValidation.Validate(p_TeamNm, validation, 1, 50) == false) 
			{
				ar = new ActionReturn(false, "Error: Bad Data passed to teams.Update [TeamNm].");
				p_Msg = "Team Update Failed. [Team Name] contains bad data.";
				return false;
			}
			if(DataValidation.Validate(p_TeamDesc, validation, 1, 2000) == false) 
			{
				ar = new ActionReturn(false, "Error: Bad Data passed to teams.Update [TeamDesc].");
				p_Msg = "Team Update Failed. [Team Description] contains bad data.";
				return false;
			}
			// Braces are removed only for validation; the later GUID comparison and the DAM update
			// use p_TeamGuid as passed.
			s = p_TeamGuid;
			s = s.Replace("{", "");
			s = s.Replace("}", "");
			if(DataValidation.Validate(s, validation, 1, 50) == false) 
			{
				ar = new ActionReturn(false, "Error: Bad Data passed to teams.Update [TeamGuid].");
				p_Msg = "Team Update Failed. [TeamGuid] contains bad data.";
				return false;
			}
			if (p_TeamID <= 0) 
			{
				ar = new ActionReturn(false, "Error: [TeamID] is requred but not passed to Team.Update.");
				p_Msg = "User Update Failed. [TeamID] is required.";
				return false;
			}
			if (p_TeamGuid.Trim() == String.Empty) 
			{
				ar = new ActionReturn(false, "Error: [TeamGuid] is requred but not passed to Team.Update.");
				p_Msg = "User Update Failed. [Team Guid] is required.";
				return false;
			}
			if (p_TeamNm.Trim() == String.Empty) 
			{
				ar = new ActionReturn(false, "Error: [TeamNm] is requred but not passed to Team.Update.");
				p_Msg = "User Update Failed. [Team Name] is required.";
				return false;
			}
			if (p_TeamDesc.Trim() == String.Empty) 
			{
				ar = new ActionReturn(false, "Error: [TeamDesc] is requred but not passed to Team.Update.");
				p_Msg = "User Update Failed. [Team Description] is required.";
				return false;
			}
			// A concurrency ID below 1 is treated as missing, so callers must pass the value read
			// with the team.
			if (p_ConcurrencyID < 1) 
			{
				ar = new ActionReturn(false, "Error: [ConcurrencyID] is requred but not passed to Team.Update.");
				p_Msg = "User Update Failed. [ConcurrencyID] is required.";
				return false;
			}

			dt = new DataTable();
			// If this query fails rather than returning no rows, both existence checks are skipped
			// and the update still runs.
			ar = _damTeams.GetByID(p_TeamID, out dt);

			//make sure team exists
			if(ar.Action == true) 
			{
				if(dt.Rows.Count < 1) 
				{
					ar = new ActionReturn(false, "Error in Teams.Update. Team does not exist. Possibly someone could have deleted it before you modified it. Update Aborted.");
					p_Msg = "Team does not exist, someone could have deleted it before you modified it. Update Aborted.";
					return false;
				}
				//team guid verification for possible parameter tampering
				if (ConvertNull.ToGuidString(Db.getString(dt, 0, "TeamGuid")) != p_TeamGuid) 
				{
					// Compares strings exactly, so a GUID passed in another format, for example
					// with braces or in upper case, fails this check. This branch returns false
					// with p_Msg left empty.
					ar = new ActionReturn(false, "Error in Teams.Update. Team does not match TeamGuid. Possible Parameter Tampering.", true);
					return false;
				}
			}

			// The concurrency ID goes to the DAM, which decides what happens on a mismatch; its
			// result is checked below.
			ar = _damTeams.Update(p_TeamID, p_TeamNm, p_TeamDesc,
								p_TeamGuid, p_FunctionFiles,
								p_FunctionProjects, p_FunctionForum,
								p_FunctionEmail, p_FunctionEvents,
								p_FunctionNews, p_ConcurrencyID);

			// LoadAllTeams has already placed a new TeamStateDTO under this team's key, so the
			// lookup below finds that new object.
			LoadAllTeams();

			if(ar.Action == false)
			{
				p_Msg = "Error updating team.";
				return false;
			}

			//notify any users that had this team loaded of this change
			if(HttpContext.Current.Application["Team"+ Db.getInt32(dt, 0, "TeamID")] != null)
			{
				// Refresh is called on the shared application object, so every session reading
				// that cache entry sees the change.
				tsdto = (TeamStateDTO)HttpContext.Current.Application["Team"+ Db.getInt32(dt, 0, "TeamID")];
				tsdto.Refresh();
			}

			return true;
		}

		/// <summary>
		/// Removes a team and everything tied to it: memberships, stored files and file records,
		/// folders, projects, forums, events and news. It then drops the team's cache entry, moves
		/// the session user off the team if needed, and finally deletes the team row. Only super
		/// admins may call it. p_SameTeam reports whether the session user's current team was the
		/// one removed.
		/// </summary>
		public bool Delete(int p_TeamID, out bool p_SameTeam, out string p_Msg)
		{
			AppRoles roles = new AppRoles();
			ActionReturn ar;
			int concurrencyID = 0;
			DataTable dtusers;
			DataTable	dttest;
			int i;
			DataTable	dt;
			FileInfoDAM damFI;
			string fullfile;
	
			string s;
			FolderStructureDAM damFS;
			ProjectMilestoneClosedDAM damPMC;
			ProjectTasksXFilesDAM damPTXF;
			ProjectTasksDAM damPT;
			ProjectsDAM damP;
			ForumsXUsersDAM damFXU;
			ForumPostsDAM damFP;
			ForumThreadsDAM damFT;
			ForumsDAM damF;
			EventsDAM damE;
			EventsXUsersDAM damEXU;
			DataTable dte;
			NewsXTeamsDAM damNXT;
			NewsDAM damN;
			DataTable dtn;
			DataTable	dttemp;

			p_Msg = string.Empty;
			p_SameTeam = false;
	
			// A non-super caller gets false with a message, and nothing is deleted.
			if(roles.IsSuper() == false)
			{
				ar = new ActionReturn(false, "Error in Teams.Delete. User is not a Super Admin. Possible Parameter Tampering.", true);
				p_Msg = "You are not a Super Admin. Delete Aborted.";
				return false;
			}

			if(roles != null)
			{
				roles.Dispose();
				roles = null;
			}

			TeamsXUsersDAM damTU = new TeamsXUsersDAM();

			//delete all users in this team
			DataTable dttu = new DataTable();
			// For each member, GetAnyTeamIDByUserID counts their teams. A member with exactly one
			// row gets a membership in team 1 through damTU.Insert with the arguments 1 and 6.
			// Only after that are all membership rows for p_TeamID deleted with DeleteAllByTeamID.
			ar = damTU.GetUsersByTeamID(p_TeamID, ref dttu);
			if(ar.Action == true)
			{
				if(dttu != null)
				{
					if(dttu.Rows.Count > 0)
					{
						DataTable dt2 = new DataTable();
						for(int i2=0;i2<dttu.Rows.Count;i2++)
						{
							//see if this user has other teams
							dt2 = null;
							// dt2 is set to null before each call and passed by ref, so an empty
							// or null result from one user never carries over to the next.
							ar = damTU.GetAnyTeamIDByUserID(Db.getInt32(dttu, i2, "UserID"), ref dt2);
							if(ar.Action == true)
							{
								if(dt2 != null)
								{
									if(dt2.Rows.Count == 1)
									{
										//no more teams remain for this user, 

										//reset their login as team 1
										concurrencyID=0;
										// concurrencyID is reset to 0 before each call, since the
										// DAM returns a value through the same ref variable.
										ar = damTU.Insert(Db.getInt32(dttu, i2, "UserID"), 1, 6, ref concurrencyID);
										if(ar.Action == true)
										{
											if(concurrencyID == 1)
											{
											}
										}
									}
								}
							}
						}
						//delete this user team record
					
						ar = damTU.DeleteAllByTeamID(p_TeamID, ref concurrencyID);
						if(ar.Action == true)
						{
						}
					}
				}
			}

			if(damTU != null)
			{
				damTU.Dispose();
				damTU = null;
			}

			dt = new DataTable();
			damFI = new FileInfoDAM();
			// File rows are read before deletion, because each one supplies both the stored file
			// name and the FileInfoID.
			ar = damFI.GetByAllByTeamID(p_TeamID, out dt);

			//delete the physical file for all files within this team - this is a failsafe in
			//case the file info record is lost but the physical file still exists
			if(ar.Action == true)
			{
				s = string.Empty;
				for(i=0;i<dt.Rows.Count;i++) 
				{
					// The physical path is libraryPath plus the stored name plus ".zip";
					// File.Exists guards the delete, so a missing file is skipped.
					fullfile = ConvertPaths.GetPath("libraryPath") + Db.getString(dt, i, "StoredFileNm") + ".zip";
					if(File.Exists(fullfile) == true) 
					{
						try
						{
							System.IO.File.Delete(fullfile);
						} 
						catch (Exception ex)
						{
							// A failed file delete is caught and its message kept in s; the loop
							// goes on and the file record is still deleted.
							s = ex.Message;
						}
					}
					//remove the file info record
					ar = damFI.Delete(Db.getInt32(dt, i, "FileInfoID"));
					if(ar.Action == true)
					{
					}
				}
			}
			
			if (damFI != null) {
				damFI.Dispose();
				damFI = null;
			}

			// Each of the following blocks creates a DAM, deletes by team ID, and disposes it. The
			// outcome of each step does not stop the ones after it.
			damFS = new FolderStructureDAM();
			ar = damFS.DeleteByTeamID(p_TeamID);
			if(ar.Action == true)
			{
			}
			if (damFS != null) {
				damFS.Dispose();
				damFS = null;
			}

			damPMC = new ProjectMilestoneClosedDAM();
			ar = damPMC.DeleteByTeamID(p_TeamID);
			if(ar.Action == true)
			{
			}
			if (damPMC != null) {
				damPMC.Dispose();
				damPMC = null;
			}

			damPTXF = new ProjectTasksXFilesDAM();
			ar = damPTXF.DeleteByTeamID(p_TeamID);
			if(ar.Action == true)
			{
			}
			if (damPTXF != null) {
				damPTXF.Dispose();
				damPTXF = null;
			}

			damPT = new ProjectTasksDAM();
			ar = damPT.DeleteByTeamID(p_TeamID);
			if(ar.Action == true)
			{
			}
			if (damPT != null) {
				damPT.Dispose();
				damPT = null;
			}

			damP = new ProjectsDAM();
			ar = damP.DeleteByTeamID(p_TeamID);
			if(ar.Action == true)
			{
			}
			if (damP != null) {
				damP.Dispose();
				damP = null;
			}

			damFXU = new ForumsXUsersDAM();
			ar = damFXU.DeleteByTeamID(p_TeamID);
			if(ar.Action == true)
			{
			}
			if (damFXU != null) {
				damFXU.Dispose();
				damFXU = null;
			}

			// Posts and then threads are deleted before the forums themselves, following
			// child-to-parent order.
			damFP = new ForumPostsDAM();
			ar = damFP.DeleteByTeamID(p_TeamID);
			if(ar.Action == true)
			{
			}
			if (damFP != null) {
				damFP.Dispose();
				damFP = null;
			}

			damFT = new ForumThreadsDAM();
			ar = damFT.DeleteByTeamID(p_TeamID);
			if(ar.Action == true)
			{
			}
			if (damFT != null) {
				damFT.Dispose();
				damFT = null;
			}

			damF = new ForumsDAM();
			ar = damF.DeleteByTeamID(p_TeamID);
			if(ar.Action == true)
			{
			}
			if (damF != null) {
				damF.Dispose();
				damF = null;
			}

			damE = new EventsDAM();
			damEXU = new EventsXUsersDAM();
			dte = new DataTable();
			// Event IDs are read from the event-user link rows first. Each event is deleted by ID,
			// and only then are the link rows for the team removed.
			ar = damEXU.GetByTeamID(p_TeamID, out dte);
			if(ar.Action == true)
			{
				if(dte != null)
				{
					for(i=0;i<dte.Rows.Count;i++)
					{
						ar = damE.DeleteByID(Db.getInt32(dte, i, "EventID"));
						if(ar.Action == true)
						{
						}
					}
				}
			}
			if (damE != null) {
				damE.Dispose();
				damE = null;
			}
			// damEXU stays open from the lookup above and is used once more here before it is
			// disposed.
			ar = damEXU.DeleteByTeamID(p_TeamID);
			if(ar.Action == true)
			{
			}
			if (damEXU != null) {
				damEXU.Dispose();
				damEXU = null;
			}

			damNXT = new NewsXTeamsDAM();
			damN = new NewsDAM();
			dtn = new DataTable();
			// News follows the same pattern: news IDs come from the news-team links, each news
			// item is deleted, and then all links for the team are removed.
			ar = damNXT.GetNewsByTeamID(p_TeamID, ref dtn);
			if(ar.Action == true)
			{
				if(dtn != null)
				{
					for(i=0;i<dtn.Rows.Count;i++)
					{
						ar = damN.Delete(Db.getInt32(dtn, i, "NewsID"));
						if(ar.Action == true)
						{
						}
					}
				}
			}

			concurrencyID=0;
			// concurrencyID is reset to 0 first, because it still holds the value from the
			// membership deletions.
			ar = damNXT.DeleteAllByTeamID(p_TeamID, ref concurrencyID);
			if(ar.Action == true)
			{
			}
			if (damN != null) {
				damN.Dispose();
				damN = null;
			}
			if (damNXT != null) {
				damNXT.Dispose();
				damNXT = null;
			}

			if(HttpContext.Current.Application["Team"+ p_TeamID] != null)
			{
				// Removes the cached TeamStateDTO so that no later request finds state for the
				// deleted team.
				HttpContext.Current.Application.Remove("Team"+ p_TeamID);
			}

			// check for moving the user to a different team

			if(_userState.TeamID == p_TeamID)
			{
				// Lets the caller know that the session's current team has changed under it.
				p_SameTeam = true;

				//the team that was deleted had this user in it so find another team
				//for this user to be in
				dttemp = new DataTable();
				ar = _damTeams.GetByUserID(_userState.UserID, out dttemp);
				if(ar.Action == true)
				{
					if(dttemp.Rows.Count > 0)
					{
						// The first team returned by GetByUserID becomes the session's current
						// team. If none is returned, TeamID and TeamName are left unchanged.
						_userState.TeamID = Db.getInt32(dttemp, 0, "TeamID");
						_userState.TeamName = Db.getString(dttemp, 0, "TeamNm");
					}
				}
			}

			//delete the team record itself
			ar = _damTeams.Delete(p_TeamID);
			// Returns true on every path past the super-admin check; the results of the deletion
			// steps, including the final team delete, are not used here.
			return true;
		}
		
		/// <summary>
		/// Uses the session user's current team; user state must be present, because it is read
		/// without a null check.
		/// </summary>
		public int GetTeamAdminUserID()
		{
			return GetTeamAdminUserID(_userState.TeamID);
		}

		/// <summary>
		/// Returns the UserID of the first member holding the "Team Admin" role in p_TeamID, or 0
		/// when there is none or the query fails.
		/// </summary>
		public int GetTeamAdminUserID(int p_TeamID)
		{
			DataTable dt = new DataTable();
			//check for team admin permission for this team
			TeamsXUsersDAM damTU = new TeamsXUsersDAM();
			ActionReturn ar = damTU.GetUserIDByTeamIDRoleNm(p_TeamID, 
				"Team Admin", 
				ref dt);

			// An early return here leaves the rest of the method, including the disposal below,
			// unexecuted.
			if(ar.Action == true)
				if (dt.Rows.Count > 0) { 
					return Db.getInt32(dt, 0, "UserID");
				}

			if (damTU != null) {
				damTU.Dispose();
				damTU = null;
			}

			return 0;
		}

		/// <summary>
		/// Role ID of the session user in their current team, read through a ref argument that
		/// starts at 0. The value stays 0 if the DAM leaves it unset. Requires user state.
		/// </summary>
		public int GetMyRoleID()
		{
			int i = 0;
			TeamsXUsersDAM damTXU = new TeamsXUsersDAM();
			ActionReturn ar = damTXU.GetRoleIDByUserIDTeamID(_userState.UserID, _userState.TeamID, ref i);		

			if (damTXU != null) {
				damTXU.Dispose();
				damTXU = null;
			}

			return i;
		}

		/// <summary>
		/// Role ID of p_UserID within the session user's current team, not across all teams. The
		/// member-list permission rules depend on this.
		/// </summary>
		public int GetRoleID(int p_UserID)
		{
			int i = 0;
			TeamsXUsersDAM damTXU = new TeamsXUsersDAM();
			ActionReturn ar = damTXU.GetRoleIDByUserIDTeamID(p_UserID, _userState.TeamID, ref i);

			if (damTXU != null) {
				damTXU.Dispose();
				damTXU = null;
			}

			return i;
		}

		/// <summary>
		/// Looks up a role's name by ID, returning an empty string when the query fails or finds no
		/// row.
		/// </summary>
		public string GetRoleNm(int p_RoleID)
		{
			DataTable dt = new DataTable();
			RolesDAM damRoles = new RolesDAM();

			ActionReturn ar = damRoles.GetByID(p_RoleID, out dt);

			// The DAM is disposed before dt is read; the table filled through the out argument is
			// still used after that.
			if (damRoles != null) {
				damRoles.Dispose();
				damRoles = null;
			}

			if(ar.Action == true)
				if (dt.Rows.Count > 0) {
					return Db.getString(dt, 0, "RoleNm");
				}

			return string.Empty;
		}

		/// <summary>
		/// Returns the current team from session state, which reflects changes made by ChangeMyTeam
		/// and Delete. Requires user state.
		/// </summary>
		public int GetMyTeamID()
		{
			return _userState.TeamID;
		}

		#endregion

	}
	#endregion
}
