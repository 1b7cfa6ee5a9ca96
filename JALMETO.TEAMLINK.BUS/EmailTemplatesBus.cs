/*
 * Turns stored email templates into grid rows, dropdown options and edit records for an ASP.NET
 * page, and checks creates, updates and deletes against the current user's session permissions
 * before passing them to the email template data access object. The constructor pulls the
 * application and user state out of the current HTTP request and loads the team list once; the
 * grid and team combo then look team names up in that cached table. Create and Update follow the
 * same order: permission gate, field validation, encoding, then the data call, returning false on
 * the first step that fails. Delete checks the stored record's type and owner before deleting.
 * Dispose releases the data objects and the cached team table.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Data.SqlClient;

using JALMETO.TEAMLINK.COMMON;                
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
	/// <summary>
	/// Rights come in two tiers. The App permissions cover every template. The Team permissions
	/// only cover templates that are not application-wide and whose TeamID equals the session
	/// user's TeamID. Each method checks the App flag first and falls back to the Team rules.
	/// </summary>
	public class EmailTemplatesBus
	{
		/// <summary>
		/// Application-wide state taken from HttpContext Application at construction.
		/// </summary>
		private AppStateDTO _appState;
        /// <summary>
        /// Session user whose TeamID and permission flags drive every access check. It is null when
        /// the session has no "userState" entry, and then all Verify properties return false.
        /// </summary>
        private UserStateDTO _userState;
        /// <summary>
        /// Data access object for the template table, used by every read and write method and
        /// disposed in Dispose(true).
        /// </summary>
        private EmailTemplatesDAM _damEmailTemplates;
        /// <summary>
        /// Supplies the per-type body checks that Update runs for the built-in template types.
        /// </summary>
        private EmailTemplateValidation _emailTemplateValidation;
        /// <summary>
        /// Used only in the constructor to fill _dtTeamNames, and kept so Dispose can release it.
        /// </summary>
        private TeamsDAM _damTeams;
        /// <summary>
        /// Team list loaded once at construction with TeamID and TeamNm columns. The grid selects
        /// team names from it and GetTeamsCbo builds options from it, so teams added after
        /// construction do not appear for this instance.
        /// </summary>
        private DataTable _dtTeamNames;
        /// <summary>
        /// Supplies IsSuper, which widens the team combo and the template dropdown.
        /// </summary>
        private AppRoles _appRoles;
        /// <summary>
        /// Guards Dispose so that a second call, or the finalizer after an explicit call, does
        /// nothing.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Must run inside a web request because both states come from HttpContext.Current. Outside
        /// a request HttpContext.Current is null and the constructor throws.
        /// </summary>
        public EmailTemplatesBus()
		{
            _appState = (AppStateDTO)HttpContext.Current.Application["appState"];
            _userState = (UserStateDTO)HttpContext.Current.Session["userState"];
            _damEmailTemplates = new EmailTemplatesDAM();
            _emailTemplateValidation = new EmailTemplateValidation();
            _appRoles = new AppRoles();

            _damTeams = new TeamsDAM();
            ActionReturn actionReturn = _damTeams.GetAllSorted(out _dtTeamNames);

			if (actionReturn.Action == false)
			{
			}
			else
			{
				//do nothing, it's just a team name cross reference
			}
		}

        /// <summary>
        /// The finalizer passes false, so only the disposed flag is set and managed members are
        /// left alone, since they may already have been finalized.
        /// </summary>
        ~EmailTemplatesBus()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases the managed members now and suppresses the finalizer, since nothing is left for
        /// it to do.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false when called from the finalizer.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    // Only an explicit Dispose call reaches this block. Each member is disposed
                    // and then nulled so later null checks skip it.
                    if (disposing)
                    {
                        if (_appRoles != null)
                        {
                            _appRoles.Dispose();
                            _appRoles = null;
                        }

                        // _appState comes from the shared Application collection, so it is only
                        // unreferenced here, not disposed.
                        if (_appState != null)
                        {
                            _appState = null;
                        }

                        if (_damEmailTemplates != null)
                        {
                            _damEmailTemplates.Dispose();
                            _damEmailTemplates = null;
                        }

                        if (_damTeams != null)
                        {
                            _damTeams.Dispose();
                            _damTeams = null;
                        }

                        if (_dtTeamNames != null)
                        {
                            _dtTeamNames.Dispose();
                            _dtTeamNames = null;
                        }
                    }
                }
                // Set on both paths, so after the finalizer or a Dispose call any repeated call
                // returns at once.
                disposed = true;
            }
            finally { }
        }
                  
		/// <summary>
		/// Builds the template grid. Each source row becomes an EmailTemplateID, a team label, a
		/// trimmed description and an HTML string of action links. Returns null if the template
		/// read fails. Otherwise it returns a table, which is empty when the user has neither App
		/// nor Team view rights.
		/// </summary>
		public DataTable GetEmailTemplateGrid()
		{                                                                            	
            DataTable dt = new DataTable();
            // The out parameter replaces the empty table created on the line above.
            ActionReturn actionReturn = _damEmailTemplates.GetAll(out dt);
			if (actionReturn.Action == true)
			{
				DataRow[] drTeamNames;
				StringBuilder stringBuilder = new StringBuilder();
				// Only the four display columns are built. Raw fields such as TemplateType and
				// SuperFlag decide what goes into each row but are not copied.
				DataTable dtModified = new DataTable();

				dtModified.Columns.Add("EmailTemplateID", System.Type.GetType("System.Int32"));
                dtModified.Columns.Add("SuperFlagTeam", System.Type.GetType("System.String"));
                dtModified.Columns.Add("TemplateDesc", System.Type.GetType("System.String"));
                dtModified.Columns.Add("ActionsHtml", System.Type.GetType("System.String"));

                // Base URL for icons, fetched once and put in front of every image tag in the
                // loop.
                string imagePath = ConvertPaths.GetFullURLPath("imagePath");

				for (int i = 0; (i <= (dt.Rows.Count - 1)); i++)
				{
                    // Users with App view see every row. The else branch runs only when that flag
                    // is false, so a user with both App and Team view always gets the unrestricted
                    // view.
                    if (VerifyEmailAppTemplateViewPermissions == true)
                    {
                        //append the images with their links and 'alt' tags for text
                        DataRow dr = dtModified.NewRow();
                        dr["EmailTemplateID"] = Db.getInt32(dt, i, "EmailTemplateID");

                        // Application-wide templates get a fixed label instead of a team name
                        // lookup.
                        if (Db.getBoolean(dt, i, "SuperFlag") == true)
                        {
                            dr["SuperFlagTeam"] = "Application Wide";
                        }
                        else
                        {
                            // The filter expression is built from an int; for example, TeamID 12
                            // gives "TeamID = 12". The first matching row supplies the name.
                            drTeamNames = _dtTeamNames.Select("" + "TeamID" + " = " +
                                Db.getInt32(dt, i, "TeamID"));
                            // If the team is not in the cached list, SuperFlagTeam is left unset
                            // for this row.
                            if (drTeamNames.Length > 0)
                            {
                                dr["SuperFlagTeam"] = GridUtility.TrimLongText(Dbr.getString(drTeamNames, 0, "TeamNm"), 52,
                                    50, "TEAM NAME", "You are viewing the team name.");
                            }
                        }

                        // Same TrimLongText call pattern as the team name, with its own numeric
                        // arguments and popup label.
                        dr["TemplateDesc"] = GridUtility.TrimLongText(Db.getString(dt, i, "TemplateDesc"), 82,
                            80, "TEMPLATE DESCRIPTION", "You are viewing the template description.");

                        // The builder is shared across rows and cleared here, so each row's links
                        // start empty.
                        if (stringBuilder.Length > 0)
                        {
                            stringBuilder.Remove(0, stringBuilder.Length);
                        }

                        //View
                        stringBuilder.Append("<a href=\"EmailTemplateView.aspx?");
                        // The query string "eID=<id>" goes through tamperProof.HashQueryString
                        // before it is placed in the href. The app branch passes no Action
                        // parameter.
                        stringBuilder.Append(tamperProof.HashQueryString("eID=" + Convert.ToInt32(Db.getInt32(dt, i,
                            "EmailTemplateID"))));
                        stringBuilder.Append("\">");
                        stringBuilder.Append("<img src=\"" + imagePath + "icon_view.gif\" border=0 alt=\"View\">");
                        stringBuilder.Append("</a>");
                        stringBuilder.Append("<img src=\"");
                        stringBuilder.Append(imagePath);
                        stringBuilder.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"4\">");

                        //Edit
                        if (VerifyEmailAppTemplateModifyPermissions == true)
                        {
                            // The Edit link and a 2-pixel spacer are added only for users with App
                            // modify. The View link is always present for visible rows.
                            stringBuilder.Append("<a href=\"EmailTemplateModify.aspx?");
                            stringBuilder.Append(tamperProof.HashQueryString("eID=" + Convert.ToInt32(Db.getInt32(dt, i,
                                "EmailTemplateID"))));
                            stringBuilder.Append("\">");
                            stringBuilder.Append("<img src=\"" + imagePath + "icon_edit.gif\" border=0 alt=\"Edit\">");
                            stringBuilder.Append("</a>");
                            stringBuilder.Append("<img src=\"");
                            stringBuilder.Append(imagePath);
                            stringBuilder.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
                        }

                        //Delete
                        if (VerifyEmailAppTemplateDeletePermissions == true)
                        {
                            // The delete icon is shown only for the two custom types. A row with
                            // TemplateType AppCustom gets it; a built-in type does not. Delete
                            // applies the same type rule on the server side.
                            if (Db.getInt32(dt, i, "TemplateType") == (int)EmailTemplateTypes.AppCustom ||
                                Db.getInt32(dt, i, "TemplateType") == (int)EmailTemplateTypes.TeamCustom)
                            {
                                stringBuilder.Append("<a href=\"EmailTemplateDelete.aspx?");
                                stringBuilder.Append(tamperProof.HashQueryString("eID=" +
                                    Convert.ToInt32(Db.getInt32(dt, i, "EmailTemplateID"))));
                                stringBuilder.Append("\">");
                                stringBuilder.Append("<img src=\"" + imagePath + "icon_basket.gif\"" +
                                    " border=0 alt=\"Delete\">");
                                stringBuilder.Append("</a>");
                            }
                        }                      

                        // The finished link markup is stored as a raw HTML string for the grid to
                        // render.
                        dr["ActionsHtml"] = stringBuilder.ToString();
                        dtModified.Rows.Add(dr);
                    }
                    else if (VerifyEmailTeamTemplateViewPermissions == true)
                    {
                        //check to see if the user has permissions on this item and see if the user belongs to the
                        //item's team          
                        if (Db.getBoolean(dt, i, "SuperFlag") == false)
                        {
                            // Team branch: a row is shown only when it is not application-wide and
                            // its TeamID equals the user's. _userState is non-null here because
                            // the Team view flag returned true.
                            if (Db.getInt32(dt, i, "TeamID") == _userState.TeamID)
                            {
                                //append the images with their links and 'alt' tags for text
                                DataRow dr = dtModified.NewRow();
                                dr["EmailTemplateID"] = Db.getInt32(dt, i, "EmailTemplateID");

                                // The team name lookup repeats the app branch pattern, and
                                // SuperFlagTeam stays unset if the team is missing.
                                drTeamNames = _dtTeamNames.Select("" + "TeamID" + " = "
                                    + Db.getInt32(dt, i, "TeamID"));
                                if (drTeamNames.Length > 0)
                                {
                                    dr["SuperFlagTeam"] = GridUtility.TrimLongText(Dbr.getString(drTeamNames, 0, "TeamNm"),
                                        52, 50, "TEAM NAME", "You are viewing the team name.");
                                }

                                dr["TemplateDesc"] = GridUtility.TrimLongText(Db.getString(dt, i, "TemplateDesc"), 82,
                                    80, "TEMPLATE DESCRIPTION", "You are viewing the template description.");

                                if (stringBuilder.Length > 0)
                                {
                                    stringBuilder.Remove(0, stringBuilder.Length);
                                }

                                //View
                                stringBuilder.Append("<a href=\"EmailTemplateView.aspx?");
                                // Team links add an Action value to the hashed query string:
                                // "Action=view&eID=<id>" here and "Action=edit&eID=<id>" for edit,
                                // unlike the app branch.
                                stringBuilder.Append(tamperProof.HashQueryString("Action=view&eID=" +
                                    Convert.ToInt32(Db.getInt32(dt, i, "EmailTemplateID"))));
                                stringBuilder.Append("\">");
                                stringBuilder.Append("<img src=\"" + imagePath + "icon_view.gif\" border=0 alt=\"View\">");
                                stringBuilder.Append("</a>");
                                stringBuilder.Append("<img src=\"");
                                stringBuilder.Append(imagePath);
                                stringBuilder.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"4\">");

                                //Edit
                                if (VerifyEmailTeamTemplateModifyPermissions == true)
                                {
                                    stringBuilder.Append("<a href=\"EmailTemplateModify.aspx?");
                                    stringBuilder.Append(tamperProof.HashQueryString("Action=edit&eID=" +
                                        Convert.ToInt32(Db.getInt32(dt, i, "EmailTemplateID"))));
                                    stringBuilder.Append("\">");
                                    stringBuilder.Append("<img src=\"" + imagePath + "icon_edit.gif\" border=0 alt=\"Edit\">");
                                    stringBuilder.Append("</a>");
                                    stringBuilder.Append("<img src=\"");
                                    stringBuilder.Append(imagePath);
                                    stringBuilder.Append("spacer.gif\" border=\"0\" height=\"1\" width=\"2\">");
                                }

                                //Delete
                                if (VerifyEmailTeamTemplateDeletePermissions == true)
                                {
                                    // In this branch the delete link's query string carries only
                                    // eID, and the link is added without a template type test.
                                    // Delete checks the type and ownership itself.
                                    stringBuilder.Append("<a href=\"EmailTemplateDelete.aspx?");
                                    stringBuilder.Append(tamperProof.HashQueryString("eID=" +
                                        Convert.ToInt32(Db.getInt32(dt, i, "EmailTemplateID"))));
                                    stringBuilder.Append("\">");
                                    stringBuilder.Append("<img src=\"" + imagePath + "icon_basket.gif\"" +
                                        " border=0 alt=\"Delete\">");
                                    stringBuilder.Append("</a>");
                                }

                                dr["ActionsHtml"] = stringBuilder.ToString();
                                dtModified.Rows.Add(dr);
                            }
                        }
                    }
				}
               
				// Rows appear in the order GetAll returned them; rows that were skipped are simply
				// absent.
				return dtModified;
			}
			else
			{
				// Callers must handle null separately from an empty table.
				return null;
			}
		}

		/// <summary>
		/// Builds OptionValue/OptionText rows from the cached team list and never returns null.
		/// Super users get every team; others get only the team matching their session TeamID. For
		/// example, teams 3, 7 and 9 with user team 7 yield one row, for team 7.
		/// </summary>
		public DataTable GetTeamsCbo()     
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("OptionValue", System.Type.GetType("System.Int32"));
			dt.Columns.Add("OptionText", System.Type.GetType("System.String"));
		
			if (_appRoles.IsSuper())
			{
				for (int i = 0; (i <= (_dtTeamNames.Rows.Count - 1)); i++)
				{
					DataRow drNew = dt.NewRow();
					drNew["OptionValue"] = Db.getInt32(_dtTeamNames, i, "TeamID");
					drNew["OptionText"] = Db.getString(_dtTeamNames, i, "TeamNm");
					dt.Rows.Add(drNew);
				}
			}
			else
			{
				// The non-super path reads _userState.TeamID directly, so it relies on session
				// user state being present.
				for (int i = 0; (i <= (_dtTeamNames.Rows.Count - 1)); i++)
				{
					if (Db.getInt32(_dtTeamNames, i, "TeamID") == _userState.TeamID)
					{
						DataRow drNew = dt.NewRow();
						drNew["OptionValue"] = Db.getInt32(_dtTeamNames, i, "TeamID");
						drNew["OptionText"] = Db.getString(_dtTeamNames, i, "TeamNm");
						dt.Rows.Add(drNew);
					}
				}
			}

            return dt;
		}

        /// <summary>
        /// Lists the template types a user may create, taken from the "EMAILTEMPLATE" data entry
        /// options but limited to AppCustom and TeamCustom. These are the same two types that
        /// Delete allows removing.
        /// </summary>
        public DataTable GetNewTemplateTypeCbo()
        {
            DataTable dtReturn = new DataTable();
            dtReturn.Columns.Add("OptionValue", System.Type.GetType("System.Int32"));
            dtReturn.Columns.Add("OptionText", System.Type.GetType("System.String"));

            //load with our data entry options for 'EmailTemplate'
            DataEntryDAM damDataEntry = new DataEntryDAM();
            DataTable dtDataEntry = new DataTable();
            ActionReturn actionReturn = damDataEntry.GetByType("EMAILTEMPLATE", out dtDataEntry);

            for (int i = 0; i < dtDataEntry.Rows.Count; i++)
            {
                // Built-in types are filtered out here, so the returned table holds only rows
                // whose values match the two custom types.
                if (Db.getInt32(dtDataEntry, i, "OptionValue") == (int)EmailTemplateTypes.AppCustom ||
                    Db.getInt32(dtDataEntry, i, "OptionValue") == (int)EmailTemplateTypes.TeamCustom)
                {
                    DataRow drNew = dtReturn.NewRow();
                    drNew["OptionValue"] = Db.getInt32(dtDataEntry, i, "OptionValue");
                    drNew["OptionText"] = Db.getString(dtDataEntry, i, "OptionText");
                    dtReturn.Rows.Add(drNew);
                }
            }

            return dtReturn;
        }

		/// <summary>
		/// Returns the session user's ID, which requires session user state to exist.
		/// </summary>
		public int GetUserID()
		{
			return _userState.UserID;
		}

		/// <summary>
		/// Inserts a template after permission, team-scope, format and required-field checks, and
		/// returns true only if the insert's ActionReturn reports success. p_Msg is set for
		/// validation failures but stays empty for permission failures and for a failed insert.
		/// </summary>
		public bool Create(bool p_SuperFlag, int p_TeamID, int p_Type, string p_Desc, string p_Subject,
			string p_BodyHtml, string p_ReplyEmailAddress, out string p_Msg)
		{
			//initialize output param
			p_Msg = string.Empty;
            
            ActionReturn actionReturn;


            // Either App or Team create permission lets the call go on; with neither, the method
            // returns false at once.
            if (!VerifyEmailAppTemplateCreatePermissions && !VerifyEmailTeamTemplateCreatePermissions)
			{
                actionReturn = new ActionReturn(false, "User attempted to " +
                    "Create Email Templates but doesn't have permissions. Possible QueryString Tampering. " +
                    "[EmailTemplateBus.Create]", true);
                return false;
			}

            // Team-only creators are held to their own team: SuperFlag must be false, TeamID must
            // equal the session TeamID, and the type must be TeamCustom. For example, a user in
            // team 4 passing TeamID 5, or passing type AppCustom, is rejected here.
            if (!VerifyEmailAppTemplateCreatePermissions &&
                (p_SuperFlag || p_TeamID != _userState.TeamID || p_Type != (int)EmailTemplateTypes.TeamCustom))
            {
                actionReturn = new ActionReturn(false, "User attempted to " +
                    "Create an Email Template outside of their team permissions. " +
                    "[EmailTemplateBus.Create]", true);
                return false;
            }

			// The description uses ValidationStringTicks with arguments 1 and 255, while the
			// subject uses -1 and 100, so the two fields are checked against different bounds.
			if (DataValidation.Validate(p_Desc, DataValidation.ValidationStringTicks(), 1, 255) == false)
			{
                actionReturn = new ActionReturn(false, "Error: Bad Data passed to EmailTemplateBus.Create " +
                    "[Template Description].");
				p_Msg = "Email Template Create Failed. [Template Description] contains bad data.";
				return false;
			}

			if (DataValidation.Validate(p_Subject, DataValidation.ValidationStringTicks(), -1, 100) == false)
			{
                actionReturn = new ActionReturn(false, "Error: Bad Data passed to EmailTemplateBus.Create " +
                    "[Subject].");
				p_Msg = "Email Template Create Failed. [Subject] contains bad data.";
				return false;
			}

			// The reply address is checked against its own character class instead of
			// ValidationStringTicks.
			if (DataValidation.Validate(p_ReplyEmailAddress, "[a-zA-Z0-9*?@.()$/\\-_ ~#%\\\\]", -1, 100) == false)
			{
                actionReturn = new ActionReturn(false, "Error: Bad Data passed to EmailTemplateBus.Create " +
                    "[Reply Email Address].");
				p_Msg = "Email Template Create Failed. [Reply Email Address] contains bad data.";
				return false;
			}

			// Whitespace-only text can pass the format check but is rejected here; for example, "
			// " trims to empty.
			if (p_Desc.Trim() == string.Empty)
			{
                actionReturn = new ActionReturn(false, "Error: [Template Description] is requred but not passed to " +
                    "EmailTemplateBus.Create.");
				p_Msg = "Email Template Create Failed. [Template Description] is required.";
				return false;
			}

			if (p_BodyHtml.Trim() == string.Empty)
			{
                actionReturn = new ActionReturn(false, "Error: [Email Template] is requred but not passed to " +
                    "EmailTemplateBus.Create.");
				p_Msg = "Email Template Create Failed. [Email Template] is required.";
				return false;
			}

			//clean the data from possible injection problems
			Clean.SQL(ref p_Desc);
			// Description and subject go through Clean.SQL and then HTML encoding. The body is
			// only HTML encoded, and the reply address is stored as given.
			p_Desc = HttpUtility.HtmlEncode(p_Desc);

			Clean.SQL(ref p_Subject);
			p_Subject = HttpUtility.HtmlEncode(p_Subject);

			p_BodyHtml = HttpUtility.HtmlEncode(p_BodyHtml);

			//attempt the action
			actionReturn = _damEmailTemplates.Insert(p_TeamID, p_SuperFlag, p_Type, p_Desc, p_Subject, p_BodyHtml, 
				p_ReplyEmailAddress);

			// A failed insert returns false without setting p_Msg.
			if (actionReturn.Action == false)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Returns the single template as a typed table. Returns null when the user has none of the
		/// six view, modify or delete permissions, when the read fails, or when the ID matches no
		/// row.
		/// </summary>
		public DataTable Get(int p_EmailTemplateID)
		{
            // Any one of the six App or Team permissions is enough here, and no team ownership
            // check is made on the returned record.
            if (!VerifyEmailAppTemplateModifyPermissions && !VerifyEmailTeamTemplateModifyPermissions &&
                !VerifyEmailAppTemplateViewPermissions && !VerifyEmailTeamTemplateViewPermissions &&
                !VerifyEmailAppTemplateDeletePermissions && !VerifyEmailTeamTemplateDeletePermissions)
			{
                ActionReturn actionReturn = new ActionReturn(false, "User attempted to " +
                    "get Email Templates but doesn't have permissions. Possible QueryString Tampering. " +
                    "[EmailTemplateBus.Create]", true);
                return null;
			}

            DataTable dtEmailTemplates = new DataTable();
            // The out parameter replaces the empty table created above.
            ActionReturn actionReturn2 = _damEmailTemplates.GetByID(p_EmailTemplateID, out dtEmailTemplates);
			if (actionReturn2.Action == true)
			{
				if (dtEmailTemplates.Rows.Count > 0)
				{
					// The copy gives callers fixed column types, including the ConcurrencyID that
					// Update needs.
					DataTable dtModified = new DataTable();
					dtModified.Columns.Add("EmailTemplateID", System.Type.GetType("System.Int32"));
					dtModified.Columns.Add("TeamID", System.Type.GetType("System.Int32"));
					dtModified.Columns.Add("SuperFlag", System.Type.GetType("System.Boolean"));
					dtModified.Columns.Add("TemplateType", System.Type.GetType("System.Int32"));
					dtModified.Columns.Add("TemplateDesc", System.Type.GetType("System.String"));
					dtModified.Columns.Add("TemplateSubject", System.Type.GetType("System.String"));
					dtModified.Columns.Add("TemplateBodyHtml", System.Type.GetType("System.String"));
					dtModified.Columns.Add("ReplyEmailAddress", System.Type.GetType("System.String"));
					dtModified.Columns.Add("CreateWho", System.Type.GetType("System.String"));
					dtModified.Columns.Add("CreateWhen", System.Type.GetType("System.DateTime"));
					dtModified.Columns.Add("LastChangedWho", System.Type.GetType("System.String"));
					dtModified.Columns.Add("LastChangedWhen", System.Type.GetType("System.DateTime"));
                    dtModified.Columns.Add("ConcurrencyID", System.Type.GetType("System.Int32"));

                    for (int i = 0; (i <= (dtEmailTemplates.Rows.Count - 1)); i++)
					{
						DataRow dr = dtModified.NewRow();
						dr["EmailTemplateID"] = Db.getInt32(dtEmailTemplates, i, "EmailTemplateID");
						dr["TeamID"] = Db.getInt32(dtEmailTemplates, i, "TeamID");
						dr["SuperFlag"] = Db.getBoolean(dtEmailTemplates, i, "SuperFlag");
						dr["TemplateType"] = Db.getInt32(dtEmailTemplates, i, "TemplateType");
						dr["TemplateDesc"] = Db.getString(dtEmailTemplates, i, "TemplateDesc");
						dr["TemplateSubject"] = Db.getString(dtEmailTemplates, i, "TemplateSubject");
						// The body is read with getStringFromByteArray rather than getString. For
						// bodies written by Create and Update it holds HTML-encoded text.
						dr["TemplateBodyHtml"] = Db.getStringFromByteArray(dtEmailTemplates, i, "TemplateBodyHtml");
                        dr["ReplyEmailAddress"] = Db.getString(dtEmailTemplates, i, "ReplyEmailAddress");
						dr["CreateWho"] = Db.getString(dtEmailTemplates, i, "CreateWho");
						dr["CreateWhen"] = Db.getDateTime(dtEmailTemplates, i, "CreateWhen");
						dr["LastChangedWho"] = Db.getString(dtEmailTemplates, i, "LastChangedWho");
						dr["LastChangedWhen"] = Db.getDateTime(dtEmailTemplates, i, "LastChangedWhen");
                        dr["ConcurrencyID"] = Db.getInt32(dtEmailTemplates, i, "ConcurrencyID");

						dtModified.Rows.Add(dr);
					}

					return dtModified;
				}
			}

			// Reached when the read fails or finds no row.
			return null;
		}

		/// <summary>
		/// Returns all templates of one type in the same column layout as Get(int). Unlike
		/// Get(int), it checks no permissions. It returns null on a failed read or when no template
		/// has that type.
		/// </summary>
		public DataTable Get(EmailTemplateTypes p_EmailTemplateType)
		{
			DataTable dtEmailTemplates = new DataTable();
			// The enum is cast to its int value for the data call.
			ActionReturn actionReturn = _damEmailTemplates.GetByType((int)p_EmailTemplateType, out dtEmailTemplates);
			if (actionReturn.Action == true)
			{
				if (dtEmailTemplates.Rows.Count > 0)
				{
					DataTable dtModified = new DataTable();
					dtModified.Columns.Add("EmailTemplateID", System.Type.GetType("System.Int32"));
					dtModified.Columns.Add("TeamID", System.Type.GetType("System.Int32"));
					dtModified.Columns.Add("SuperFlag", System.Type.GetType("System.Boolean"));
					dtModified.Columns.Add("TemplateType", System.Type.GetType("System.Int32"));
					dtModified.Columns.Add("TemplateDesc", System.Type.GetType("System.String"));
					dtModified.Columns.Add("TemplateSubject", System.Type.GetType("System.String"));
					dtModified.Columns.Add("TemplateBodyHtml", System.Type.GetType("System.String"));
					dtModified.Columns.Add("ReplyEmailAddress", System.Type.GetType("System.String"));
					dtModified.Columns.Add("CreateWho", System.Type.GetType("System.String"));
					dtModified.Columns.Add("CreateWhen", System.Type.GetType("System.DateTime"));
					dtModified.Columns.Add("LastChangedWho", System.Type.GetType("System.String"));
					dtModified.Columns.Add("LastChangedWhen", System.Type.GetType("System.DateTime"));
                    dtModified.Columns.Add("ConcurrencyID", System.Type.GetType("System.Int32"));

                    for (int i = 0; (i <= (dtEmailTemplates.Rows.Count - 1)); i++)
					{
						DataRow dr = dtModified.NewRow();
						dr["EmailTemplateID"] = Db.getInt32(dtEmailTemplates, i, "EmailTemplateID");
						dr["TeamID"] = Db.getInt32(dtEmailTemplates, i, "TeamID");
						dr["SuperFlag"] = Db.getBoolean(dtEmailTemplates, i, "SuperFlag");
						dr["TemplateType"] = Db.getInt32(dtEmailTemplates, i, "TemplateType");
						dr["TemplateDesc"] = Db.getString(dtEmailTemplates, i, "TemplateDesc");
						dr["TemplateSubject"] = Db.getString(dtEmailTemplates, i, "TemplateSubject");
						dr["TemplateBodyHtml"] = Db.getStringFromByteArray(dtEmailTemplates, i, "TemplateBodyHtml");
                        dr["ReplyEmailAddress"] = Db.getString(dtEmailTemplates, i, "ReplyEmailAddress");
						dr["CreateWho"] = Db.getString(dtEmailTemplates, i, "CreateWho");
						dr["CreateWhen"] = Db.getDateTime(dtEmailTemplates, i, "CreateWhen");
						dr["LastChangedWho"] = Db.getString(dtEmailTemplates, i, "LastChangedWho");
						dr["LastChangedWhen"] = Db.getDateTime(dtEmailTemplates, i, "LastChangedWhen");
                        dr["ConcurrencyID"] = Db.getInt32(dtEmailTemplates, i, "ConcurrencyID");
						
                        dtModified.Rows.Add(dr);
					}

					return dtModified;
				}
			}

			return null;
		}

        /// <summary>
        /// Looks up the display text for a template type under the "EMAILTEMPLATE" entry, passing
        /// the type as a string; for example, 3 becomes "3".
        /// </summary>
        public string GetTypeDesc(int p_TemplateType)
        {
            //Get template type description
            DataEntryDAM damDataEntry = new DataEntryDAM();
            string str = damDataEntry.GetText("EMAILTEMPLATE", p_TemplateType.ToString());
            // The data entry object is created for each call and disposed right after the lookup.
            if (damDataEntry != null)
            {
                damDataEntry.Dispose();
                damDataEntry = null;
            }
            return str;
        }

		/// <summary>
		/// Updates a template after the same gates as Create, plus ID, concurrency and
		/// type-specific body checks, and returns true only if the update's ActionReturn reports
		/// success. p_Type selects which body validation runs but is not passed to the data update.
		/// </summary>
		public bool Update(int p_EmailTemplateID, bool p_SuperFlag, int p_TeamID, int p_Type, string p_Desc,
            string p_Subject, string p_BodyHtml, string p_ReplyEmailAddress, int p_ConcurrencyID, out string p_Msg)
		{
			//initialize output param
			p_Msg = string.Empty;

            ActionReturn actionReturn;

            // Either App or Team modify permission lets the call go on.
            if (!VerifyEmailAppTemplateModifyPermissions && !VerifyEmailTeamTemplateModifyPermissions)
			{
                actionReturn = new ActionReturn(false, "User attempted to " +
                    "modify an Email Template but doesn't have permissions. Possible QueryString Tampering. " +
                    "[EmailTemplateBus.Update]", true);
                return false;
			}

            // Team-only modifiers trigger a fresh read of the stored record, so both the new
            // values and the existing row must belong to their team.
            if (!VerifyEmailAppTemplateModifyPermissions)
            {
                DataTable dtExisting = new DataTable();
                actionReturn = _damEmailTemplates.GetByID(p_EmailTemplateID, out dtExisting);
                // The update is rejected when the new values are application-wide or belong to
                // another team, when the read fails or finds no row, or when the stored row is
                // application-wide or belongs to another team. For example, a user in team 4
                // editing a stored team 4 template but passing TeamID 6 fails on the second test.
                if (p_SuperFlag || p_TeamID != _userState.TeamID || actionReturn.Action == false ||
                    dtExisting.Rows.Count == 0 || Db.getBoolean(dtExisting, 0, "SuperFlag") == true ||
                    Db.getInt32(dtExisting, 0, "TeamID") != _userState.TeamID)
                {
                    actionReturn = new ActionReturn(false, "User attempted to " +
                        "modify an Email Template outside of their team permissions. " +
                        "[EmailTemplateBus.Update]", true);
                    return false;
                }
            }

			// The format checks repeat Create's arguments, so both paths accept the same text.
			if (DataValidation.Validate(p_Desc, DataValidation.ValidationStringTicks(), 1, 255) == false)
			{
                actionReturn = new ActionReturn(false, "Error: Bad Data passed to EmailTemplateBus.Update " +
                    "[Template Description].");
				p_Msg = "Email Template Update Failed. [Template Description] contains bad data.";
				return false;
			}

			if (DataValidation.Validate(p_Subject, DataValidation.ValidationStringTicks(), -1, 100) == false)
			{
                actionReturn = new ActionReturn(false, "Error: Bad Data passed to EmailTemplateBus.Update " +
                    "[Subject].");
				p_Msg = "Email Template Update Failed. [Subject] contains bad data.";
				return false;
			}

			if (DataValidation.Validate(p_ReplyEmailAddress, "[a-zA-Z0-9*?@.()$/\\-_ ~#%\\\\]", -1, 100) == false)
			{
                actionReturn = new ActionReturn(false, "Error: Bad Data passed to EmailTemplateBus.Update " +
                    "[Reply Email Address].");
				p_Msg = "Email Template Update Failed. [Reply Email Address] contains bad data.";
				return false;
			}

			if (p_Desc.Trim() == string.Empty)
			{
                actionReturn = new ActionReturn(false, "Error: [Template Description] is requred but not passed to " +
                    "EmailTemplateBus.Update.");
				p_Msg = "Email Template Update Failed. [Template Description] is required.";
				return false;
			}

			if (p_BodyHtml.Trim() == string.Empty)
			{
                actionReturn = new ActionReturn(false, "Error: [Email Template] is requred but not passed to " +
                    "EmailTemplateBus.Update.");
				p_Msg = "Email Template Update Failed. [Email Template] is required.";
				return false;
			}

			// IDs below 1 are refused; with 0 the update is never attempted.
			if (p_EmailTemplateID < 1)
			{
                actionReturn = new ActionReturn(false, "Error: [Email Template ID] is requred but not passed to " +
                    "EmailTemplateBus.Update.");
				p_Msg = "Email Template Update Failed. [Email Template ID] is required.";
				return false;
			}

            // A ConcurrencyID below 1 is refused. The value read by Get(int) is passed through to
            // the data layer's Update.
            if (p_ConcurrencyID < 1)
			{
                actionReturn = new ActionReturn(false, "Error: [ConcurrencyID] is requred but not passed to " +
                    "EmailTemplateBus.Update.");
				p_Msg = "Email Template Update Failed. [ConcurrencyID] is required.";
				return false;
			}

			// Only the listed built-in types get body validation; AppCustom, TeamCustom and any
			// other value fall through with no extra check. On failure, the validator's message is
			// left in p_Msg.
			switch(p_Type)
			{
				case (int)EmailTemplateTypes.AppUserInvitation:
					if (_emailTemplateValidation.ValidateEmailTemplate(p_BodyHtml, out p_Msg) == false)
					{
						return false;
					}
					break;
				case (int)EmailTemplateTypes.AppForumSubscriptionNewThread:
					if (_emailTemplateValidation.ValidateAppForumSubscriptionNewThreadTemplate(p_BodyHtml, 
						out p_Msg) == false)
					{
						return false;
					}
					break;
				case (int)EmailTemplateTypes.AppForumSubscriptionNewPost:
					if (_emailTemplateValidation.ValidateAppForumSubscriptionNewPostTemplate
						(p_BodyHtml, out p_Msg) == false)
					{
						return false;
					}
					break;
                case (int)EmailTemplateTypes.AppFileUploadFailure:
                    if (_emailTemplateValidation.ValidateAppFileUploadFailure
                        (p_BodyHtml, out p_Msg) == false)
                    {
                        return false;
                    }
                    break;
                case (int)EmailTemplateTypes.AppFileUploadSuccess:
                    if (_emailTemplateValidation.ValidateAppFileUploadSuccess
                        (p_BodyHtml, out p_Msg) == false)
                    {
                        return false;
                    }
                    break;
                case (int)EmailTemplateTypes.AppEventReminder:
                    if (_emailTemplateValidation.ValidateAppEventReminder
                        (p_BodyHtml, out p_Msg) == false)
                    {
                        return false;
                    }
                    break;
                case (int)EmailTemplateTypes.AppPasswordResetRequest:
                    if (_emailTemplateValidation.ValidateAppPwdResetRequest
                        (p_BodyHtml, out p_Msg) == false)
                    {
                        return false;
                    }
                    break;
                case (int)EmailTemplateTypes.AppUserJoinTeam:
                    if (_emailTemplateValidation.ValidateAppUserJoinsTeam
                        (p_BodyHtml, out p_Msg) == false)
                    {
                        return false;
                    }
                    break;
                case (int)EmailTemplateTypes.AppUserQuitTeam:
                    if (_emailTemplateValidation.ValidateAppUserQuitsTeam
                        (p_BodyHtml, out p_Msg) == false)
                    {
                        return false;
                    }
                    break;
			}

			//encode data for xss
			p_Desc = HttpUtility.HtmlEncode(p_Desc);
			// Unlike Create, Clean.SQL is not applied here. All three text fields are HTML
			// encoded, and the reply address is passed as given.
			p_Subject = HttpUtility.HtmlEncode(p_Subject);
			p_BodyHtml = HttpUtility.HtmlEncode(p_BodyHtml);

			//attempt the action
			actionReturn = _damEmailTemplates.Update(p_EmailTemplateID, p_TeamID, p_SuperFlag, p_Desc, p_Subject,
				p_BodyHtml, p_ReplyEmailAddress, p_ConcurrencyID);

			// A failed update returns false and leaves p_Msg empty.
			if (actionReturn.Action == false)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

        /// <summary>
        /// Deletes a custom template the user is allowed to remove. On any refusal or failure it
        /// returns false with a reason in p_Msg, except when the user has no delete permission at
        /// all, where p_Msg stays empty.
        /// </summary>
        public bool Delete(int p_EmailTemplateID, out string p_Msg)
		{
			//initialize output param
			p_Msg = string.Empty;

            ActionReturn actionReturn;

            // Either App or Team delete permission lets the call go on to the record checks.
            if (!VerifyEmailAppTemplateDeletePermissions && !VerifyEmailTeamTemplateDeletePermissions)
			{
                actionReturn = new ActionReturn(false, "User attempted to " +
                    "delete an Email Template but doesn't have permissions. Possible QueryString Tampering. " +
                    "[EmailTemplateBus.Create]", true);
                return false;
			}

            DataTable dtEmailTemplates = new DataTable();
			// The stored record is read first because its type and owner decide whether deletion
			// is allowed.
			actionReturn = _damEmailTemplates.GetByID(p_EmailTemplateID, out dtEmailTemplates);
			if (actionReturn.Action == true)
			{
				if (dtEmailTemplates.Rows.Count > 0)
				{
					// Built-in types can never be deleted, even by users with App delete.
					if (Db.getInt32(dtEmailTemplates, 0, "TemplateType") != (int)EmailTemplateTypes.AppCustom &&
						Db.getInt32(dtEmailTemplates, 0, "TemplateType") != (int)EmailTemplateTypes.TeamCustom)
					{
						p_Msg = "Error: You can't delete this type of Email Template!";
						return false;
					}

					// AppCustom templates need the App delete permission.
					if (VerifyEmailAppTemplateDeletePermissions == false && Db.getInt32(dtEmailTemplates, 0, 
						"TemplateType") == (int)EmailTemplateTypes.AppCustom)
					{
						p_Msg = "Error: You can't delete this type of Email Template with your permissions!";
						return false;
					}

					// Team-only deleters are further limited to templates of their own team that
					// are not application-wide. For example, a user in team 4 cannot delete a
					// TeamCustom template whose TeamID is 6.
					if (!VerifyEmailAppTemplateDeletePermissions && (Db.getBoolean(dtEmailTemplates, 0, "SuperFlag") == true ||
						Db.getInt32(dtEmailTemplates, 0, "TeamID") != _userState.TeamID))
					{
						p_Msg = "Error: You can't delete this Email Template with your permissions!";
						return false;
					}

					// When the delete fails, the data layer's error text is returned in p_Msg.
					actionReturn =  _damEmailTemplates.Delete(p_EmailTemplateID);
					if (actionReturn.Action == true) 
					{
						return true;
					}
					else
					{
						p_Msg = actionReturn.ErrMsg;
						return false;
					}
				}
			}
			// Reached when the read fails or finds no row, in which case p_Msg is the read's
			// ErrMsg.
			p_Msg = actionReturn.ErrMsg;
			return false;
		}

		/// <summary>
		/// Builds template options for a dropdown, with the template ID as value and the
		/// description as text. Returns an empty table, never null, when the read fails.
		/// </summary>
		public DataTable GetEmailDropDownList()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("OptionValue", System.Type.GetType("System.Int32"));
			dt.Columns.Add("OptionText", System.Type.GetType("System.String"));

			DataTable dtEmailTemplates = new DataTable();
			ActionReturn actionReturn = _damEmailTemplates.GetAll(out dtEmailTemplates);
			if (actionReturn.Action == true)
			{
				// Super users get every AppCustom template plus the TeamCustom templates of their
				// own team; other teams' custom templates are left out even for them.
				if (_appRoles.IsSuper())
				{
					for (int i = 0; (i <= (dtEmailTemplates.Rows.Count - 1)); i++)
					{
						if (Db.getInt32(dtEmailTemplates, i, "TemplateType") == (int)EmailTemplateTypes.AppCustom ||
							(Db.getInt32(dtEmailTemplates, i, "TemplateType") == (int)EmailTemplateTypes.TeamCustom && 
							Db.getInt32(dtEmailTemplates, i, "TeamID") == _userState.TeamID))
						{
							DataRow dr = dt.NewRow();
							dr["OptionValue"] = Db.getInt32(dtEmailTemplates, i, "EmailTemplateID");
							dr["OptionText"] = Db.getString(dtEmailTemplates, i, "TemplateDesc");
							dt.Rows.Add(dr);
						}
					}
				}
				else
				{
					// Other users get only the TeamCustom templates of their own team. For
					// example, with user team 4, a TeamCustom row for team 4 is included and an
					// AppCustom row is not.
					for (int i = 0; (i <= (dtEmailTemplates.Rows.Count - 1)); i++)
					{
						if (Db.getInt32(dtEmailTemplates, i, "TemplateType") == (int)EmailTemplateTypes.TeamCustom &&
                            Db.getInt32(dtEmailTemplates, i, "TeamID") == _userState.TeamID)
						{
							DataRow dr = dt.NewRow();
							dr["OptionValue"] = Db.getInt32(dtEmailTemplates, i, "EmailTemplateID");
							dr["OptionText"] = Db.getString(dtEmailTemplates, i, "TemplateDesc");
							dt.Rows.Add(dr);
						}
					}
				}
			}

            return dt;
		}
        
        /// <summary>
        /// Each Verify property returns the matching flag from session user state, or false when
        /// there is none, so a missing session denies every action.
        /// </summary>
        public bool VerifyEmailAppTemplateCreatePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                else
                    return _userState.PermEmailAppTemplateCreate;
            }
        }

        /// <summary>
        /// App delete also lets Delete remove AppCustom templates and other teams' custom
        /// templates.
        /// </summary>
        public bool VerifyEmailAppTemplateDeletePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                else
                    return _userState.PermEmailAppTemplateDelete;
            }
        }

        /// <summary>
        /// App view makes the grid list every template, whatever its team.
        /// </summary>
        public bool VerifyEmailAppTemplateViewPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                else
                    return _userState.PermEmailAppTemplateView;
            }
        }

        /// <summary>
        /// App modify skips Update's ownership reread and adds the edit link in the app grid
        /// branch.
        /// </summary>
        public bool VerifyEmailAppTemplateModifyPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                else
                    return _userState.PermEmailAppTemplateModify;
            }
        }

        /// <summary>
        /// Team create alone limits Create to TeamCustom templates for the user's own team.
        /// </summary>
        public bool VerifyEmailTeamTemplateCreatePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                else
                    return _userState.PermEmailTeamTemplateCreate;
            }
        }

        /// <summary>
        /// Team delete alone limits Delete to TeamCustom templates of the user's own team that are
        /// not application-wide.
        /// </summary>
        public bool VerifyEmailTeamTemplateDeletePermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                else
                    return _userState.PermEmailTeamTemplateDelete;
            }
        }

        /// <summary>
        /// The grid consults Team view only when App view is false.
        /// </summary>
        public bool VerifyEmailTeamTemplateViewPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                else
                    return _userState.PermEmailTeamTemplateView;
            }
        }

        /// <summary>
        /// Team modify shows the edit link in the team grid branch. Without App modify, it also
        /// triggers Update's ownership checks.
        /// </summary>
        public bool VerifyEmailTeamTemplateModifyPermissions
        {
            get
            {
                if (_userState == null)
                    return false;
                else
                    return _userState.PermEmailTeamTemplateModify;
            }
        }
	}
}
