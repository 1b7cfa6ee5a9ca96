using System;
using System.Data;
using System.Text;
using System.Web;
using nsoftware.IPWorks;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
	/// <summary>
	/// Business logic for managing application users and their team memberships.
	/// </summary>
	public class AppUserBus
	{
		private bool _IsTeamAdminButNotSuper = false;

		// Declare objects
		protected UserStateDTO _userState;
		private AppRoles _appRoles;
		private UserDetailsDAM _damUserDetails;
		private TeamsXUsersDAM _damTeamsXUsers;
		private TeamsDAM _damTeams;
		private RolesDAM _damRoles;
		protected string _imagePath;
		private CryptoBus _cryptoBus;

		private bool disposed;

		public AppUserBus()
		{
			disposed = false;

			// Instantiate objects

			_cryptoBus = new CryptoBus();
			_userState = (UserStateDTO)System.Web.HttpContext.Current.Session["userState"];
			_appRoles = new AppRoles();
			_damUserDetails = new UserDetailsDAM();
			_damTeamsXUsers = new TeamsXUsersDAM();
			_damTeams = new TeamsDAM();
			_damRoles = new RolesDAM();
			_imagePath = ConvertPaths.GetFullURLPath("imagePath");
		}

		~AppUserBus() {
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			try
			{
				if (!disposed)
				{
					if (disposing)
					{

						// Cleanup:  Get rid of our objects

						if (_userState != null)
						{
							_userState = null;
						}
						if (_appRoles != null)
						{
							_appRoles.Dispose();
							_appRoles = null;
						}
						if (_cryptoBus != null)
						{
							_cryptoBus = null;
						}
						if (_damRoles != null)
						{
							_damRoles.Dispose();
							_damRoles = null;
						}
						if (_damTeams != null)
						{
							_damTeams.Dispose();
							_damTeams = null;
						}
						if (_damTeamsXUsers != null)
						{
							_damTeamsXUsers.Dispose();
							_damTeamsXUsers = null;
						}
						if (_damUserDetails != null)
						{
							_damUserDetails.Dispose();
							_damUserDetails = null;
						}
					}
				}
				disposed = true;
			} 
			finally 
			{
			}
		}

		/// <summary>
		/// Create a table suitable to for a DataGrid's source.
		/// </summary>
		/// <returns></returns>
		/// Table contains the following Columns:<br></br>
		/// 		UserID -> int as hidden field in table.<br></br>
		// 		UserFirstName -> string.<br></br>
		// 		UserLastName -> string.<br></br>
		// 		UserExtra -> required but will contain some place holder text.<br></br>
		// for the User Management page.
		public DataTable CreateUserTable(string p_FilterBy)
		{
			ActionReturn drReturn;
			DataTable dtRaw = new DataTable();
			if (p_FilterBy == string.Empty)
			{
				// Get the unfiltered result set.
				drReturn = _damUserDetails.GetAllNames(out dtRaw);
			}
			else
			{
				// Get the filtered list.
				drReturn = _damUserDetails.GetFilteredNames(p_FilterBy, out dtRaw);
			}
			if (drReturn.Action)
			{
				int UserID = 0;
				DataTable dtRoles = new DataTable();
				drReturn = _damRoles.GetAll(out dtRoles);
				
				if (!drReturn.Action)
				{
					// We couldn't get the Roles, so don't bother
					// returning a list to the caller because
					// they couldn't complete their task.
					return null;	
				}
				
				// Create the table we'll return.
				DataTable dtFinal = new DataTable();
				dtFinal.Columns.Add("UserID", typeof(int));
				dtFinal.Columns.Add("UserGuid", typeof(string));
				dtFinal.Columns.Add("UserFirstName", typeof(string));
				dtFinal.Columns.Add("UserLastName", typeof(string));
				dtFinal.Columns.Add("UserExtra", typeof(string));

				// Loop thru the raw data and populate
				// the table we're returning.
				for (int i=0; i < dtRaw.Rows.Count; i++)
				{
					// Get the current UserID
					UserID = Db.getInt32(dtRaw, i, "UserID");
					// Create a new row
					DataRow drFinal = dtFinal.NewRow();
					// Add the UserID
					drFinal["UserID"] = UserID;
					// Add the UserGuid
					drFinal["UserGuid"] = Db.getString(dtRaw, i, "UserGuid");
					// Add the FirstName
					drFinal["UserFirstName"] = Db.getString(dtRaw, i, "FirstNm");
					// Add the LastName
					drFinal["UserLastName"] = Db.getString(dtRaw, i, "LastNm");
					// Add the User's User Role
					drFinal["UserExtra"] = "";
					// See if we have any roles for this current user
					if (_appRoles.IsSuperAdmin(UserID) || _appRoles.IsSuper(UserID))
					{
						if (_appRoles.IsSuperAdmin(UserID))
						{
							// This user is the Super Admin.
							DataRow[] drRoles = dtRoles.Select("RoleID = " + (int)AppRolesTypes.SuperAdmin);
							
							if (drRoles.Length > 0)
							{
								// Set the role of this username:
								drFinal["UserExtra"] = Dbr.getString(drRoles, 0, "RoleNm");
							}
						
						}
						else
						{
							// This user is a Super Team Admin.
							DataRow[] drRoles = dtRoles.Select("RoleID = " + (int)AppRolesTypes.SuperTeamAdmin);
							
							if (drRoles.Length > 0)
							{
								// Set the role of this username:
								drFinal["UserExtra"] = Dbr.getString(drRoles, 0, "RoleNm");
							}
						

						}
					}
					// Condition not met therefore, leave this user with an empty string.

					// Add the new row to our table
					dtFinal.Rows.Add(drFinal);
				}
				return dtFinal;

			}
			return null;
		}

		/// <summary>
		/// See if the current user is a team admin but not a Super Admin or
		/// a Super Admin Team User.
		/// </summary>
		private void CheckTeamAdminButNotSuper()
		{
			// Check to see if we're NOT a Super user
			if (!_appRoles.IsSuper())
			{
				// Check to see if we're a Team Admin
				DataTable dt = new DataTable();
				ActionReturn ar = _damTeamsXUsers.GetUserByUserIDTeamID(_userState.UserID, _userState.TeamID, ref dt);
				if (ar.Action)
				{
					if (dt != null)
					{
						if (dt.Rows.Count > 0)
						{
							if (Db.getInt32(dt, 0, "RoleID") == (int)AppRolesTypes.TeamAdmin)
							{
								// OK, we've confirmed we're
								// a team admin but not a super admin
								// type user or a super admin team
								// user.
								_IsTeamAdminButNotSuper = true;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Create a table that contains an actual teamnm
		/// and a user's role. Everything is presented nicely
		/// for the grid on the team manager form.
		/// </summary>
		/// <returns></returns>
		/// Table contains the following Columns:<br></br>
		/// 		TeamID -> int -> appears as a hidden field in the grid.<br></br>
		/// 		TeamName -> string -> straight team nm value.<br></br>
		/// 		TeamRole -> string -> the user's role on this team.<br></br>
		// for the User Management page.
		public DataTable CreateTeamTable(int p_UserID, out DataTable p_AvailableTeams)
		{
			// Safety first, biatch!
			CheckTeamAdminButNotSuper();
										
			ActionReturn drReturn;

			DataTable dtAvailableTeams = new DataTable();
			dtAvailableTeams.Columns.Add("DataValue", typeof(int));
			dtAvailableTeams.Columns.Add("DataText", typeof(string));
			p_AvailableTeams = dtAvailableTeams;

			// Create the DataTable we'll return
			DataTable dtFinal = new DataTable();
			dtFinal.Columns.Add("TeamID", typeof(int));
			dtFinal.Columns.Add("TeamName", typeof(string));
			dtFinal.Columns.Add("TeamRole", typeof(string));
			dtFinal.Columns.Add("TeamDelete", typeof(string));

			// Only Team Admins, Super Team Admins and the Super Admin may continue.
			if (!_IsTeamAdminButNotSuper && !_appRoles.IsSuper())
			{
				drReturn = new ActionReturn(false, "Error: User tried to access AppUserBus.CreateTeamTable but User is not Team Admin, Super Team Admin or Super Admin.", true);
				return null;
			}

			// Get the raw data table
			DataTable dtRaw = new DataTable();
			drReturn = _damTeams.GetByUserID(p_UserID, out dtRaw);

			if (drReturn.Action)
			{
				// Create a string builder for
				// holding our role drop down option
				// control.
				StringBuilder sbRoleDropDown = new StringBuilder();

				// Create a datatable for all teams
				DataTable dtAllTeams = new DataTable();
				drReturn = _damTeams.GetAll(out dtAllTeams);
				if(!drReturn.Action)
				{
					return null;
				}

				// Create a team id role table just to be safe.
				DataTable dtTeamsXRoles = new DataTable();
				drReturn = _damTeamsXUsers.GetAllTeamIDRoles(ref dtTeamsXRoles);
				if(!drReturn.Action)
				{
					return null;
				}

				// Create a filter of the teams this team admin is allowed to 
				// work with.
				if (_IsTeamAdminButNotSuper)
				{
					for (int i = 0; i < dtAllTeams.Rows.Count; i++)
					{
						if (Db.getInt32(dtAllTeams, i, "TeamID") != 1)
						{
							// Create a temporary datatable which will
							// provide us the teams the user is currently
							// assigned to.
							DataRow[] drUserTeams = dtTeamsXRoles.Select("TeamID = " + Db.getInt32(dtAllTeams, i, "TeamID") + " AND UserID = " + p_UserID);
							if (drUserTeams.Length == 0)
							{
								if (_userState.TeamID == Db.getInt32(dtAllTeams, i, "TeamID"))
								{
									DataRow drTeamName = dtAvailableTeams.NewRow();
									
									drTeamName["DataValue"] = Db.getInt32(dtAllTeams, i, "TeamID");
									drTeamName["DataText"] = Db.getString(dtAllTeams, i, "TeamNm");

									dtAvailableTeams.Rows.Add(drTeamName);
								}	
							}
						}
					}

				}
				else
				{
					for (int i = 0; i < dtAllTeams.Rows.Count; i++)
					{
						if (Db.getInt32(dtAllTeams, i, "TeamID") != 1)
						{
							// Create a temporary datatable which will
							// provide us the teams the user is currently
							// assigned to.
							DataRow[] drUserTeams = dtTeamsXRoles.Select("TeamID = " + Db.getInt32(dtAllTeams, i, "TeamID") + " AND UserID = " + p_UserID);
							if (drUserTeams.Length == 0)
							{
								DataRow drTeamName = dtAvailableTeams.NewRow();
								
								drTeamName["DataValue"] = Db.getInt32(dtAllTeams, i, "TeamID");
								drTeamName["DataText"] = Db.getString(dtAllTeams, i, "TeamNm");

								dtAvailableTeams.Rows.Add(drTeamName);
							}
						}
					}

				}

				p_AvailableTeams = dtAvailableTeams;
				// Get the roles from our Roles table
				DataTable dtRoles = new DataTable();
				drReturn = _damRoles.GetAll(out dtRoles);
				if(!drReturn.Action)
				{
					return null;
				}

				// Assemble our return DataTable.
				for (int i=0; i < dtRaw.Rows.Count; i++)
				{
					// set the role
					int RoleID = Db.getInt32(dtRaw, i, "RoleID");

					DataRow drFinal = dtFinal.NewRow();
					drFinal["TeamID"] = Db.getInt32(dtRaw, i, "TeamID");
					drFinal["TeamName"] = Db.getString(dtRaw, i, "TeamNm");

					if (_IsTeamAdminButNotSuper)
					{
						// Clear the last contents of our string
						if (sbRoleDropDown.Length > 0)
						{
							sbRoleDropDown.Remove(0, sbRoleDropDown.Length);
						}
						// This should never happen because the
						// calling page will check this but I
						// want to be extra safe! Plus if careless
						// humans change the caller form design,
						// this remains extra safe.
						if (_userState.TeamID == Db.getInt32(dtRaw, i, "TeamID"))
						{
							// Display the data only because we
							// don't want a team admin updating
							// their own record.
							// If RoleID equals (1 or 2 or 3) then we have a non-editable display
							// of data. Otherwise, put RoleID in a combobox.
							if (RoleID == (int)AppRolesTypes.SuperAdmin || RoleID == (int)AppRolesTypes.SuperTeamAdmin || RoleID == (int)AppRolesTypes.TeamAdmin)
							{
								DataRow[] drRoles = dtRoles.Select("RoleID = " + RoleID);
								if(drRoles.Length > 0)
								{
									// Clear the last contents of our string
									if (sbRoleDropDown.Length > 0)
									{
										sbRoleDropDown.Remove(0, sbRoleDropDown.Length);
									}
									sbRoleDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
								}
							}
							else
							{
								sbRoleDropDown.Append(CreateRoleDropDown(dtRaw, dtTeamsXRoles, dtRoles, RoleID, p_UserID, i));
							}
						}
						else
						{
							DataRow[] drRoles = dtRoles.Select("RoleID = " + RoleID);
							if(drRoles.Length > 0)
							{
								// Clear the last contents of our string
								if (sbRoleDropDown.Length > 0)
								{
									sbRoleDropDown.Remove(0, sbRoleDropDown.Length);
								}
								sbRoleDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
							}
						}
					}
					else
					{
						// Clear the last contents of our string
						if (sbRoleDropDown.Length > 0)
						{
							sbRoleDropDown.Remove(0, sbRoleDropDown.Length);
						}
						if (RoleID != (int)AppRolesTypes.SuperAdmin && RoleID != (int)AppRolesTypes.SuperTeamAdmin)
						{
							sbRoleDropDown.Append(CreateRoleDropDown(dtRaw, dtTeamsXRoles, dtRoles, RoleID, p_UserID, i));
						}
						else
						{
							DataRow[] drRoles = dtRoles.Select("RoleID = " + RoleID);
							if(drRoles.Length > 0)
							{
								sbRoleDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
							}
						}
					}
					drFinal["TeamRole"] = sbRoleDropDown.ToString();

					if (_IsTeamAdminButNotSuper)
					{
						// Clear the last contents of our string
						if (sbRoleDropDown.Length > 0)
						{
							sbRoleDropDown.Remove(0, sbRoleDropDown.Length);
						}
						// This should never happen because the
						// calling page will check this but I
						// want to be extra safe! Plus if careless
						// humans change the caller form design,
						// this remains extra safe.
						if (_userState.TeamID == Db.getInt32(dtRaw, i, "TeamID"))
						{
							// It's our team, so now see if it's a
							// superadmin or team admin.
							// If so, we don't want A Team Admin removing
							// these accounts from a team because it can
							// lock a user out.
							if (RoleID == (int)AppRolesTypes.SuperAdmin || RoleID == (int)AppRolesTypes.SuperTeamAdmin || RoleID == (int)AppRolesTypes.TeamAdmin)
							{
								sbRoleDropDown.Append("<img src=\"");
								sbRoleDropDown.Append(_imagePath);
								sbRoleDropDown.Append("icon_nobasket.gif\" border=\"0\"></a>");
							}
							else
							{
								if (dtRaw.Rows.Count > 1)
								{
									sbRoleDropDown.Append("<a href=\"UserTeamDelete.aspx?");
									sbRoleDropDown.Append(tamperProof.HashQueryString("tID=" + ConvertNull.ToString(Db.getInt32(dtRaw, i, "TeamID")) + "&uID=" + p_UserID));
									sbRoleDropDown.Append("\">");
									sbRoleDropDown.Append("<img src=\"");
									sbRoleDropDown.Append(_imagePath);
									sbRoleDropDown.Append("icon_basket.gif\" border=\"0\"></a>");
								}
								else
								{
									sbRoleDropDown.Append("<img src=\"");
									sbRoleDropDown.Append(_imagePath);
									sbRoleDropDown.Append("icon_nobasket.gif\" alt=\"Can not remove last team, delete User instead.\" border=\"0\"></a>");
								}
							}
						}
						else
						{
							// Someone's sneaky.
							sbRoleDropDown.Append("<img src=\"");
							sbRoleDropDown.Append(_imagePath);
							sbRoleDropDown.Append("icon_nobasket.gif\" alt=\"Can not remove because it's not your Team.\" border=\"0\"></a>");
						}
					}
					else
					{
						// Clear the last contents of our string
						if (sbRoleDropDown.Length > 0)
						{
							sbRoleDropDown.Remove(0, sbRoleDropDown.Length);
						}
						// If this is a super admin team
						if (RoleID == (int)AppRolesTypes.SuperAdmin)
						{
							sbRoleDropDown.Append("<img src=\"");
							sbRoleDropDown.Append(_imagePath);
							sbRoleDropDown.Append("icon_nobasket.gif\" border=\"0\"></a>");
						}
						else
						{
							if (dtRaw.Rows.Count > 1)
							{
								sbRoleDropDown.Append("<a href=\"UserTeamDelete.aspx?");
								sbRoleDropDown.Append(tamperProof.HashQueryString("tID=" + ConvertNull.ToString(Db.getInt32(dtRaw, i, "TeamID")) + "&uID=" + p_UserID));
								sbRoleDropDown.Append("\">");
								sbRoleDropDown.Append("<img src=\"");
								sbRoleDropDown.Append(_imagePath);
								sbRoleDropDown.Append("icon_basket.gif\" border=\"0\"></a>");
							}
							else
							{
								sbRoleDropDown.Append("<img src=\"");
								sbRoleDropDown.Append(_imagePath);
								sbRoleDropDown.Append("icon_nobasket.gif\" alt=\"Can not remove last team, delete User instead.\" border=\"0\"></a>");
							}
						}
					}
					drFinal["TeamDelete"] = sbRoleDropDown.ToString();

					dtFinal.Rows.Add(drFinal);
				}
			}
			return dtFinal;
		}

		public void UpdateTeamRole(int p_UserID, int p_TeamID, int p_RoleID)
		{
			ActionReturn drReturn;

			if (!_appRoles.IsSuper() && !_appRoles.IsSuperAdmin() && !(_appRoles.IsThisTeamAdmin() && p_TeamID == _userState.TeamID))
			{
				drReturn = new ActionReturn(false, "Error: User attempted to modify Role but is not a Super Admin, Super Team Admin or this Team's Team Admin. AppUserBus.[UpdateTeamRole]", true);
			}
			else
			{
				// There can only be only 1 Team Admin per team.

				if (p_RoleID == (int)AppRolesTypes.TeamAdmin)
				{
					// Create a table that contains all team IDs and 
					// roles.
					DataTable dtAllTeams = new DataTable();
					drReturn = _damTeamsXUsers.GetAllTeamIDRoles(ref dtAllTeams);
					if(!drReturn.Action)
					{
						return;
					}
					DataRow[] drRoles = dtAllTeams.Select("TeamID = " + p_TeamID + " AND RoleID = " + (int)AppRolesTypes.TeamAdmin);
					// Since the Users/Team page also uses this logic, this block is just
					// to prevent a malicious user from downgrading roles and causing
					// the system to misbehave.
					if (drRoles.Length > 0)
					{
						// There is already a Team Admin, so just exit.
						return;
					}
				}
				drReturn = _damTeamsXUsers.SmartUpdate(p_TeamID, p_UserID, p_RoleID);
			}
		}

		public bool UserJoinTeam(int p_UserID, int p_TeamID, out string p_Msg)
		{
			p_Msg = string.Empty;

			ActionReturn drReturn;

			if (!_appRoles.IsSuper() && !_appRoles.IsSuperAdmin() && !(_appRoles.IsThisTeamAdmin() && p_TeamID == _userState.TeamID))
			{
				drReturn = new ActionReturn(false, "Error: User attempted to Add Team but is not a Super Admin, Super Team Admin or this Team's Team Admin. AppUserBus.[UserJoinTeam]", true);
				return false;
			}

			if (p_UserID <= 0)
			{
				drReturn = new ActionReturn(false, "Error: UserID must be greater than zero. AppUserBus.[UserJoinTeam]");
				return false;
			}

			if (p_TeamID <= 0)
			{
				drReturn = new ActionReturn(false, "Error: TeamID must be greater thzn zero. AppUserBus.[UserJoinTeam]");
				return false;
			}

			drReturn = _damTeamsXUsers.SmartUpdate(p_TeamID, p_UserID, 6);

			if (!drReturn.Action)
			{
				return false;
			}

			// Get the team name for the notification email and the event logger
			DataTable dtTeam = new DataTable();
			drReturn = _damTeams.GetByID(p_TeamID, out dtTeam);
			if (drReturn.Action)
			{
				if (dtTeam != null)
				{
					if (dtTeam.Rows.Count > 0)
					{
                        DataTable dtUser = new DataTable();
						drReturn = _damUserDetails.GetByUserID(p_UserID, out dtUser);
						if (drReturn.Action)
						{
							if (dtUser != null)
							{
								if (dtUser.Rows.Count > 0)
								{
									// Get the user's name
									string FirstNm = Db.getString(dtUser, 0, "FirstNm");
									string LastNm = Db.getString(dtUser, 0, "LastNm");
									string TeamNm = Db.getString(dtTeam, 0, "TeamNm");
				
									// Write to the Event Log
									EventLogger el = new EventLogger();
									el.WriteInfo("User [" + FirstNm + " " + LastNm + "] has joined the Team [" + TeamNm + "].");
									el.Dispose();
									el = null;

									// Send the notification email
				
									// Create a pend to log in to accept team request
									string LinkID = System.Guid.NewGuid().ToString();
									// Add the pend to the data table
									LinksDAM _ldamPends = new LinksDAM();
									_ldamPends.SetLink(LinkID,
										FirstNm + " " + LastNm,
										Db.getString(dtUser, 0, "UserGuid"),
										p_TeamID,
										"home/default.aspx",
										"",
										System.DateTime.Now.AddDays(14)
										);
									if (_ldamPends != null)
									{
										_ldamPends.Dispose();
										_ldamPends = null;
									}
				
									string TemplateHtml, Subject, ReplyEmailAddress;
                                    TemplateHtml = Subject = ReplyEmailAddress = string.Empty;

									// Send the notification email
									EmailTemplatesBus _etbTemplates = new EmailTemplatesBus();
									DataTable dtEmailTemplate = _etbTemplates.Get(EmailTemplateTypes.AppUserJoinTeam);
									if (dtEmailTemplate.Rows.Count > 0)
									{
										// Get the template:
										TemplateHtml = HttpUtility.HtmlDecode(Db.getString(dtEmailTemplate, 0, "TemplateBodyHtml"));

										Subject = Db.getString(dtEmailTemplate, 0, "TemplateSubject");
										ReplyEmailAddress = Db.getString(dtEmailTemplate, 0, "ReplyEmailAddress");

										StringBuilder sbLinkHtml = new StringBuilder();
										sbLinkHtml.Append("<a href=\"");
										sbLinkHtml.Append(ConvertPaths.VirDir());
										if (!ConvertPaths.VirDir().EndsWith("/")) sbLinkHtml.Append("/");
										sbLinkHtml.Append("login.aspx?");
										sbLinkHtml.Append("LinkID=");
										string replacedLinkID = LinkID.ToString().Replace("{", "");
										replacedLinkID = replacedLinkID.Replace("}", "");
										sbLinkHtml.Append(replacedLinkID);
										sbLinkHtml.Append("\">CLICK HERE</a>");

										string StringToReplace = TemplateHtml;
										StringToReplace = StringToReplace.Replace("[MemberFirstNm]", FirstNm);
										StringToReplace = StringToReplace.Replace("[MemberLastNm]", LastNm);
										StringToReplace = StringToReplace.Replace("[LinkUrl]", sbLinkHtml.ToString());
										StringToReplace = StringToReplace.Replace("[TeamNm]", TeamNm);

										EmailIPWorks email = new EmailIPWorks();
										email.Send(FirstNm + " " + LastNm + "<" + Db.getString(dtUser, 0, "EmailAddress") + ">", ReplyEmailAddress, ReplyEmailAddress, string.Empty, string.Empty, Subject, StringToReplace, HtmlmailerPriorities.epNormal);
					
										if (_etbTemplates != null)
						
										{
											_etbTemplates.Dispose();
											_etbTemplates = null;
										}
										if (email != null)
										{
											email.Dispose();
											email = null;
										}
										if (_ldamPends != null)
										{
											_ldamPends.Dispose();
											_ldamPends = null;
										}
									}
								}
							}
						}
						
					}
				}
			}
			
			return true;
		}

		public bool UserRemoveTeam(int p_UserID, int p_TeamID, out string p_Msg)
		{
			p_Msg = string.Empty;

			ActionReturn drReturn;

			if (!_appRoles.IsSuper() && !_appRoles.IsSuperAdmin() && !(_appRoles.IsThisTeamAdmin() && p_TeamID == _userState.TeamID))
			{
				drReturn = new ActionReturn(false, "Error: User attempted to Remove Team but is not a Super Admin, Super Team Admin or this Team's Team Admin. AppUserBus.[UserRemoveTeam]", true);
				return false;
			}

			if (p_UserID <= 0)
			{
				drReturn = new ActionReturn(false, "Error: UserID must be greater than zero. AppUserBus.[UserRemoveTeam]");
				return false;
			}

			if (p_TeamID <= 0)
			{
				drReturn = new ActionReturn(false, "Error: TeamID must be greater thzn zero. AppUserBus.[UserRemoveTeam]");
				return false;
			}

			// There's this little issue about removing teams when
			// you have only one team left ...
			// We have to make sure that the team that we're attempting
			// to remove isn't the last team the user has.
			// Why?
			// When this happens, we take them into TeamChanger.aspx
			// and we attempt to retrieve login credentials and
			// other things from a datatable that is empty and
			// it errors the system.
			if (!VerifyThisTeamNotOnlyTeam(p_UserID, p_TeamID))
			{
				drReturn = new ActionReturn(false, "Error: This Team is the only Team this User has. Can not remove this Team.");
				return false;
			}

			drReturn = _damTeamsXUsers.RemoveTeamFromUser(p_TeamID, p_UserID);

			if (!drReturn.Action)
			{
				return false;
			}

			// Get the team name for the notification email and the event logger
			DataTable dtTeam = new DataTable();
			drReturn = _damTeams.GetByID(p_TeamID, out dtTeam);
			if (drReturn.Action)
			{
				if (dtTeam != null)
				{
					if (dtTeam.Rows.Count > 0)
					{
						DataTable dtUser = new DataTable();
						drReturn = _damUserDetails.GetByUserID(p_UserID, out dtUser);
						if (drReturn.Action)
						{
							if (dtUser != null)
							{
								if (dtUser.Rows.Count > 0)
								{
									// Get the user's name
									string FirstNm = Db.getString(dtUser, 0, "FirstNm");
									string LastNm = Db.getString(dtUser, 0, "LastNm");
									string TeamNm = Db.getString(dtTeam, 0, "TeamNm");
				
									// Write to the Event Log
									EventLogger el = new EventLogger();
									el.WriteInfo("User [" + FirstNm + " " + LastNm + "] has been removed from the Team [" + TeamNm + "].");
									el.Dispose();
									el = null;

									// Send the notification email
									string TemplateHtml, Subject, ReplyEmailAddress;
									TemplateHtml = Subject = ReplyEmailAddress = string.Empty;

									EmailTemplatesBus _etbTemplates = new EmailTemplatesBus();
									DataTable dtEmailTemplate = _etbTemplates.Get(EmailTemplateTypes.AppUserQuitTeam);
									if (dtEmailTemplate.Rows.Count > 0)
									{
										// Get the template:
										TemplateHtml = HttpUtility.HtmlDecode(Db.getString(dtEmailTemplate, 0, "TemplateBodyHtml"));

										Subject = Db.getString(dtEmailTemplate, 0, "TemplateSubject");
										ReplyEmailAddress = Db.getString(dtEmailTemplate, 0, "ReplyEmailAddress");

										string StringToReplace = TemplateHtml;
										StringToReplace = StringToReplace.Replace("[MemberFirstNm]", FirstNm);
										StringToReplace = StringToReplace.Replace("[MemberLastNm]", LastNm);
										StringToReplace = StringToReplace.Replace("[TeamNm]", TeamNm);

										EmailIPWorks email = new EmailIPWorks();
										email.Send(FirstNm + " " + LastNm + "<" + Db.getString(dtUser, 0, "EmailAddress") + ">", ReplyEmailAddress, ReplyEmailAddress, string.Empty, string.Empty, Subject, StringToReplace, HtmlmailerPriorities.epNormal);
					
										if (email != null)
										{
											email.Dispose();
											email = null;
										}
									}
									if (_etbTemplates != null)
									{
										_etbTemplates.Dispose();
										_etbTemplates = null;
									}
								}
							}
						}
						
					}
				}
			}
			
			return true;
		}

		/// <summary>
		/// Makes a user a SuperAdmin Team User -> aka: Can access Super Admin Team Content.
		/// </summary>
		/// <param name="p_UserID"></param>
		public bool MakeUserSuperTeamAdmin(int p_UserID, out string p_Msg) 
		{
			p_Msg = string.Empty;

			ActionReturn drReturn;

			if (!_appRoles.IsSuperAdmin())
			{
				drReturn = new ActionReturn(false, "Error: User attempted to Make a User a Super Team Admin but is not the Super Admin. AppUserBus.[MakeUserSuperTeamAdmin]", true);
				return false;
			}

			if (p_UserID <= 0)
			{
				drReturn = new ActionReturn(false, "Error: UserID must be greater than zero. AppUserBus.[MakeUserSuperTeamAdmin]");
				return false;
			}

			SuperUsersXRolesDAM _suxrdam = new SuperUsersXRolesDAM();
			drReturn = _suxrdam.CreateSuperTeamAdmin(p_UserID, out p_Msg);
			if (_suxrdam != null)
			{
				_suxrdam.Dispose();
				_suxrdam = null;
			}

			if (drReturn.Action)
			{
				return true;
			}
			return false;
		}

		public bool RemoveUserSuperTeamAdmin(int p_UserID, out string p_Msg)
		{
			p_Msg = string.Empty;

			ActionReturn drReturn;

			if (!_appRoles.IsSuperAdmin())
			{
				drReturn = new ActionReturn(false, "Error: User attempted to Downgrade a User from Super Team Admin but is not a Super Admin. AppUserBus.[RemoveUserSuperTeamAdmin]", true);
				return false;
			}

			if (_appRoles.IsSuperAdmin(p_UserID))
			{
				drReturn = new ActionReturn(false, "Error: User attempted to Downgrade the SuperAdmin User. AppUserBus.[RemoveUserSuperTeamAdmin]", true);
				return false;
			}

			if (p_UserID <= 0)
			{
				drReturn = new ActionReturn(false, "Error: UserID must be greater than zero. AppUserBus.[RemoveUserSuperTeamAdmin]");
				return false;
			}

			SuperUsersXRolesDAM _suxrdam = new SuperUsersXRolesDAM();
			drReturn = _suxrdam.RemoveSuperTeamAdmin(p_UserID, out p_Msg);
			if (_suxrdam != null)
			{
				_suxrdam.Dispose();
				_suxrdam = null;
			}

			if (drReturn.Action)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Creates a Team Role Drop Down Box for the Teams page.
		/// </summary>
		/// <param name="p_dtTeamsForThisUser"></param>
		/// <param name="p_dtTeamRoles"></param>
		/// <param name="p_dtRoles"></param>
		/// <param name="p_UserRoleID"></param>
		/// <param name="p_UserID"></param>
		/// <param name="p_Idx"></param>
		/// <returns></returns>
		private string CreateRoleDropDown(DataTable p_dtTeamsForThisUser, DataTable p_dtTeamRoles,
			DataTable p_dtRoles, int p_UserRoleID, int p_UserID, int p_Idx)
		{
			StringBuilder sbMyDropDown = new StringBuilder();

			sbMyDropDown.Append("<select runat=\"server\" ID=\"");
			sbMyDropDown.Append("ddl_tid_");
			sbMyDropDown.Append(Db.getInt32(p_dtTeamsForThisUser, p_Idx, "TeamID"));
			sbMyDropDown.Append("\" >");

			// This option should never appear because the function that calls this
			// function should be able to verify that the dtTeamsForThisUser
			// should never have a team admin already on the team if the role doesn't
			// equal 3, which means it's the same team they're working with.
			// So, to make a long story short, we don't need to move this block
			// inside the IsThisTeamAdmin method, we can just let it be here:
			if (p_UserRoleID == (int)AppRolesTypes.TeamAdmin)
			{
				DataRow[] drTeamRoles = p_dtRoles.Select("RoleID = " + (int)AppRolesTypes.TeamAdmin);
				if (drTeamRoles.Length > 0)
				{
					sbMyDropDown.Append("<option value=\"" + 3 + "\" SELECTED>");
					sbMyDropDown.Append(Dbr.getString(drTeamRoles, 0, "RoleNm"));
					sbMyDropDown.Append("</option>");
				}
			}
			else
			{
				DataRow[] drTeamRoles = p_dtTeamRoles.Select("TeamID = " + Db.getInt32(p_dtTeamsForThisUser, p_Idx, "TeamID") + " AND RoleID = " + (int)AppRolesTypes.TeamAdmin);
				// Only offer the Team Admin role when this team
				// doesn't have a Team Admin yet.
				if (drTeamRoles.Length == 0)
				{
					DataRow[] drRoles = p_dtRoles.Select("RoleID = " + (int)AppRolesTypes.TeamAdmin);
					if(drRoles.Length > 0)
					{
						sbMyDropDown.Append("<option value=\"" + 3 + "\">");
						sbMyDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
						sbMyDropDown.Append("</option>");
					}
				}
			}
			if (p_UserRoleID == (int)AppRolesTypes.TeamOfficer)
			{
				DataRow[] drRoles = p_dtRoles.Select("RoleID = " + (int)AppRolesTypes.TeamOfficer);
				if(drRoles.Length > 0)
				{
					sbMyDropDown.Append("<option value=\"" + 4 + "\" SELECTED>");
					sbMyDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
					sbMyDropDown.Append("</option>");
				}
			}
			else
			{
				DataRow[] drRoles = p_dtRoles.Select("RoleID = " + (int)AppRolesTypes.TeamOfficer);
				if(drRoles.Length > 0)
				{
					sbMyDropDown.Append("<option value=\"" + 4 + "\">");
					sbMyDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
					sbMyDropDown.Append("</option>");
				}
			}
			if (p_UserRoleID == (int)AppRolesTypes.TeamAssistant)
			{
				DataRow[] drRoles = p_dtRoles.Select("RoleID = " + (int)AppRolesTypes.TeamAssistant);
				if(drRoles.Length > 0)
				{
					sbMyDropDown.Append("<option value=\"" + 5 + "\" SELECTED>");
					sbMyDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
					sbMyDropDown.Append("</option>");
				}
			}
			else
			{
				DataRow[] drRoles = p_dtRoles.Select("RoleID = " + (int)AppRolesTypes.TeamAssistant);
				if(drRoles.Length > 0)
				{
					sbMyDropDown.Append("<option value=\"" + 5 + "\">");
					sbMyDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
					sbMyDropDown.Append("</option>");
				}
			}
			if (p_UserRoleID == (int)AppRolesTypes.Member)
			{
				DataRow[] drRoles = p_dtRoles.Select("RoleID = " + (int)AppRolesTypes.Member);
				if(drRoles.Length > 0)
				{
					sbMyDropDown.Append("<option value=\"" + 6 + "\" SELECTED>");
					sbMyDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
					sbMyDropDown.Append("</option>");
				}
			}
			else
			{
				DataRow[] drRoles = p_dtRoles.Select("RoleID = " + (int)AppRolesTypes.Member);
				if(drRoles.Length > 0)
				{
					sbMyDropDown.Append("<option value=\"" + 6 + "\">");
					sbMyDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
					sbMyDropDown.Append("</option>");
				}
			}
			if (p_UserRoleID == (int)AppRolesTypes.Guest)
			{
				DataRow[] drRoles = p_dtRoles.Select("RoleID = " + (int)AppRolesTypes.Guest);
				if(drRoles.Length > 0)
				{
					sbMyDropDown.Append("<option value=\"" + 7 + "\" SELECTED>");
					sbMyDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
					sbMyDropDown.Append("</option>");
				}
			}
			else
			{
				DataRow[] drRoles = p_dtRoles.Select("RoleID = " + (int)AppRolesTypes.Guest);
				if(drRoles.Length > 0)
				{
					sbMyDropDown.Append("<option value=\"" + 7 + "\">");
					sbMyDropDown.Append(Dbr.getString(drRoles, 0, "RoleNm"));
					sbMyDropDown.Append("</option>");
				}
			}

			sbMyDropDown.Append("</select>");
			sbMyDropDown.Append("<img src=\"");
			sbMyDropDown.Append(_imagePath);
			sbMyDropDown.Append("spacer.gif\" width=\"5\" height=\"1\" border=\"0\">");
			sbMyDropDown.Append("<input type=\"button\" name=\"BtnUpdate");
			sbMyDropDown.Append(Db.getInt32(p_dtTeamsForThisUser, p_Idx, "TeamID"));
			sbMyDropDown.Append("\" onclick=\"");
			sbMyDropDown.Append("document.form1.changedrole.value=");
			sbMyDropDown.Append("document.form1.ddl_tid_");
			sbMyDropDown.Append(ConvertNull.ToString(Db.getInt32(p_dtTeamsForThisUser, p_Idx, "TeamID")));
				
			sbMyDropDown.Append(".value;");
			sbMyDropDown.Append("document.form1.changedteam.value='");
			sbMyDropDown.Append(this._cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(p_dtTeamsForThisUser, p_Idx, "TeamID"))));
			sbMyDropDown.Append("';document.form1.userid.value='");
			sbMyDropDown.Append(this._cryptoBus.SetHidden(p_UserID.ToString()));
			sbMyDropDown.Append("';");
			sbMyDropDown.Append("document.form1.submit();");
			sbMyDropDown.Append("\" class=\"tinybutton\" style=\"width:45px;\" value=\"Update\" title=\"Update\"  onMouseOver=\"goLite(this.form.name,this.name)\" onMouseOut=\"goDim(this.form.name,this.name)\">");

			return sbMyDropDown.ToString();
		}

		/// <summary>
		/// Get's the User's first name and last name.
		/// </summary>
		/// <param name="p_UserID"></param>
		/// <returns></returns>
		public string GetUserNm(int p_UserID)
		{
			DataTable dtUser = new DataTable();
			ActionReturn drReturn = _damUserDetails.GetByUserID(p_UserID, out dtUser);
			if (drReturn.Action)
			{
				if(dtUser.Rows.Count > 0)
				{
					return Db.getString(dtUser, 0, "FirstNm") + " " + Db.getString(dtUser, 0, "LastNm");
				}
			}
			return string.Empty;
		}
	
		/// <summary>
		/// Get's the Team's Name.
		/// </summary>
		/// <param name="p_TeamID"></param>
		/// <returns></returns>
		public string GetTeamNm(int p_TeamID)
		{
			DataTable dtTeam = new DataTable();
			ActionReturn drReturn = _damTeams.GetByID(p_TeamID, out dtTeam);
			if (drReturn.Action)
			{
				if(dtTeam.Rows.Count > 0)
				{
					return Db.getString(dtTeam, 0, "TeamNm");
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// See if the current user has more than 1 team.
		/// </summary>
		/// <param name="p_UserID"></param>
		/// <returns></returns>
		public bool VerifyThisTeamNotOnlyTeam(int p_UserID, int p_TeamID)
		{
			DataTable dtTemp = new DataTable();
			ActionReturn drReturn = _damTeamsXUsers.GetAnyTeamIDByUserID(p_UserID, ref dtTemp);
			if (drReturn.Action)
			{
				if(dtTemp.Rows.Count > 1)
				{
					return true;
				}
			}
			return false;
		}
	}
}
