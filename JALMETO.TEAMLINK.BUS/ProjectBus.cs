/*
 * Business rules for a team's projects, tasks, milestones and task file links. The constructor
 * reads the application state and the session's user state from the current HTTP context and
 * creates the data-access objects the instance owns. Every later call routes through those
 * objects. Reads are limited to the session's TeamID in one of two ways: the ID is passed to the
 * data layer, or the TeamID column of the returned rows is compared with it. A failed read check
 * returns null or an empty string. Task and project inserts, updates and deletes first check the
 * matching permission flag, then validate input and run Clean.SQL on text, then call the data
 * layer and report its error through an out parameter. Call Dispose when finished so the
 * data-access objects are released.
 */
namespace JALMETO.TEAMLINK.BUS
{
    #region using
    using System;
    using System.Web;
    using System.Data;
    using JALMETO.TEAMLINK.COMMON;
    using JALMETO.TEAMLINK.DATA;
    #endregion


    /// <summary>
    /// Derives from BaseStd. An instance captures the user state of the request that created it,
    /// because its constructor reads HttpContext.Current.
    /// </summary>
    public class ProjectBus : BaseStd
    {
        /// <summary>
        /// Application-wide state taken from the "appState" application key. Dispose(true) drops
        /// the reference.
        /// </summary>
        AppStateDTO _appState;
        /// <summary>
        /// Session user state. Its TeamID scopes every query, and its Perm flags feed the Verify
        /// properties that gate writes.
        /// </summary>
        UserStateDTO _userState;

        /// <summary>
        /// Data-access objects for projects, tasks, closed milestones, task file links, users and
        /// user details. All are created in the constructor, and each one is disposed and nulled in
        /// Dispose(true).
        /// </summary>
        ProjectsDAM _damProjects;

        ProjectTasksDAM _damProjectTasks;
        ProjectMilestoneClosedDAM _damProjectMilestoneClosed;
        ProjectTasksXFilesDAM _damProjectTasksXFiles;

        UsersDAM _damUsers;
        UserDetailsDAM _damUserDetails;

        /// <summary>
        /// Set by the first Dispose call, whether it comes from Dispose() or the finalizer. The
        /// cleanup body then runs at most once.
        /// </summary>
        private bool disposed;


        /// <summary>
        /// Requires a live HttpContext whose session holds a "userState" entry. The team lookup
        /// below reads _userState.TeamID straight away.
        /// </summary>
        public ProjectBus()
        {
            disposed = false;

            // These are direct casts. A missing key gives null, while a value of another type
            // throws InvalidCastException.
            _appState = (AppStateDTO)HttpContext.Current.Application["appState"];
            _userState = (UserStateDTO)HttpContext.Current.Session["userState"];

            _damProjectTasks = new ProjectTasksDAM();
            _damProjects = new ProjectsDAM();

            _damProjectMilestoneClosed = new ProjectMilestoneClosedDAM();
            _damProjectTasksXFiles = new ProjectTasksXFilesDAM();

            _damUsers = new UsersDAM();
            _damUserDetails = new UserDetailsDAM();

            // Team state is stored per team under "Team" followed by the TeamID. For example,
            // TeamID 7 reads the application key "Team7".
            TeamStateDTO TSDTO = (TeamStateDTO)HttpContext.Current.Application["Team" + _userState.TeamID];
            // When the team state exists and its projects function is off, a failure ActionReturn
            // flagged true is built. No exception is thrown, so construction still completes. A
            // missing team state skips the block entirely.
            if (TSDTO != null && !TSDTO.FunctionProjects)
            {
                if (TSDTO != null)
                {
                    TSDTO = null;
                }
                ActionReturn _ar = new ActionReturn(false, "User attempted to use the Projects Functionality but this Teams Projects are disabled. Possible QueryString Tampering. [FileBus]", true);
            }

            if (TSDTO != null)
            {
                TSDTO = null;
            }
        }


        /// <summary>
        /// The finalizer passes false. Only the disposed flag is set, and the data-access objects
        /// are not touched from the finalizer thread.
        /// </summary>
        ~ProjectBus()
        {
            Dispose(false);
        }


        #region IDisposable Members

        /// <summary>
        /// Runs the full cleanup first. SuppressFinalize then stops the finalizer from repeating it
        /// later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each owned data-access object is disposed and nulled only when disposing is true, and
        /// the state references are just dropped. The disposed flag is set on both paths, so any
        /// later call does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        if (_appState != null)
                        {
                            _appState = null;
                        }

                        if (_damProjectMilestoneClosed != null)
                        {
                            _damProjectMilestoneClosed.Dispose();
                            _damProjectMilestoneClosed = null;
                        }
                        if (_damProjects != null)
                        {
                            _damProjects.Dispose();
                            _damProjects = null;
                        }
                        if (_damProjectTasks != null)
                        {
                            _damProjectTasks.Dispose();
                            _damProjectTasks = null;
                        }
                        if (_damProjectTasksXFiles != null)
                        {
                            _damProjectTasksXFiles.Dispose();
                            _damProjectTasksXFiles = null;
                        }
                        if (_damUserDetails != null)
                        {
                            _damUserDetails.Dispose();
                            _damUserDetails = null;
                        }
                        if (_damUsers != null)
                        {
                            _damUsers.Dispose();
                            _damUsers = null;
                        }
                        if (_userState != null)
                        {
                            _userState = null;
                        }
                    }
                }
                disposed = true;
            }
            finally
            {
            }
        }

        #endregion


        /// <summary>
        /// Returns the project's milestones for the session team exactly as the data layer fills
        /// them, or null when the call fails. The out parameter replaces the empty table created
        /// first. No permission or ProjectID check is made here.
        /// </summary>
        public DataTable GetMilestoneCombo(int p_ProjectID)
        {
            DataTable dt = new DataTable();

            ActionReturn _ar = _damProjectTasks.GetMilestones(_userState.TeamID, p_ProjectID, out dt);
            if (_ar.Action)
            {
                return dt;
            }

            return null;
        }


        /// <summary>
        /// The checks run in this order: create permission, Desc validated with bounds 0 and 50,
        /// Notes with bounds 0 and 0, ProjectID above zero, TaskType above zero. The first failing
        /// check returns false and leaves p_Msg empty. Only a data-layer failure fills p_Msg.
        /// </summary>
        public bool InsertTask(int p_ProjectID, int p_ParentTaskID, int p_TaskType, string p_Desc, string p_Notes, DateTime p_StartDt, DateTime p_EndDt, int p_PctComplete, int p_Priority, int p_AssignedTo, out string p_Msg)
        {
            p_Msg = string.Empty;

            ActionReturn _ar;

            if (!VerifyProjectCreatePermissions)
            {
                _ar = new ActionReturn(false, "User attempted to Insert a Task but doesn't have permissions. Possible QueryString Tampering. [ProjectBus.InsertTask]", true);
                return false;
            }

            if (!DataValidation.Validate(p_Desc, DataValidation.ValidationStringTicks(), 0, 50))
            {
                _ar = new ActionReturn(false, "Error: Bad Data passed to ProjectBus.InsertTask [Desc].");
                return false;
            }

            if (!DataValidation.Validate(p_Notes, DataValidation.ValidationStringTicks(), 0, 0))
            {
                _ar = new ActionReturn(false, "Error: Bad Data passed to ProjectBus.InsertTask [Notes].");
                return false;
            }

            if (p_ProjectID <= 0)
            {
                _ar = new ActionReturn(false, "Error: ProjectID must be greater than zero. Error in ProjectBus.InsertTask [ProjectID].");
                return false;
            }

            if (p_TaskType <= 0)
            {
                _ar = new ActionReturn(false, "Error: TaskType must be greater than zero. Error in ProjectBus.InsertTask [TaskType].");
                return false;
            }


            string _AssignedTo = string.Empty;

            //Look up assignedto guid.
            if (p_TaskType == 2)
            {
                // Only TaskType 2 carries an assignee. The numeric user ID, such as an OptionValue
                // from GetTeamMemberCombo, is resolved to that user's UserGuid, and the lookup
                // must return exactly one row. Every other type sends an empty AssignedTo.
                DataTable dt = new DataTable();
                _ar = _damUsers.GetByID(p_AssignedTo, out dt);
                if (!_ar.Action)
                {
                    _ar = new ActionReturn(false, "Error: Looking up AssignedTo by ID. Error in ProjectBus.InsertTask [AssignedTo].");
                    return false;
                }
                if (dt.Rows.Count != 1)
                {
                    _ar = new ActionReturn(false, "Error: Looking up AssignedTo by ID. Error in ProjectBus.InsertTask [AssignedTo].");
                    return false;
                }

                // ConvertNull.ToGuidString turns the UserGuid column into the string that is
                // stored as the task's AssignedTo. GetTask later turns that string back into a
                // user.
                _AssignedTo = ConvertNull.ToGuidString(Db.getString(dt, 0, "UserGuid"));
            }


            // Cleaning happens after validation. The length bounds therefore apply to the text as
            // given, not to the cleaned text handed to the data layer.
            Clean.SQL(ref p_Desc);
            Clean.SQL(ref p_Notes);

            // TaskType 1 is a milestone, which stores only project, team, parent, text and type.
            // The dates, percent, priority and assignee arguments are not passed on for it.
            if (p_TaskType == 1)
            {
                _ar = _damProjectTasks.InsertMilestone(p_ProjectID, _userState.TeamID, p_ParentTaskID, p_Desc, p_Notes, p_TaskType);
            }
            else
            {
                _ar = _damProjectTasks.InsertTask(p_ProjectID, _userState.TeamID, p_ParentTaskID, p_Desc, p_Notes, p_TaskType, p_StartDt, p_EndDt, p_PctComplete, p_Priority, _AssignedTo);
            }
            if (_ar.Action)
            {
                return true;
            }

            // Only a failed insert reaches this line, so p_Msg carries the data layer's error text
            // to the caller.
            p_Msg = _ar.ErrMsg;
            return false;
        }


        /// <summary>
        /// Uses the same validation order as InsertTask, but with the modify permission. It also
        /// requires a non-zero ConcurrencyID, which the data layer receives alongside the new
        /// values.
        /// </summary>
        public bool UpdateTask(int p_ProjectID, int p_TaskID, int p_TaskType, string p_Desc, string p_Notes, DateTime p_StartDt, DateTime p_EndDt, int p_PctComplete, int p_Priority, int p_AssignedTo, int p_ConcurrencyID, out string p_Msg)
        {
            p_Msg = string.Empty;

            ActionReturn _ar;

            if (!VerifyProjectModifyPermissions)
            {
                _ar = new ActionReturn(false, "User attempted to Update a Task but doesn't have permissions. Possible QueryString Tampering. [ProjectBus.UpdateTask]", true);
                return false;
            }

            if (!DataValidation.Validate(p_Desc, DataValidation.ValidationStringTicks(), 0, 50))
            {
                _ar = new ActionReturn(false, "Error: Bad Data passed to ProjectBus.UpdateTask [Desc].");
                return false;
            }

            if (!DataValidation.Validate(p_Notes, DataValidation.ValidationStringTicks(), 0, 0))
            {
                _ar = new ActionReturn(false, "Error: Bad Data passed to ProjectBus.UpdateTask [Notes].");
                return false;
            }

            if (p_ProjectID <= 0)
            {
                _ar = new ActionReturn(false, "Error: ProjectID must be greater than zero. Error in ProjectBus.UpdateTask [ProjectID].");
                return false;
            }

            if (p_TaskType <= 0)
            {
                _ar = new ActionReturn(false, "Error: TaskType must be greater than zero. Error in ProjectBus.UpdateTask [TaskType].");
                return false;
            }

            // This is the only early check that fills p_Msg, so the caller can show why the update
            // was refused.
            if (p_ConcurrencyID == 0)
            {
                _ar = new ActionReturn(false, "Error: [ConcurrencyID] is requred but not passed to ProjectBus.UpdateTask.");
                p_Msg = "Task Update Failed. [ConcurrencyID] cannot be zero.";
                return false;
            }


            //Make sure the task belongs to this project and team [someone could have spoofed the querystring].
            DataTable dtTask = new DataTable();
            // GetByID loads by TaskID alone, so the row's ProjectID and TeamID are compared with
            // the request and the session. For example, TaskID 40 stored under project 3 is
            // refused when p_ProjectID is 5. So is a lookup that returns no row or more than one
            // row.
            _ar = _damProjectTasks.GetByID(p_TaskID, out dtTask);
            if (!_ar.Action || dtTask.Rows.Count != 1 || Db.getInt32(dtTask, 0, "ProjectID") != p_ProjectID || Db.getInt32(dtTask, 0, "TeamID") != _userState.TeamID)
            {
                _ar = new ActionReturn(false, "User attempted to Update a Task that doesn't belong to this Team. Possible QueryString Tampering. [ProjectBus.UpdateTask]", true);
                return false;
            }


            string _AssignedTo = string.Empty;

            //Look up assignedto guid.
            if (p_TaskType == 2)
            {
                DataTable dt = new DataTable();
                _ar = _damUsers.GetByID(p_AssignedTo, out dt);
                if (!_ar.Action)
                {
                    _ar = new ActionReturn(false, "Error: Looking up AssignedTo by ID. Error in ProjectBus.UpdateTask [AssignedTo].");
                    return false;
                }
                if (dt.Rows.Count != 1)
                {
                    _ar = new ActionReturn(false, "Error: Looking up AssignedTo by ID. Error in ProjectBus.UpdateTask [AssignedTo].");
                    return false;
                }

                _AssignedTo = ConvertNull.ToGuidString(Db.getString(dt, 0, "UserGuid"));
            }


            // As in InsertTask, cleaning follows validation, so the Desc bounds were checked on
            // the uncleaned text.
            Clean.SQL(ref p_Desc);
            Clean.SQL(ref p_Notes);

            // For a milestone, only Desc, Notes and the ConcurrencyID are passed on. The task type
            // itself is not sent in either branch, so an update cannot change it.
            if (p_TaskType == 1)
            {
                _ar = _damProjectTasks.UpdateMilestone(p_ProjectID, p_TaskID, p_Desc, p_Notes, p_ConcurrencyID);
            }
            else
            {
                _ar = _damProjectTasks.UpdateTask(p_ProjectID, p_TaskID, p_Desc, p_Notes, p_StartDt, p_EndDt, p_PctComplete, p_Priority, _AssignedTo, p_ConcurrencyID);
            }
            if (_ar.Action)
            {
                return true;
            }

            p_Msg = _ar.ErrMsg;
            return false;
        }


        /// <summary>
        /// Returns the project's top-level tasks by passing 0 as the parent ID to GetTasks.
        /// GetChildTasks makes the same call with a real parent ID. The result is null for a
        /// ProjectID below 1 or a failed call.
        /// </summary>
        public DataTable GetRootTask(int p_ProjectID)
        {
            if (p_ProjectID < 1)
            {
                return null;
            }

            DataTable dt = new DataTable();

            ActionReturn _ar = _damProjectTasks.GetTasks(p_ProjectID, _userState.TeamID, 0, out dt);

            if (_ar.Action)
            {
                return dt;
            }

            return null;
        }


        /// <summary>
        /// Returns the direct children of p_ParentTaskID within the project and the session team.
        /// ParentTaskID itself is not range-checked, so 0 gives the same rows as GetRootTask.
        /// </summary>
        public DataTable GetChildTasks(int p_ProjectID, int p_ParentTaskID)
        {
            if (p_ProjectID < 1)
            {
                return null;
            }

            DataTable dt = new DataTable();

            ActionReturn _ar = _damProjectTasks.GetTasks(p_ProjectID, _userState.TeamID, p_ParentTaskID, out dt);

            if (_ar.Action)
            {
                return dt;
            }

            return null;
        }


        /// <summary>
        /// Builds a typed one-row table for a single task, with its assignee resolved to a user ID
        /// and display name. It returns null for IDs below 1, a failed lookup, a row count other
        /// than one, or a row belonging to another project or team.
        /// </summary>
        public DataTable GetTask(int p_ProjectID, int p_TaskID)
        {
            if (p_ProjectID < 1)
            {
                return null;
            }
            if (p_TaskID < 1)
            {
                return null;
            }


            //Get Task. TaskID has to be unique so not querying by ProjectID for just 1 row.
            DataTable _dtSource = new DataTable();
            ActionReturn _ar = _damProjectTasks.GetByID(p_TaskID, out _dtSource);
            if (_ar.Action)
            {
                if (_dtSource.Rows.Count != 1)
                {
                    return null;
                }


                //Make sure the projecid matches [someone could have spoofed the querystring].
                if (Db.getInt32(_dtSource, 0, "ProjectID") != p_ProjectID)
                {
                    return null;
                }


                //Make sure the teamid matches [someone could have spoofed the querystring].
                if (Db.getInt32(_dtSource, 0, "TeamID") != _userState.TeamID)
                {
                    return null;
                }


                //Create a Data Table and Convert Everything in it.
                DataTable _dtReturnTable = new DataTable();
                DataTable dtTaskAssignedToUser = new DataTable();
                DataTable dtTaskAssignedToUserDetails = new DataTable();


                // These columns mirror the source row plus AssignedToID and AssignedToNm. Both
                // extra columns are derived from the AssignedTo GUID string and are the values an
                // edit form would send back to UpdateTask.
                _dtReturnTable.Columns.Add("TaskID", typeof(int));
                _dtReturnTable.Columns.Add("ProjectID", typeof(int));
                _dtReturnTable.Columns.Add("TeamID", typeof(int));
                _dtReturnTable.Columns.Add("ParentTaskID", typeof(int));
                _dtReturnTable.Columns.Add("SortIdx", typeof(int));
                _dtReturnTable.Columns.Add("TaskDesc", typeof(string));
                _dtReturnTable.Columns.Add("Notes", typeof(string));
                _dtReturnTable.Columns.Add("TaskType", typeof(int));
                _dtReturnTable.Columns.Add("StartDt", typeof(DateTime));
                _dtReturnTable.Columns.Add("EndDt", typeof(DateTime));
                _dtReturnTable.Columns.Add("CompletionPct", typeof(int));
                _dtReturnTable.Columns.Add("TaskPriority", typeof(int));
                _dtReturnTable.Columns.Add("AssignedTo", typeof(string));
                _dtReturnTable.Columns.Add("AssignedToID", typeof(int));
                _dtReturnTable.Columns.Add("AssignedToNm", typeof(string));
                _dtReturnTable.Columns.Add("ConcurrencyID", typeof(int));


                // _dtSource holds exactly one row by this point, so the loop body runs once.
                for (int i = 0; i < _dtSource.Rows.Count; i++)
                {
                    DataRow dr = _dtReturnTable.NewRow();

                    dr["TaskID"] = Db.getInt32(_dtSource, i, "TaskID");
                    dr["ProjectID"] = Db.getInt32(_dtSource, i, "ProjectID");
                    dr["TeamID"] = Db.getInt32(_dtSource, i, "TeamID");
                    dr["ParentTaskID"] = Db.getInt32(_dtSource, i, "ParentTaskID");
                    dr["SortIdx"] = Db.getInt32(_dtSource, i, "SortIdx");
                    dr["TaskDesc"] = Db.getString(_dtSource, i, "TaskDesc");
                    dr["Notes"] = Db.getString(_dtSource, i, "Notes");
                    dr["TaskType"] = Db.getInt32(_dtSource, i, "TaskType");
                    dr["StartDt"] = Db.getDateTime(_dtSource, i, "StartDt");
                    dr["EndDt"] = Db.getDateTime(_dtSource, i, "EndDt");
                    dr["CompletionPct"] = Db.getInt32(_dtSource, i, "CompletionPct");
                    dr["TaskPriority"] = Db.getInt32(_dtSource, i, "TaskPriority");
                    dr["AssignedTo"] = Db.getString(_dtSource, i, "AssignedTo");


                    // A non-blank AssignedTo is looked up twice by GUID: in users for the UserID
                    // and in user details for the name. If either lookup fails or finds no row,
                    // its column stays DBNull rather than 0 or "---".
                    if (Db.getString(_dtSource, i, "AssignedTo").Trim() != string.Empty)
                    {
                        //Get AssignedTo UserID.
                        _ar = _damUsers.GetByGuid(ConvertNull.ToGuidString(Db.getString(_dtSource, i, "AssignedTo")), out dtTaskAssignedToUser);
                        if (_ar.Action)
                        {
                            if (dtTaskAssignedToUser.Rows.Count > 0)
                            {
                                dr["AssignedToID"] = Db.getInt32(dtTaskAssignedToUser, 0, "UserID");
                            }
                        }

                        //Get AssignedTo Name.
                        _ar = _damUserDetails.GetByGuid(ConvertNull.ToGuidString(Db.getString(_dtSource, i, "AssignedTo")), out dtTaskAssignedToUserDetails);
                        if (_ar.Action)
                        {
                            if (dtTaskAssignedToUserDetails.Rows.Count > 0)
                            {
                                // The first and last name are joined with one space. For example,
                                // FirstNm "A" and LastNm "B" give "A B".
                                dr["AssignedToNm"] = Db.getString(dtTaskAssignedToUserDetails, 0, "FirstNm") + " " + Db.getString(dtTaskAssignedToUserDetails, 0, "LastNm");
                            }
                        }
                    }
                    else
                    {
                        // An unassigned task gets ID 0 and the placeholder name "---". The
                        // assignee lookups above are skipped.
                        dr["AssignedToID"] = 0;
                        dr["AssignedToNm"] = "---";
                    }

                    dr["ConcurrencyID"] = Db.getInt32(_dtSource, i, "ConcurrencyID");

                    _dtReturnTable.Rows.Add(dr);
                }


                return _dtReturnTable;
            }


            return null;
        }


        /// <summary>
        /// Returns every task of the project in one table. Team ownership is judged from the TeamID
        /// of the first row only. A project with no tasks gives an empty table, not null, so
        /// callers must tell empty apart from failure.
        /// </summary>
        public DataTable GetAllTasks(int p_ProjectID)
        {
            if (p_ProjectID < 1)
            {
                return null;
            }

            DataTable dt = new DataTable();

            ActionReturn _ar = _damProjectTasks.GetAllByProjectID(p_ProjectID, out dt);

            if (_ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    //Make sure the teamid matches [someone could have spoofed the querystring].
                    if (Db.getInt32(dt, 0, "TeamID") != _userState.TeamID)
                    {
                        return null;
                    }
                }

                return dt;
            }

            return null;
        }


        /// <summary>
        /// Returns the closed-milestone records for the project, with the same first-row team check
        /// as GetAllTasks. Null means a bad ID, a failed call or another team, while an empty table
        /// means no milestone is closed.
        /// </summary>
        public DataTable GetAllMilestoneClosed(int p_ProjectID)
        {
            if (p_ProjectID < 1)
            {
                return null;
            }

            DataTable dt = new DataTable();

            ActionReturn _ar = _damProjectMilestoneClosed.GetAllByProjectID(p_ProjectID, out dt);

            if (_ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    //Make sure the teamid matches [someone could have spoofed the querystring].
                    if (Db.getInt32(dt, 0, "TeamID") != _userState.TeamID)
                    {
                        return null;
                    }
                }

                return dt;
            }

            return null;
        }


        /// <summary>
        /// Returns the links between the project's tasks and files, with the same first-row team
        /// check and the same null-versus-empty rule as GetAllTasks.
        /// </summary>
        public DataTable GetAllAttachedFileLinks(int p_ProjectID)
        {
            if (p_ProjectID < 1)
            {
                return null;
            }

            DataTable dt = new DataTable();

            ActionReturn _ar = _damProjectTasksXFiles.GetAllByProjectID(p_ProjectID, out dt);

            if (_ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    //Make sure the teamid matches [someone could have spoofed the querystring].
                    if (Db.getInt32(dt, 0, "TeamID") != _userState.TeamID)
                    {
                        return null;
                    }
                }

                return dt;
            }

            return null;
        }


        /// <summary>
        /// Marks a milestone closed by inserting a closed-milestone record keyed by project, task
        /// and session team. IDs below 1 return without effect. The insert's result is not
        /// reported, because the method returns nothing.
        /// </summary>
        public void CloseMilestone(int p_ProjectID, int p_TaskID)
        {
            if (p_ProjectID < 1)
            {
                return;
            }
            if (p_TaskID < 1)
            {
                return;
            }


            ActionReturn _ar = _damProjectMilestoneClosed.Insert(p_ProjectID, p_TaskID, _userState.TeamID);
        }


        /// <summary>
        /// The counterpart of CloseMilestone: it deletes the same project, task and team record to
        /// reopen the milestone. It uses the same ID guards, and its result is likewise not
        /// reported.
        /// </summary>
        public void OpenMilestone(int p_ProjectID, int p_TaskID)
        {
            if (p_ProjectID < 1)
            {
                return;
            }
            if (p_TaskID < 1)
            {
                return;
            }


            ActionReturn _ar = _damProjectMilestoneClosed.Delete(p_ProjectID, p_TaskID, _userState.TeamID);
        }


        /// <summary>
        /// Shapes the team's users into OptionText/OptionValue pairs, where the text is "FirstNm
        /// LastNm" and the value is the UserID. That UserID is what InsertTask and UpdateTask
        /// accept as p_AssignedTo. Returns null when the lookup fails or the team has no users.
        /// </summary>
        public DataTable GetTeamMemberCombo()
        {
            DataTable dt = new DataTable();

            ActionReturn _ar = _damUserDetails.GetByTeamID(_userState.TeamID, out dt);

            if (_ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    DataTable dtOptionList = new DataTable();

                    dtOptionList.Columns.Add("OptionText", typeof(string));
                    dtOptionList.Columns.Add("OptionValue", typeof(int));

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dtOptionList.NewRow();

                        dr["OptionValue"] = Db.getInt32(dt, i, "UserID");
                        dr["OptionText"] = Db.getString(dt, i, "FirstNm") + " " + Db.getString(dt, i, "LastNm");

                        dtOptionList.Rows.Add(dr);
                    }

                    return dtOptionList;
                }
                return null;
            }

            return null;
        }


        /// <summary>
        /// Checks create permission, then validates the name with bounds 0 and 50, then cleans it
        /// and inserts it for the session team. A permission or validation failure returns false
        /// with P_Msg empty.
        /// </summary>
        public bool ProjectAdd(string p_ProjectNm, out string P_Msg)
        {
            P_Msg = string.Empty;

            ActionReturn _ar;

            if (!VerifyProjectCreatePermissions)
            {
                _ar = new ActionReturn(false, "User attempted to Insert a Project but doesn't have permissions. Possible QueryString Tampering. [ProjectBus.ProjectAdd]", true);
                return false;
            }


            if (!DataValidation.Validate(p_ProjectNm, DataValidation.ValidationStringTicks(), 0, 50))
            {
                _ar = new ActionReturn(false, "Error: Bad Data passed to ProjectBus.ProjectAdd [ProjectNm].");
                return false;
            }


            Clean.SQL(ref p_ProjectNm);


            // Insert2 writes its own message into P_Msg. On failure that message is wrapped with a
            // prefix and HTML line breaks, so a data-layer message "X" becomes "Project Insert
            // failed. X<br><br>".
            _ar = _damProjects.Insert2(_userState.TeamID, p_ProjectNm, out P_Msg);

            if (_ar.Action)
            {
                return true;
            }

            P_Msg = "Project Insert failed. " + P_Msg + "<br><br>";
            return false;
        }


        /// <summary>
        /// Produces the same option-list shape as GetTeamMemberCombo, using ProjectID as the value
        /// and ProjectNm as the text. Returns null on failure or when the team has no projects.
        /// </summary>
        public DataTable GetAllProjectsCombo()
        {
            DataTable dt = new DataTable();

            ActionReturn _ar = _damProjects.GetAllByTeamID(_userState.TeamID, out dt);

            if (_ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    DataTable dtOptionList = new DataTable();

                    dtOptionList.Columns.Add("OptionText", typeof(string));
                    dtOptionList.Columns.Add("OptionValue", typeof(int));

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dtOptionList.NewRow();

                        dr["OptionValue"] = Db.getInt32(dt, i, "ProjectID");
                        dr["OptionText"] = Db.getString(dt, i, "ProjectNm");

                        dtOptionList.Rows.Add(dr);
                    }

                    return dtOptionList;
                }
                return null;
            }

            return null;
        }


        /// <summary>
        /// Requires delete permission and a ProjectID above zero. The TaskID guard refuses only
        /// negative values, so TaskID 0 is passed to the data layer. The data layer's
        /// DeleteTaskTree does the removal, scoped by project, session team and task.
        /// </summary>
        public bool DeleteTaskTree(int p_ProjectID, int p_TaskID, out string P_Msg)
        {
            P_Msg = string.Empty;

            ActionReturn _ar;

            if (!VerifyProjectDeletePermissions)
            {
                _ar = new ActionReturn(false, "User attempted to delete a task but doesn't have permissions. Possible QueryString Tampering. [ProjectBus.ProjectAdd]", true);
                return false;
            }


            if (p_ProjectID <= 0)
            {
                _ar = new ActionReturn(false, "Error: ProjectID must be greater than zero. Error in ProjectBus.DeleteTaskTree [ProjectID].");
                return false;
            }
            if (p_TaskID < 0)
            {
                _ar = new ActionReturn(false, "Error: TaskID must be greater than zero. Error in ProjectBus.DeleteTaskTree [TaskID].");
                return false;
            }


            _ar = _damProjectTasks.DeleteTaskTree(p_ProjectID, _userState.TeamID, p_TaskID);

            if (_ar.Action)
            {
                return true;
            }

            // The data layer's own error text is not passed on. Every failure at this stage gives
            // the caller the same HTML-formatted message.
            P_Msg = "The Delete of Project Tasks failed.<br><br>";
            return false;
        }


        /// <summary>
        /// Returns the name of a project owned by the session team. An empty string stands for a
        /// failed lookup, a missing project and another team's project alike, so callers cannot
        /// tell these cases apart.
        /// </summary>
        public string GetProjectNm(int p_ProjectID)
        {
            DataTable dt = new DataTable();

            ActionReturn _ar = _damProjects.GetByID(p_ProjectID, out dt);

            if (_ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    //Make sure the teamid matches [someone could have spoofed the querystring].
                    if (Db.getInt32(dt, 0, "TeamID") != _userState.TeamID)
                    {
                        return string.Empty;
                    }

                    return Db.getString(dt, 0, "ProjectNm");
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the task's TaskDesc after checking that its row belongs to the session team.
        /// Unlike GetTask, it does not compare the ProjectID, and it has no ID range check.
        /// </summary>
        public string GetTaskNm(int p_TaskID)
        {
            DataTable dt = new DataTable();

            ActionReturn _ar = _damProjectTasks.GetByID(p_TaskID, out dt);

            if (_ar.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    //Make sure the teamid matches [someone could have spoofed the querystring].
                    if (Db.getInt32(dt, 0, "TeamID") != _userState.TeamID)
                    {
                        return string.Empty;
                    }

                    return Db.getString(dt, 0, "TaskDesc");
                }
            }

            return string.Empty;
        }



        /// <summary>
        /// Each Verify property returns false when no user state was loaded, and otherwise returns
        /// the matching Perm flag from the session. InsertTask and ProjectAdd consult this create
        /// flag.
        /// </summary>
        public bool VerifyProjectCreatePermissions
        {
            get
            {
                if (_userState == null)
                {
                    return false;
                }

                return _userState.PermProjectCreate;
            }
        }


        /// <summary>
        /// Gates DeleteTaskTree.
        /// </summary>
        public bool VerifyProjectDeletePermissions
        {
            get
            {
                if (_userState == null)
                {
                    return false;
                }

                return _userState.PermProjectDelete;
            }
        }


        /// <summary>
        /// No method in this class reads the view flag; it is exposed for callers.
        /// </summary>
        public bool VerifyProjectViewPermissions
        {
            get
            {
                if (_userState == null)
                {
                    return false;
                }

                return _userState.PermProjectView;
            }
        }


        /// <summary>
        /// Gates UpdateTask.
        /// </summary>
        public bool VerifyProjectModifyPermissions
        {
            get
            {
                if (_userState == null)
                {
                    return false;
                }

                return _userState.PermProjectModify;
            }
        }
    }
}
