/*
 * Builds the rows of a project task grid as an in-memory DataTable whose cells hold ready-made
 * HTML: icons, indentation spacers, links and popup text. CreateProject and CreateSubProject load
 * the project's tasks, attached-file links and team user details into fields. They then walk the
 * task tree depth first from a starting row, treating milestones (TaskType 1) as containers whose
 * date range comes from the leaf tasks beneath them. The shared fields _GridRowCtr and _level
 * number the visited nodes and set indentation, and they are only initialised at construction.
 * Dispose releases the tables and data-access objects that a build fills.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;


namespace JALMETO.TEAMLINK.BUS
{
    /// <summary>
    /// Summary description for ProjectGrid.
    /// </summary>
    public class ProjectGrid
    {
        /// <summary>
        /// Session user state read at construction; its TeamID scopes the single-file version
        /// lookup in AddGridTaskRow.
        /// </summary>
        protected UserStateDTO _userState;
        protected ProjectBus    _projBus;
        protected UserDetailsDAM _damUserDetails;

        /// <summary>
        /// Base URL that is put in front of every image file name in the generated HTML.
        /// </summary>
        protected string _imagePath;
        /// <summary>
        /// Counts every tree node visited during a build, including nodes hidden under a closed
        /// milestone, so RowNum values can skip numbers. It is never reset, so only a fresh
        /// instance starts at row 1, which CreateActions relies on.
        /// </summary>
        protected int _GridRowCtr = 0;
        /// <summary>
        /// Project ID of the current build, written into the query string of every generated link.
        /// </summary>
        protected int _ProjectID;
        /// <summary>
        /// Current recursion depth. Starting at -1 puts the root's direct children at depth 0, and
        /// each depth adds 20 pixels of spacer, so depth 2 gives a 40-pixel indent.
        /// </summary>
        protected int _level = -1;

        /// <summary>
        /// All tasks of the project; every tree walk finds a node's children by selecting on
        /// ParentTaskID here.
        /// </summary>
        protected DataTable _dtTasks;
        /// <summary>
        /// TaskIDs of closed milestones, consulted only by CreateDataRows; CreateSubProject
        /// replaces it with an empty table.
        /// </summary>
        protected DataTable _dtMilestonesClosed;
        /// <summary>
        /// Links between tasks and files; AddGridTaskRow selects a task's files from it by TaskID.
        /// </summary>
        protected DataTable _dtAttachedFiles;
        /// <summary>
        /// Team users looked up by UserGuid. It stays null when the lookup fails or returns no
        /// rows, and then AssignedTo cells are left unset.
        /// </summary>
        protected DataTable _dtUserDetails;

        /// <summary>
        /// Set once Dispose(bool) has run, so later calls skip the release work.
        /// </summary>
        private bool disposed;
    
        /// <summary>
        /// Needs a current HTTP request with session state, because it reads "userState" from the
        /// session directly.
        /// </summary>
        public ProjectGrid() 
        {
            disposed = false;

            _userState = (UserStateDTO) HttpContext.Current.Session["userState"];
            _imagePath = ConvertPaths.GetFullURLPath("imagePath");
            _projBus = new ProjectBus();
            _damUserDetails = new UserDetailsDAM();
        }

        /// <summary>
        /// The finalizer passes false, so only the flag is set and no managed fields are touched.
        /// </summary>
        ~ProjectGrid()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Prevent Finalize from being called after explicit Dispose
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing true, disposes the user-details and project data-access objects and all
        /// four tables, then nulls the fields. With false, it only marks the object disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        if (_damUserDetails != null)
                        {
                            _damUserDetails.Dispose();
                            _damUserDetails = null;
                        }

                        if (_dtAttachedFiles != null)
                        {
                            _dtAttachedFiles.Dispose();
                            _dtAttachedFiles = null;
                        }

                        if (_dtMilestonesClosed != null)
                        {
                            _dtMilestonesClosed.Dispose();
                            _dtMilestonesClosed = null;
                        }

                        if (_dtTasks != null)
                        {
                            _dtTasks.Dispose();
                            _dtTasks = null;
                        }

                        if (_dtUserDetails != null)
                        {
                            _dtUserDetails.Dispose();
                            _dtUserDetails = null;
                        }

                        if (_projBus != null)
                        {
                            _projBus.Dispose();
                            _projBus = null;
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


        #region CreateProject-Root Project
        /// <summary>
        /// Builds the full grid for p_ProjectID: one root row, then a depth-first walk under it. It
        /// returns the empty 11-column table when the task query returns null or no rows. Subtrees
        /// under closed milestones are counted but not drawn.
        /// </summary>
        public DataTable CreateProject(int p_ProjectID)
        {
            _ProjectID = p_ProjectID;
            DataTable dt = new DataTable();
            // These column names are written by AddRootRow, AddGridMilestoneRow and
            // AddGridTaskRow, and CreateSubProject builds the same set, so all of them must stay
            // in step.
            dt.Columns.Add("RowNum", typeof(System.Int32));
            dt.Columns.Add("Priority", typeof(System.String));
            dt.Columns.Add("Attachments", typeof(System.String));
            dt.Columns.Add("Subject", typeof(System.String));
            dt.Columns.Add("AssignedTo", typeof(System.String));
            dt.Columns.Add("PctComp", typeof(System.String));
            dt.Columns.Add("StartDt", typeof(System.String));
            dt.Columns.Add("EndDt", typeof(System.String));
            dt.Columns.Add("Actions", typeof(System.String));
            dt.Columns.Add("TaskType", typeof(System.String));
            dt.Columns.Add("Notes", typeof(System.String));

            this._dtTasks = _projBus.GetAllTasks(p_ProjectID);
            if (this._dtTasks == null)
            {
                ActionReturn aReturn = new ActionReturn(false, "Error in ProjectGrid.CreateProject, ProjectID =[" + p_ProjectID + "] - No Project Tasks Found.");
                return dt;
            }
            if (this._dtTasks.Rows.Count == 0)
            {
                return dt;
            }

            // Closed milestones are loaded only on this path; a TaskID listed here makes
            // CreateDataRows collapse that milestone's subtree.
            this._dtMilestonesClosed = _projBus.GetAllMilestoneClosed(p_ProjectID);
            this._dtAttachedFiles = _projBus.GetAllAttachedFileLinks(p_ProjectID);

            UserStateDTO userState = (UserStateDTO) HttpContext.Current.Session["userState"];
            DataTable dtUserDetails = new DataTable();
            // Users are looked up for the session user's team. The table is kept only when the
            // call reports success and returns rows.
            ActionReturn arUserDetails = _damUserDetails.GetByTeamID(userState.TeamID, out dtUserDetails);
            if (arUserDetails.Action)
            {
                if (dtUserDetails.Rows.Count > 0)
                {
                    this._dtUserDetails = dtUserDetails;
                }
            }

            // The first task with ParentTaskID 0 is taken as the root. Any other parentless rows
            // are not shown.
            DataRow[] drs = this._dtTasks.Select("ParentTaskID = 0");
            // These start as sentinels. If the root has no leaf tasks beneath it, they stay
            // unchanged and AddRootRow shows "---" for both dates.
            DateTime dtStartMin = DateTime.MaxValue;
            DateTime dtEndMax = DateTime.MinValue;
            if (drs.Length > 0)
            {
                this.CalcDateRange(Dbr.getInt32(drs, 0, "TaskID"), ref dtStartMin, ref dtEndMax);
            }

            // On a fresh instance the root row gets RowNum 1, which makes CreateActions leave out
            // its Edit link.
            _GridRowCtr++;
            this.AddRootRow(drs, ref dt, dtStartMin, dtEndMax);

            // Each child of the root starts its own depth-first walk with collapsing off, in the
            // order Select returns the rows.
            DataRow[] drS = this._dtTasks.Select("ParentTaskID = " + Dbr.getInt32(drs, 0, "TaskID") + "");
            for(int i=0; i < drS.Length; i++)
            {
                this.CreateDataRows(drS, i, false, ref dt);
            }

            if (userState != null)
            {
                userState = null;
            }
            return dt;
        }

        /// <summary>
        /// Fills the grid row from the first element of p_dr. Priority and Attachments are blank,
        /// and AssignedTo and PctComp show "---" because the root summarises the tasks under it.
        /// </summary>
        private void AddRootRow(DataRow[] p_dr, ref DataTable p_dt, DateTime p_StartDateMin, DateTime p_EndDateMax)
        {
            DataRow drRow = p_dt.NewRow();
            drRow["RowNum"]      = _GridRowCtr;
            drRow["Priority"]    = "";
            drRow["Attachments"] = "";
            drRow["Subject"]     = HttpUtility.HtmlEncode(Dbr.getString(p_dr, 0, "TaskDesc"));
            drRow["AssignedTo"]  = "---";
            drRow["PctComp"]     = "---";

            // Both values still being their sentinels means CalcDateRange found no leaf tasks.
            if ((p_StartDateMin.CompareTo(DateTime.MaxValue) == 0) && (p_EndDateMax.CompareTo(DateTime.MinValue) == 0))
            {
                drRow["StartDt"]  = "---";
                drRow["EndDt"]    = "---";
            }
            else
            {
                // Each date cell passes the full MM/dd/yyyy text, a caption and a sentence to
                // GridUtility.CreateOverLib, with the shorter MM/dd form as the visible label.
                drRow["StartDt"]  = GridUtility.CreateOverLib(p_StartDateMin.ToString("MM/dd/yyyy"), "START DATE", "You are viewing the Task Start Date.", p_StartDateMin.ToString("MM/dd"));
                drRow["EndDt"]    = GridUtility.CreateOverLib(p_EndDateMax.ToString("MM/dd/yyyy"), "END DATE", "You are viewing the Task End Date", p_EndDateMax.ToString("MM/dd"));
            }

            // The Notes cell is filled only when the notes are non-empty; otherwise the column
            // stays unset.
            if (ConvertNull.ToString(Dbr.getString(p_dr, 0, "Notes")) != string.Empty)
            {
                drRow["Notes"] = GridUtility.CreateOverLib(ConvertNull.ToString(Dbr.getString(p_dr, 0, "Notes")), "COMMENTS", "You are viewing the Project Milestone Comments", "<img src=\"" + _imagePath + "icon_info_i.gif\" border=\"0\">");
            }

            drRow["Actions"]     = CreateActions(p_dr, 0);
            drRow["TaskType"]    = "Root";
            p_dt.Rows.Add(drRow);
        }
        #endregion

        /// <summary>
        /// Recursive walk that adds one row per visible node. p_CompressFlag is true once the node
        /// or an ancestor milestone is closed, and then rows are counted but not added. _level is
        /// raised on entry and lowered on exit, so siblings share one depth.
        /// </summary>
        private void CreateDataRows(DataRow[] p_dr, int p_rowIdx, bool p_CompressFlag, ref DataTable p_dt)
        {
            _level++;

            // TaskType 1 marks a milestone, whose children are walked. Every other type is treated
            // as a leaf task.
            if (Dbr.getInt32(p_dr, p_rowIdx, "TaskType") == 1)
            {
                DateTime dtStartMin = DateTime.MaxValue;
                DateTime dtEndMax = DateTime.MinValue;
                // The milestone's dates come from the leaf tasks beneath it, not from its own row.
                this.CalcDateRange(Dbr.getInt32(p_dr, p_rowIdx, "TaskID"), ref dtStartMin, ref dtEndMax);
                
                // The counter advances whether or not the row is drawn, keeping RowNum tied to the
                // node's position in the full tree.
                _GridRowCtr++;

                // Under a closed ancestor, this milestone gets no row, but its subtree is still
                // walked so that each hidden node advances the counter.
                if (p_CompressFlag == false)
                {
                    DataRow[] drClose = null;
                    if (this._dtMilestonesClosed != null)
                    {
                        if (this._dtMilestonesClosed.Rows.Count > 0)
                        {
                            // If the milestone appears in the closed table, the flag turns on for
                            // its own row, which gets the col.gif toggle, and for every
                            // descendant, which is then left out of the grid.
                            drClose = this._dtMilestonesClosed.Select("TaskID = " + Dbr.getInt32(p_dr, p_rowIdx, "TaskID"));
                            if (drClose.Length > 0)
                            {
                                p_CompressFlag = true;
                            }
                        }
                    }

                    this.AddGridMilestoneRow(p_dr, p_rowIdx, ref p_dt, dtStartMin, dtEndMax, p_CompressFlag, true);
                }

                // Children are walked with the possibly updated flag, so collapsing passes down
                // the whole subtree.
                DataRow[] drS = this._dtTasks.Select("ParentTaskID = " + Dbr.getInt32(p_dr, p_rowIdx, "TaskID") + "");
                for(int i=0; i < drS.Length; i++)
                {
                    this.CreateDataRows(drS, i, p_CompressFlag, ref p_dt);
                }
            }
            else
            {
                // Leaf tasks are counted always, but added only when no milestone on their path is
                // closed.
                _GridRowCtr++;
                if (p_CompressFlag == false)
                {
                    this.AddGridTaskRow(p_dr, p_rowIdx, ref p_dt);
                }
            }
            
            // Restores the depth so the next sibling is indented like this node.
            _level--;
        }

        #region CalcMilestoneDateRange
        /// <summary>
        /// Widens the range to cover every leaf task in the subtree of p_ParentID. Milestone
        /// children add no dates of their own; the method recurses into them instead. For example,
        /// leaf tasks spanning days 1–10 and 5–20 of a month, even under nested milestones, give
        /// the range day 1 to day 20.
        /// </summary>
        private void CalcDateRange(int p_ParentID, ref DateTime p_StartDateMin, ref DateTime p_EndDateMax)
        {
            DataRow[] drS = this._dtTasks.Select("ParentTaskID = " + p_ParentID + "");
            for(int i=0; i < drS.Length; i++)
            {
                if (Dbr.getInt32(drS, i, "TaskType") != 1)
                {
                    //Start Day
                    if (DateTime.Compare(Dbr.getDateTime(drS, i, "StartDt"), p_StartDateMin) < 0)
                    {
                        p_StartDateMin = Dbr.getDateTime(drS, i, "StartDt");
                    }
                    //End Date
                    if (DateTime.Compare(Dbr.getDateTime(drS, i, "EndDt"), p_EndDateMax) > 0)
                    {
                        p_EndDateMax = Dbr.getDateTime(drS, i, "EndDt");
                    }
                } 
                else
                {
                    this.CalcDateRange(Dbr.getInt32(drS, i, "TaskID"), ref p_StartDateMin, ref p_EndDateMax);
                }
            }
        }
        #endregion

        #region AddGridMilestoneRow
        /// <summary>
        /// Builds a milestone row. Its Subject is the indentation, an optional expand/collapse
        /// link, the milestone icon and the HTML-encoded description. p_ShowCompressIcon decides
        /// whether the toggle is a link, and p_CompressFlag picks which toggle is shown.
        /// </summary>
        private void AddGridMilestoneRow(DataRow[] p_dr, int p_rowNum, ref DataTable p_dt, DateTime p_StartDt, DateTime p_EndDt, bool p_CompressFlag, bool p_ShowCompressIcon)
        {
            DataRow drRow = p_dt.NewRow();
            StringBuilder sbIcon = new StringBuilder();
            drRow["RowNum"]      = _GridRowCtr;
            drRow["Priority"]    = "";
            drRow["Attachments"] = "";
            drRow["AssignedTo"]  = "---";
            drRow["PctComp"]     = "---";

            // Sentinel dates mean no leaf tasks lie beneath the milestone. The subject then gets
            // an unlinked expand image and no indentation spacer, the dates show "---" and Notes
            // stays unset.
            if ((p_StartDt.CompareTo(DateTime.MaxValue) == 0) && (p_EndDt.CompareTo(DateTime.MinValue) == 0))
            {
                sbIcon.Append("<img src=\"");
                sbIcon.Append(this._imagePath);
                sbIcon.Append("exp.gif\" id=\"img_");
                sbIcon.Append(ConvertNull.ToString(Dbr.getInt32(p_dr, p_rowNum, "TaskID")));
                sbIcon.Append("\" border=\"0\">");

                sbIcon.Append("<img src=\"");
                sbIcon.Append(this._imagePath);
                sbIcon.Append("spacer.gif\" width=\"5\" height=\"1\" border=\"0\">");

                sbIcon.Append("<img src=\"");
                sbIcon.Append(this._imagePath);
                sbIcon.Append("icon_milestone.gif\" alt=\"Milestone\" border=\"0\">");
                sbIcon.Append(HttpUtility.HtmlEncode(Dbr.getString(p_dr, p_rowNum, "TaskDesc")));
                drRow["Subject"]  = sbIcon.ToString();
                drRow["StartDt"]  = "---";
                drRow["EndDt"]    = "---";
            }
            else
            {
                sbIcon.Append("<img src=\"");
                sbIcon.Append(this._imagePath);
                sbIcon.Append("spacer.gif\" width=\"");               
                // Indentation is 20 pixels per depth level; a milestone at depth 0 gets a
                // zero-width spacer.
                int x = 20*_level;
                sbIcon.Append(x);
                sbIcon.Append("\" height=\"1\" border=\"0\">");

                // CreateDataRows passes true here; CreateSubDataRows passes false and so gets an
                // image with no link.
                if (p_ShowCompressIcon)
                {            
                    // A set flag shows col.gif linking back to the current page with state=open.
                    if (p_CompressFlag)
                    {
                        // Show Collapse Icon
                        sbIcon.Append("<a href=\"");
                        // SCRIPT_NAME makes the toggle link point at the page currently being
                        // served.
                        sbIcon.Append(System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"]);
                        sbIcon.Append("?");
                        // The query string goes through tamperProof.HashQueryString, as it does
                        // for every link this class builds.
                        sbIcon.Append(tamperProof.HashQueryString( "pID=" + this._ProjectID + "&tID=" + ConvertNull.ToString(Dbr.getInt32(p_dr, p_rowNum, "TaskID")) + "&state=open" ));
                        sbIcon.Append("\">");
                        
                        sbIcon.Append("<img src=\"");
                        sbIcon.Append(this._imagePath);
                        sbIcon.Append("col.gif\" id=\"img_");
                        sbIcon.Append(ConvertNull.ToString(Dbr.getInt32(p_dr, p_rowNum, "TaskID")));
                        sbIcon.Append("\" border=\"0\"></a>");

                        sbIcon.Append("<img src=\"");
                        sbIcon.Append(this._imagePath);
                        sbIcon.Append("spacer.gif\" width=\"5\" height=\"1\" border=\"0\">");

                        sbIcon.Append("<img src=\"");
                        sbIcon.Append(this._imagePath);
                        sbIcon.Append("icon_milestone.gif\" alt=\"Milestone\" border=\"0\">");
                        sbIcon.Append(HttpUtility.HtmlEncode(Dbr.getString(p_dr, p_rowNum, "TaskDesc")));
                    }
                    else
                    {
                        //Show Expand Icon
                        sbIcon.Append("<a href=\"");
                        sbIcon.Append(System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"]);
                        sbIcon.Append("?");
                        // With the flag clear, the link carries state=close and the image is
                        // exp.gif.
                        sbIcon.Append(tamperProof.HashQueryString( "pID=" + this._ProjectID + "&tID=" + ConvertNull.ToString(Dbr.getInt32(p_dr, p_rowNum, "TaskID")) + "&state=close" ));
                        sbIcon.Append("\">");

                        sbIcon.Append("<img src=\"");
                        sbIcon.Append(this._imagePath);
                        sbIcon.Append("exp.gif\" id=\"img_");
                        sbIcon.Append(ConvertNull.ToString(Dbr.getInt32(p_dr, p_rowNum, "TaskID")));
                        sbIcon.Append("\" border=\"0\"></a>");

                        sbIcon.Append("<img src=\"");
                        sbIcon.Append(this._imagePath);
                        sbIcon.Append("spacer.gif\" width=\"5\" height=\"1\" border=\"0\">");

                        sbIcon.Append("<img src=\"");
                        sbIcon.Append(this._imagePath);
                        sbIcon.Append("icon_milestone.gif\" alt=\"Milestone\" border=\"0\">");
                        sbIcon.Append(HttpUtility.HtmlEncode(Dbr.getString(p_dr, p_rowNum, "TaskDesc")));
                    }
                }
                else
                {
                    // Without the toggle, exp.gif is shown plainly so the layout still lines up
                    // with the linked form.
                    sbIcon.Append("<img src=\"");
                    sbIcon.Append(this._imagePath);
                    sbIcon.Append("exp.gif\" id=\"img_");
                    sbIcon.Append(ConvertNull.ToString(Dbr.getInt32(p_dr, p_rowNum, "TaskID")));
                    sbIcon.Append("\" border=\"0\">");

                    sbIcon.Append("<img src=\"");
                    sbIcon.Append(this._imagePath);
                    sbIcon.Append("spacer.gif\" width=\"5\" height=\"1\" border=\"0\">");

                    sbIcon.Append("<img src=\"");
                    sbIcon.Append(this._imagePath);
                    sbIcon.Append("icon_milestone.gif\" alt=\"Milestone\" border=\"0\">");
                    sbIcon.Append(HttpUtility.HtmlEncode(Dbr.getString(p_dr, p_rowNum, "TaskDesc")));                 
                }
                // Dates are shown only in this branch, because here the range is real.
                drRow["Subject"]  = sbIcon.ToString();
                drRow["StartDt"]  = GridUtility.CreateOverLib( ConvertNull.ToString(p_StartDt.ToString("MM/dd/yyyy")), "START DATE", "You are viewing the Milestone Start Date.", ConvertNull.ToString(p_StartDt.ToString("MM/dd")) );
                drRow["EndDt"]    = GridUtility.CreateOverLib( ConvertNull.ToString(p_EndDt.ToString("MM/dd/yyyy")), "END DATE", "You are viewing the Milestone End Date", ConvertNull.ToString(p_EndDt.ToString("MM/dd")) );
                if (ConvertNull.ToString(Dbr.getString(p_dr, p_rowNum, "Notes")) != string.Empty)
                {
                    drRow["Notes"] = GridUtility.CreateOverLib(ConvertNull.ToString(Dbr.getString(p_dr, p_rowNum, "Notes")), "COMMENTS", "You are viewing the Milestone Comments", "<img src=\"" + _imagePath + "icon_info_i.gif\" border=\"0\">");
                }
            }

            // Actions and TaskType are set in both branches, including the dateless one.
            drRow["Actions"]     = CreateActions(p_dr, p_rowNum);
            drRow["TaskType"]    = "Milestone";
            p_dt.Rows.Add(drRow);
        }
        #endregion
        #region AddGridTaskRow
        /// <summary>
        /// Builds a leaf task row with a priority icon, an attachment link, an indented subject,
        /// the assignee's name, percent complete, the task's own dates and any notes.
        /// </summary>
        private void AddGridTaskRow(DataRow[] p_dr, int p_rowNum, ref DataTable p_dt)
        {
            StringBuilder sbIcon = new StringBuilder();
            DataRow drRow = p_dt.NewRow();
            drRow["RowNum"]      = _GridRowCtr;
            drRow["Priority"]    = CreatePriority(p_dr, p_rowNum);

            // Attachments are looked up by this task's ID in the link table loaded by the caller.
            DataRow[] drFile = this._dtAttachedFiles.Select("TaskID = " + Dbr.getInt32(p_dr, p_rowNum, "TaskID") + "");
            if (drFile.Length > 0)
            {
                if (sbIcon.Length > 0)
                {
                    sbIcon.Remove(0, sbIcon.Length);
                }

                // With more than one file, the cell links to FilesAttached.aspx, which is given
                // the project and task IDs.
                if (drFile.Length > 1)
                {
                    sbIcon.Append("<a href=\"FilesAttached.aspx?");
                    sbIcon.Append(tamperProof.HashQueryString( "pID=" + this._ProjectID + "&tID=" + Dbr.getInt32(p_dr, p_rowNum, "TaskID") ));
                    sbIcon.Append("\">");

                    sbIcon.Append("<img src=\"");
                    sbIcon.Append(this._imagePath);
                    sbIcon.Append("icon_attachments.gif\" alt=\"Attachments\" border=\"0\">");
                    sbIcon.Append("</a>");
                } 
                else
                {
                    // With exactly one file, its latest version is fetched for the user's team.
                    // The cell links to ../Files/View.aspx only if the call succeeds and returns a
                    // row; otherwise it stays an empty string. The data-access object is disposed
                    // right after.
                    FileInfoDAM _damFileInfo = new FileInfoDAM();
                    DataTable dtFileInfo = new DataTable();
                    ActionReturn arFileInfo = _damFileInfo.GetLatestVersion(_userState.TeamID, Dbr.getInt32(drFile, 0, "MasterFileInfoID"), out dtFileInfo);
                    if (arFileInfo.Action)
                    {
                        if (dtFileInfo.Rows.Count > 0)
                        {
                            sbIcon.Append("<a href=\"../Files/View.aspx?");
                            sbIcon.Append(tamperProof.HashQueryString("fID=" + Db.getInt32(dtFileInfo, 0, "FileInfoID")));
                            sbIcon.Append("\">");

                            sbIcon.Append("<img src=\"");
                            sbIcon.Append(this._imagePath);
                            sbIcon.Append("icon_attachment.gif\" alt=\"Attachment\" border=\"0\">");
                            sbIcon.Append("</a>");
                        }
                    }
                    if (_damFileInfo != null)
                    {
                        _damFileInfo.Dispose();
                        _damFileInfo = null;
                    }
                }
                drRow["Attachments"]  = sbIcon.ToString();
            }
            else
            {
                drRow["Attachments"]  = String.Empty;
            }

            // The builder is cleared so the Subject does not carry the attachment markup.
            if (sbIcon.Length > 0)
            {
                sbIcon.Remove(0, sbIcon.Length);
            }
            sbIcon.Append("<img src=\"");
            sbIcon.Append(this._imagePath);
            sbIcon.Append("spacer.gif\" width=\"");               
            // Same 20-pixels-per-level indentation as milestone rows, so a task sits under its
            // milestone.
            int x = 20*_level;
            sbIcon.Append(x);
            sbIcon.Append("\" height=\"1\" border=\"0\">");
            sbIcon.Append("<img src=\"");
            sbIcon.Append(this._imagePath);
            sbIcon.Append("icon_task.gif\" alt=\"Task\" border=\"0\">");
            sbIcon.Append(HttpUtility.HtmlEncode(Dbr.getString(p_dr, p_rowNum, "TaskDesc")));
            drRow["Subject"]  = sbIcon.ToString();

            // Populate Name From User Table - The Key in the TaskTable is the UserGuid, not the just the SecureUserID
            DataRow[] drUserName = (_dtUserDetails == null) ? null : _dtUserDetails.Select("UserGuid = '" + ConvertNull.ToString(Dbr.getString(p_dr, p_rowNum, "AssignedTo")).Replace("'", "''") + "'");
            // Single quotes in the GUID are doubled so that the value stays one literal in the
            // Select filter. With no user table or no match, AssignedTo is left unset.
            if (drUserName != null)
            {
                if (drUserName.Length > 0)
                {
                    // The first and last name, joined by a space, go through
                    // GridUtility.TrimLongText with the limits 13 and 10 and an "ASSIGNED TO"
                    // caption.
                    drRow["AssignedTo"] = GridUtility.TrimLongText( Dbr.getString(drUserName, 0, "FirstNm") + " " + Dbr.getString(drUserName, 0, "LastNm"), 13, 10, "ASSIGNED TO", "You are viewing the who this Task was assigned to.");
                }
            }
            // Percent complete is shown as the plain integer text, with no percent sign added.
            drRow["PctComp"]     = ConvertNull.ToString(Dbr.getInt32(p_dr, p_rowNum, "CompletionPct"));
            // Unlike milestones, a task shows its own StartDt and EndDt, each in the full and
            // short forms.
            drRow["StartDt"]     = GridUtility.CreateOverLib( ConvertNull.ToString(Dbr.getDateTime(p_dr, p_rowNum, "StartDt").ToString("MM/dd/yyyy")), "START DATE", "You are viewing the Task Start Date.", ConvertNull.ToString(Dbr.getDateTime(p_dr, p_rowNum, "StartDt").ToString("MM/dd")) );
            drRow["EndDt"]       = GridUtility.CreateOverLib( ConvertNull.ToString(Dbr.getDateTime(p_dr, p_rowNum, "EndDt").ToString("MM/dd/yyyy")), "END DATE", "You are viewing the Task End Date", ConvertNull.ToString(Dbr.getDateTime(p_dr, p_rowNum, "EndDt").ToString("MM/dd")) );

            if (ConvertNull.ToString(Dbr.getString(p_dr, p_rowNum, "Notes")) != string.Empty)
            {
                drRow["Notes"] = GridUtility.CreateOverLib(ConvertNull.ToString(Dbr.getString(p_dr, p_rowNum, "Notes")), "COMMENTS", "You are viewing the Task Comments", "<img src=\"" + _imagePath + "icon_info_i.gif\" border=\"0\">");
            }

            drRow["Actions"]     = CreateActions(p_dr, p_rowNum);
            drRow["TaskType"]    = "Task";
            p_dt.Rows.Add(drRow);

            return;
        }
        #endregion
        #region CreatePriority - Add Graphical Elements
        /// <summary>
        /// Maps TaskPriority 1 to 4 to the low, normal, high and urgent icons. Any other value,
        /// including zero, gives an empty string.
        /// </summary>
        private string CreatePriority(DataRow[] p_dr, int p_rowNum)
        {
            StringBuilder sbPriority = new StringBuilder();
            switch(Dbr.getInt32(p_dr, p_rowNum, "TaskPriority"))
            {
                case 1: // Low
                    sbPriority.Append("<img src=\"");
                    sbPriority.Append(this._imagePath);
                    sbPriority.Append("icon_priority_low.gif\" alt=\"Low Priority\" border=\"0\">");
                    break;
                case 2: // Normal
                    sbPriority.Append("<img src=\"");
                    sbPriority.Append(this._imagePath);
                    sbPriority.Append("icon_priority_normal.gif\" alt=\"Normal Priority\" border=\"0\">");
                    break;
                case 3: // High
                    sbPriority.Append("<img src=\"");
                    sbPriority.Append(this._imagePath);
                    sbPriority.Append("icon_priority_high.gif\" alt=\"High Priority\" border=\"0\">");
                    break;
                case 4: // Urgent
                    sbPriority.Append("<img src=\"");
                    sbPriority.Append(this._imagePath);
                    sbPriority.Append("icon_priority_urgent.gif\" alt=\"Urgent Priority\" border=\"0\">");
                    break;
            }
            return sbPriority.ToString();
        }
        #endregion


        /// <summary>
        /// Builds the Actions cell from two links, each carrying the project ID and this row's
        /// TaskID. Edit appears only when the row counter is not 1 and modify permission is
        /// granted. Delete appears whenever delete permission is granted.
        /// </summary>
        private string CreateActions(DataRow[] p_dr, int p_rowNum)
        {
            StringBuilder sb = new StringBuilder();
            // The counter is 1 only for the first row counted in a build, which is the root row in
            // CreateProject.
            if (_GridRowCtr != 1)
            {
                if (this._projBus.VerifyProjectModifyPermissions)
                {
                    sb.Append("<a href=\"TaskModify.aspx?");
                    sb.Append(tamperProof.HashQueryString("pID=" + this._ProjectID + "&tID=" + Dbr.getInt32(p_dr, p_rowNum, "TaskID")));
                    sb.Append("\">");
                    sb.Append("<img src=\"");
                    sb.Append(this._imagePath);
                    sb.Append("icon_edit.gif\" alt=\"Edit\" border=\"0\">");
                    sb.Append("</a>");
                }
            }
            if (this._projBus.VerifyProjectDeletePermissions)
            {
                sb.Append("<a href=\"TaskDelete.aspx?");
                sb.Append(tamperProof.HashQueryString("pID=" + this._ProjectID + "&tID=" + Dbr.getInt32(p_dr, p_rowNum, "TaskID")));
                sb.Append("\">");
                sb.Append("<img src=\"");
                sb.Append(this._imagePath);
                sb.Append("icon_basket.gif\" alt=\"Delete\" border=\"0\">");
                sb.Append("</a>");
            }

            return sb.ToString();
        }


        #region CreateSubProject
        /// <summary>
        /// Builds the grid for the subtree starting at p_TaskID. Every node is drawn, with no
        /// collapsing and no toggle links. It returns the empty 11-column table when the project
        /// has no tasks.
        /// </summary>
        public DataTable CreateSubProject(int p_ProjectID, int p_TaskID)
        {
            _ProjectID = p_ProjectID;
            DataTable dt = new DataTable();
            dt.Columns.Add("RowNum", typeof(System.Int32));
            dt.Columns.Add("Priority", typeof(System.String));
            dt.Columns.Add("Attachments", typeof(System.String));
            dt.Columns.Add("Subject", typeof(System.String));
            dt.Columns.Add("AssignedTo", typeof(System.String));
            dt.Columns.Add("PctComp", typeof(System.String));
            dt.Columns.Add("StartDt", typeof(System.String));
            dt.Columns.Add("EndDt", typeof(System.String));
            dt.Columns.Add("Actions", typeof(System.String));
            dt.Columns.Add("TaskType", typeof(System.String));
            dt.Columns.Add("Notes", typeof(System.String));

            this._dtTasks = _projBus.GetAllTasks(p_ProjectID);
            if (this._dtTasks == null)
            {
                ActionReturn aReturn = new ActionReturn(false, "Error in ProjectGrid.CreateProject, ProjectID =[" + p_ProjectID + "] - No Project Tasks Found.");
                return dt;
            }
            if (this._dtTasks.Rows.Count == 0)
            {
                return dt;
            }

            // An empty closed-milestone table is set here, and the sub-walk never reads it.
            this._dtMilestonesClosed = new DataTable();
            this._dtAttachedFiles = _projBus.GetAllAttachedFileLinks(p_ProjectID);

            UserStateDTO userState = (UserStateDTO) HttpContext.Current.Session["userState"];
            DataTable dtUserDetails = new DataTable();
            ActionReturn arUserDetails = _damUserDetails.GetByTeamID(userState.TeamID, out dtUserDetails);
            if (arUserDetails.Action)
            {
                if (dtUserDetails.Rows.Count > 0)
                {
                    this._dtUserDetails = dtUserDetails;
                }
            }

            // p_TaskID is expected to be a task of this project, because the ParentTaskID check
            // below reads the first match directly.
            DataRow[] drs = this._dtTasks.Select("TaskID = " + p_TaskID);
            DateTime dtStartMin = DateTime.MaxValue;
            DateTime dtEndMax = DateTime.MinValue;
            if (drs.Length > 0)
            {
                this.CalcDateRange(Dbr.getInt32(drs, 0, "TaskID"), ref dtStartMin, ref dtEndMax);
            }

            // If the requested task is the root, the grid matches CreateProject's layout: a root
            // row, then each child.
            if (Dbr.getInt32(drs, 0, "ParentTaskID") == 0)
            {
                _GridRowCtr++;
                this.AddRootRow(drs, ref dt, dtStartMin, dtEndMax);

                DataRow[] drS = this._dtTasks.Select("ParentTaskID = " + Dbr.getInt32(drs, 0, "TaskID") + "");
                for(int i=0; i < drS.Length; i++)
                {
                    this.CreateSubDataRows(drS, i, false, ref dt);
                }
            }
            else
            {
                // Otherwise the walk starts at the requested task itself at depth 0, with no root
                // row. That first row takes counter value 1, so it gets no Edit link.
                this.CreateSubDataRows(drs, 0, false, ref dt);
            }

            if (userState != null)
            {
                userState = null;
            }
            return dt;
        }

        /// <summary>
        /// Same depth-first walk as CreateDataRows, but every node gets a row. The flag is passed
        /// down unchanged, and milestones are drawn with p_ShowCompressIcon false, so their toggle
        /// image has no link.
        /// </summary>
        private void CreateSubDataRows(DataRow[] p_dr, int p_rowIdx, bool p_CompressFlag, ref DataTable p_dt)
        {
            _level++;

            if (Dbr.getInt32(p_dr, p_rowIdx, "TaskType") == 1)
            {
                DateTime dtStartMin = DateTime.MaxValue;
                DateTime dtEndMax = DateTime.MinValue;
                // As in the full grid, a milestone's range comes only from the leaf tasks in its
                // subtree.
                this.CalcDateRange(Dbr.getInt32(p_dr, p_rowIdx, "TaskID"), ref dtStartMin, ref dtEndMax);
                
                _GridRowCtr++;

                this.AddGridMilestoneRow(p_dr, p_rowIdx, ref p_dt, dtStartMin, dtEndMax, p_CompressFlag, false);

                DataRow[] drSS = this._dtTasks.Select("ParentTaskID = " + Dbr.getInt32(p_dr, p_rowIdx, "TaskID") + "");
                for(int i=0; i < drSS.Length; i++)
                {
                    this.CreateSubDataRows(drSS, i, p_CompressFlag, ref p_dt);
                }
            }
            else
            {
                _GridRowCtr++;
                this.AddGridTaskRow(p_dr, p_rowIdx, ref p_dt);
            }
            
            // Restores the depth after this node's subtree is done, so siblings share an
            // indentation.
            _level--;
        }
        #endregion
    }
}
