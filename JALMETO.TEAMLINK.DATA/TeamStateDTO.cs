using System;
using System.Runtime.Serialization;
using System.Data;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
	/// <summary>
	/// Team state data transfer object.
	/// </summary>
	[Serializable()]
	public class TeamStateDTO : ISerializable
	{
        private int _TeamID = -1;
        private String _TeamGuid = String.Empty;
        private String _TeamName = String.Empty;
        private String _TeamDesc = String.Empty;
        private bool _FunctFiles = false;
        private bool _FunctProjects = false;
        private bool _FunctForum = false;
        private bool _FunctEmail = false;
        private bool _FunctChat = false;
        private bool _FunctEvents = false;
        private bool _FunctNews = false;

        #region Team State Properties

        /// <summary>
        /// TeamID team state property.
        /// </summary>
        public int TeamID
        {
            get { return (_TeamID); }
            set { _TeamID = value; }
        }

        /// <summary>
        /// TeamGuid team state property.
        /// </summary>
        public String TeamGuid
        {
            get { return (_TeamGuid); }
            set { _TeamGuid = value; }
        }

        /// <summary>
        /// TeamName team state property.
        /// </summary>
        public String TeamName
        {
            get { return (_TeamName); }
            set { _TeamName = value; }
        }

        /// <summary>
        /// TeamDesc team state property.
        /// </summary>
        public String TeamDesc
        {
            get { return (_TeamDesc); }
            set { _TeamDesc = value; }
        }

        public bool FunctionFiles
        {
            get { return (_FunctFiles); }
        }

        public bool FunctionProjects
        {
            get { return (_FunctProjects); }
        }

        public bool FunctionForum
        {
            get { return (_FunctForum); }
        }

        public bool FunctionEmail
        {
            get { return (_FunctEmail); }
        }

        public bool FunctionChat
        {
            get { return (_FunctChat); }
        }

        public bool FunctionEvents
        {
            get { return (_FunctEvents); }
        }

        public bool FunctionNews
        {
            get { return (_FunctNews); }
        }

        #endregion

        /// <summary>
        /// This is the constructor for the TeamStateDTO class. It loads the team if the TeamID is valid.
        /// </summary>
        /// <param name="p_TeamID">the TeamID</param>
        public TeamStateDTO(int p_TeamID)
        {
            // Validation and loading each create their own TeamsDAM, so construction takes two
            // separate database round trips.
            if (IsValidTeamID(p_TeamID))
            {
                _TeamID = p_TeamID;
                this.LoadTeams(p_TeamID);
            }
            else
            {
                ActionReturn r = new ActionReturn(false, "Error trying to create a team that does not exist. TeamID[" + p_TeamID + "]");
            }
        }

        /// <summary>
        /// This is the protected constructor that supports implementation of the ISerializable interface 
        /// and deserializes the incoming serialized data.
        /// </summary>
        /// <param name="info">the serialization info object (contains a SerializationInfo type collection)</param>
        /// <param name="context">the streaming context</param>
        protected TeamStateDTO(SerializationInfo info, StreamingContext context)
        {
            this.TeamID = info.GetInt32("TeamID");
            this.TeamGuid = info.GetString("TeamGuid");
            this.TeamName = info.GetString("TeamName");
            this.TeamDesc = info.GetString("TeamDesc");
            this._FunctFiles = GetFlag(info, "FunctionFiles");
            this._FunctProjects = GetFlag(info, "FunctionProjects");
            this._FunctForum = GetFlag(info, "FunctionForum");
            this._FunctEmail = GetFlag(info, "FunctionEmail");
            this._FunctChat = GetFlag(info, "FunctionChat");
            this._FunctEvents = GetFlag(info, "FunctionEvents");
            this._FunctNews = GetFlag(info, "FunctionNews");
        }

        /// <summary>
        /// GetObjectData serializes the team data. It is used in conjunction
        /// with the ISerializable constructor when deserializing the stream.
        /// </summary>
        /// <param name="info">the serialization info object (contains a SerializationInfo type collection)</param>
        /// <param name="context">the streaming context</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("TeamID", this.TeamID);
            info.AddValue("TeamGuid", this.TeamGuid);
            info.AddValue("TeamName", this.TeamName);
            info.AddValue("TeamDesc", this.TeamDesc);
            info.AddValue("FunctionFiles", this._FunctFiles);
            info.AddValue("FunctionProjects", this._FunctProjects);
            info.AddValue("FunctionForum", this._FunctForum);
            info.AddValue("FunctionEmail", this._FunctEmail);
            info.AddValue("FunctionChat", this._FunctChat);
            info.AddValue("FunctionEvents", this._FunctEvents);
            info.AddValue("FunctionNews", this._FunctNews);
        }

        /// <summary>
        /// This refreshes the Team DTO to use the most current data possible.
        /// </summary>
        public void Refresh()
        {
            // If TeamID is -1 because the constructor was given an invalid ID, the lookup is still
            // attempted. When it finds no row, the fields stay unchanged.
            this.LoadTeams(this.TeamID);
        }

        #region Private Methods

        private static bool GetFlag(SerializationInfo info, String name)
        {
            foreach (SerializationEntry e in info)
            {
                if (e.Name == name)
                {
                    return (Convert.ToBoolean(e.Value));
                }
            }
            return (false);
        }

        private bool IsValidTeamID(int p_TeamID)
        {
            bool bln = false;
            TeamsDAM u = new TeamsDAM();
            ActionReturn r = u.ValidateByID(p_TeamID, ref bln);

            if (u != null)
            {
                u.Dispose();
                u = null;
            }

            // If the validation call itself fails, the team is treated as not existing, whatever
            // bln holds.
            if (r.Action)
            {
                return (bln);
            }
            else
            {
                return (false);
            }
        }

        private void LoadTeams(int p_TeamID)
        {
            TeamsDAM u = new TeamsDAM();
            System.Data.DataTable dt = new DataTable();
            // When GetByID fails or returns no rows, every field keeps its previous value, so
            // Refresh never clears stale data.
            ActionReturn r = u.GetByID(p_TeamID, out dt);

            if (r.Action)
            {
                if (dt.Rows.Count > 0)
                {
                    // The column names here (TeamNm, FunctionFiles, and so on) are database names.
                    // They differ from the TeamState table columns used by GenerateXML.
                    this.TeamName = Db.getString(dt, 0, "TeamNm");
                    this.TeamDesc = Db.getString(dt, 0, "TeamDesc");
                    this.TeamGuid = Db.getString(dt, 0, "TeamGuid");
                    this._FunctFiles = Db.getBoolean(dt, 0, "FunctionFiles");
                    this._FunctProjects = Db.getBoolean(dt, 0, "FunctionProjects");
                    this._FunctForum = Db.getBoolean(dt, 0, "FunctionForum");
                    this._FunctEmail = Db.getBoolean(dt, 0, "FunctionEmail");
                    this._FunctChat = Db.getBoolean(dt, 0, "FunctionChat");
                    this._FunctEvents = Db.getBoolean(dt, 0, "FunctionEvents");
                    this._FunctNews = Db.getBoolean(dt, 0, "FunctionNews");
                }
            }

            if (u != null)
            {
                u.Dispose();
                u = null;
            }
        }
        #endregion

        /// <summary>
        /// This will add the local DTO as a row to the TeamState table of the data set.
        /// </summary>
        /// <param name="p_ds">the data set holding the TeamState table</param>
        public void GenerateXML(ref DataSet p_ds)
        {
            try
            {
                DataTable dtbl = p_ds.Tables["TeamState"];

                if (dtbl != null)
                {
                    // No FunctionChat column is written, so the chat flag never appears in the
                    // generated row.
                    DataRow dr = dtbl.NewRow();

                    dr["TeamID"] = this.TeamID;
                    dr["TeamGuid"] = this.TeamGuid;
                    dr["TeamName"] = this.TeamName;
                    dr["TeamDesc"] = this._TeamDesc;
                    dr["FilesFunctionality"] = this._FunctFiles;
                    dr["ProjectsFunctionality"] = this._FunctProjects;
                    dr["ForumFunctionality"] = this._FunctForum;
                    dr["EmailFunctionality"] = this._FunctEmail;
                    dr["EventsFunctionality"] = this._FunctEvents;
                    dr["NewsFunctionality"] = this._FunctNews;

                    dtbl.Rows.Add(dr);
                }
            }
            catch
            {
                // do nothing ...
            }
        }
	}
}
