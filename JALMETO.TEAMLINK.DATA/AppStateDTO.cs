/*
 * Holds one set of application-wide settings (login logging flags, member, team and upload limits,
 * and SMTP and firewall mail settings) and moves them between a database row, a serialized stream
 * and a DataSet table. The parameterless constructor fills the object at once through Load, which
 * copies the first row returned by ApplicationStateDAM.GetAll. GetObjectData and the protected
 * constructor write and read the same eighteen named values, and Save passes those same eighteen
 * values to ApplicationStateDAM.Insert. Of the methods, only GenerateXML reads IsTrial and
 * TimeLimit, so elsewhere they keep whatever is set in memory.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace JALMETO.TEAMLINK.DATA
{
	/// <summary>
	/// Serializable together with ISerializable makes formatters call GetObjectData and the
	/// protected constructor instead of copying fields, so a new field is not carried through
	/// serialization until it is added to both.
	/// </summary>
	[Serializable]
	public class AppStateDTO : ISerializable
	{
		private bool _LogSuccessfulUserLogin=false;
		private bool _LogUnsuccessfulUserLogin=false;
		private int	_TotalUsersOnline=0;
		private int _MaxAllowedUserLoginAttempts=0;
		private int _MaxFileSizeMemory=0;
		private int _MaxMembersAllowedApp=0;
		private int _MaxMembersAllowedTeam=0;
		private int _MaxTeamsAllowedApp=0;
		private int  _MaxDefaultMemberUploadFileSize=0;
		private int	_MaxDefaultMemberFilesUploadedDay=0;
		private string _EmailSMTPServer=String.Empty;
		private int _EmailSMTPServerPort=0;
		private string _EmailSMTPServerUserName=String.Empty;
		private string _EmailSMTPServerUserPassword=String.Empty;
		private string _EmailFirewallUserName=String.Empty;
		private string _EmailFirewallUserPassword=String.Empty;
		private string _EmailFirewallType=String.Empty;
		private string _EmailFirewallHost=String.Empty;
		/// <summary>
		/// Starts true and is never assigned by Load, Save or deserialization, so it stays true
		/// unless a caller sets the property.
		/// </summary>
		private bool _IsTrial = true;
		/// <summary>
		/// Like IsTrial, this is never loaded, saved or deserialized, so it stays an empty string
		/// unless a caller sets it.
		/// </summary>
		private string _TimeLimit = String.Empty;

		/// <summary>
		/// Creating an instance with new reads the database immediately, so every instance costs
		/// one GetAll call; when the query returns no rows, all settings keep their field defaults.
		/// </summary>
		public AppStateDTO()  
		{
			this.Load();
		}
	
		#region SERIALIZATION INTERFACE IMPLEMENTATION


		// The special constructor is used to deserialize values
		protected AppStateDTO(SerializationInfo info, StreamingContext context) 
		{
			// Runs instead of the parameterless constructor, so Load is not called and no database
			// read happens. Each name must match one written by GetObjectData, because
			// SerializationInfo throws SerializationException for a missing name. IsTrial and
			// TimeLimit are not read here and come back as true and an empty string.
			LogSuccessfulUserLogin = info.GetBoolean("LogSuccessfulUserLogin");
			LogUnsuccessfulUserLogin = info.GetBoolean("LogUnsuccessfulUserLogin");
			TotalUsersOnline = info.GetInt32("TotalUsersOnline");
			MaxAllowedUserLoginAttempts = info.GetInt32("MaxAllowedUserLoginAttempts");	
			MaxFileSizeMemory = info.GetInt32("MaxFileSizeMemory");
			MaxMembersAllowedApp = info.GetInt32("MaxMembersAllowedApp");
			MaxMembersAllowedTeam = info.GetInt32("MaxMembersAllowedTeam");
			MaxTeamsAllowedApp = info.GetInt32("MaxTeamsAllowedApp");
			MaxDefaultMemberUploadFileSize = info.GetInt32("MaxDefaultMemberUploadFileSize");
			MaxDefaultMemberFilesUploadedDay = info.GetInt32("MaxDefaultMemberFilesUploadedDay");
			EmailSMTPServer = info.GetString("EmailSMTPServer");
			EmailSMTPServerPort = info.GetInt32("EmailSMTPServerPort");
			EmailSMTPServerUserName = info.GetString("EmailSMTPServerUserName");
			EmailSMTPServerUserPassword = info.GetString("EmailSMTPServerUserPassword");
			EmailFirewallUserName = info.GetString("EmailFirewallUserName");
			EmailFirewallUserPassword = info.GetString("EmailFirewallUserPassword");
			EmailFirewallType = info.GetString("EmailFirewallType");
			EmailFirewallHost = info.GetString("EmailFirewallHost");
		}
		
		// The method used to serialize values
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Writes the eighteen values under the same names the protected constructor reads;
			// renaming a key in only one of the two methods breaks reading of data written by the
			// other. The attribute demands SerializationFormatter permission from callers under
			// code access security.
			info.AddValue("LogSuccessfulUserLogin", LogSuccessfulUserLogin);
			info.AddValue("LogUnsuccessfulUserLogin", LogUnsuccessfulUserLogin);
			info.AddValue("TotalUsersOnline", TotalUsersOnline);
			info.AddValue("MaxAllowedUserLoginAttempts", MaxAllowedUserLoginAttempts);	
			info.AddValue("MaxFileSizeMemory", MaxFileSizeMemory);
			info.AddValue("MaxMembersAllowedApp", MaxMembersAllowedApp);
			info.AddValue("MaxMembersAllowedTeam", MaxMembersAllowedTeam);
			info.AddValue("MaxTeamsAllowedApp", MaxTeamsAllowedApp);
			info.AddValue("MaxDefaultMemberUploadFileSize", MaxDefaultMemberUploadFileSize);
			info.AddValue("MaxDefaultMemberFilesUploadedDay", MaxDefaultMemberFilesUploadedDay);
			info.AddValue("EmailSMTPServer", EmailSMTPServer);
			info.AddValue("EmailSMTPServerPort", EmailSMTPServerPort);
			info.AddValue("EmailSMTPServerUserName", EmailSMTPServerUserName);
			info.AddValue("EmailSMTPServerUserPassword", EmailSMTPServerUserPassword);
			info.AddValue("EmailFirewallUserName", EmailFirewallUserName);
			info.AddValue("EmailFirewallUserPassword", EmailFirewallUserPassword);
			info.AddValue("EmailFirewallType", EmailFirewallType);
			info.AddValue("EmailFirewallHost", EmailFirewallHost);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Every property is a plain accessor with no checks, so a negative limit or a null string
		/// is kept as given and handed on unchanged by the methods below.
		/// </summary>
		public bool LogSuccessfulUserLogin
		{
			get {return _LogSuccessfulUserLogin;}
			set {_LogSuccessfulUserLogin = value;}
		}
		public bool LogUnsuccessfulUserLogin
		{
			get {return _LogUnsuccessfulUserLogin;}
			set {_LogUnsuccessfulUserLogin = value;}
		}
		public int TotalUsersOnline
		{
			get {return _TotalUsersOnline;}
			set {_TotalUsersOnline = value;}
		}
		public int MaxAllowedUserLoginAttempts
		{
			get {return _MaxAllowedUserLoginAttempts;}
			set {_MaxAllowedUserLoginAttempts = value;}
		}
		public int MaxFileSizeMemory
		{
			get {return _MaxFileSizeMemory;}
			set {_MaxFileSizeMemory = value;}
		}
		public int MaxMembersAllowedApp
		{
			get {return _MaxMembersAllowedApp;}
			set {_MaxMembersAllowedApp = value;}
		}
		public int MaxMembersAllowedTeam
		{
			get {return _MaxMembersAllowedTeam;}
			set {_MaxMembersAllowedTeam = value;}
		}
		public int MaxTeamsAllowedApp
		{
			get {return _MaxTeamsAllowedApp;}
			set {_MaxTeamsAllowedApp = value;}
		}
		public int MaxDefaultMemberUploadFileSize
		{
			get {return _MaxDefaultMemberUploadFileSize;}
			set {_MaxDefaultMemberUploadFileSize = value;}
		}
		public int MaxDefaultMemberFilesUploadedDay
		{
			get {return _MaxDefaultMemberFilesUploadedDay;}
			set {_MaxDefaultMemberFilesUploadedDay = value;}
		}
		public string EmailSMTPServer
		{
			get {return _EmailSMTPServer;}
			set {_EmailSMTPServer = value;}
		}
		public int EmailSMTPServerPort
		{
			get {return _EmailSMTPServerPort;}
			set {_EmailSMTPServerPort = value;}
		}
		public string EmailSMTPServerUserName
		{
			get {return _EmailSMTPServerUserName;}
			set {_EmailSMTPServerUserName = value;}
		}
		public string EmailSMTPServerUserPassword
		{
			get {return _EmailSMTPServerUserPassword;}
			set {_EmailSMTPServerUserPassword = value;}
		}
		public string EmailFirewallUserName
		{
			get {return _EmailFirewallUserName;}
			set {_EmailFirewallUserName = value;}
		}
		public string EmailFirewallUserPassword
		{
			get {return _EmailFirewallUserPassword;}
			set {_EmailFirewallUserPassword = value;}
		}
		public string EmailFirewallType
		{
			get {return _EmailFirewallType;}
			set {_EmailFirewallType = value;}
		}
		public string EmailFirewallHost
		{
			get {return _EmailFirewallHost;}
			set {_EmailFirewallHost = value;}
		}
		public bool IsTrial
		{
			get{return _IsTrial;}
			set{_IsTrial = value;}
		}
		public string TimeLimit
		{
			get{return _TimeLimit;}
			set{_TimeLimit = value;}
		}
		#endregion

		/// <summary>
		/// Only the first row of the returned table is used; any further rows are ignored.
		/// </summary>
		private void Load()
		{
			DataTable dt = new DataTable();
			ApplicationStateDAM appDAM = new ApplicationStateDAM();
			ActionReturn result = appDAM.GetAll(out dt);
			// With an empty table nothing is copied, so an instance built against an empty
			// settings table reports false flags, zero limits and port, and empty mail strings.
			if(dt.Rows.Count > 0)
			{
				LogSuccessfulUserLogin = Db.getBoolean(dt,0,"LogSuccessfulUserLogin");
				LogUnsuccessfulUserLogin = Db.getBoolean(dt,0,"LogUnsuccessfulUserLogin");
				TotalUsersOnline = Db.getInt32(dt,0,"TotalUsersOnline");
				MaxAllowedUserLoginAttempts = Db.getInt32(dt,0,"MaxAllowedUserLoginAttempts");	
				MaxFileSizeMemory = Db.getInt32(dt,0,"MaxFileSizeMemory");
				MaxMembersAllowedApp = Db.getInt32(dt,0,"MaxMembersAllowedApp");
				MaxMembersAllowedTeam = Db.getInt32(dt,0,"MaxMembersAllowedTeam");
				MaxTeamsAllowedApp = Db.getInt32(dt,0,"MaxTeamsAllowedApp");
				MaxDefaultMemberUploadFileSize = Db.getInt32(dt,0,"MaxDefaultMemberUploadFileSize");
				MaxDefaultMemberFilesUploadedDay = Db.getInt32(dt,0,"MaxDefaultMemberFilesUploadedDay");
				EmailSMTPServer = Db.getString(dt,0,"EmailSMTPServer");
				EmailSMTPServerPort = Db.getInt32(dt,0,"EmailSMTPServerPort");
				EmailSMTPServerUserName = Db.getString(dt,0,"EmailSMTPServerUserName");
				EmailSMTPServerUserPassword = Db.getString(dt,0,"EmailSMTPServerUserPassword");
				EmailFirewallUserName = Db.getString(dt,0,"EmailFirewallUserName");
				EmailFirewallUserPassword = Db.getString(dt,0,"EmailFirewallUserPassword");
				EmailFirewallType = Db.getString(dt,0,"EmailFirewallType");
				EmailFirewallHost = Db.getString(dt,0,"EmailFirewallHost");
			}
			appDAM = null;
		}

		/// <summary>
		/// Passes the eighteen persisted settings to Insert in a fixed positional order that must
		/// match its parameter list. IsTrial and TimeLimit are not passed, so they are not stored,
		/// and Load never restores them.
		/// </summary>
		public void Save()
		{ 
			ApplicationStateDAM appDAM = new ApplicationStateDAM();
			ActionReturn result = appDAM.Insert( LogSuccessfulUserLogin, 
				LogUnsuccessfulUserLogin, 
				TotalUsersOnline, 
				MaxAllowedUserLoginAttempts, 
				MaxFileSizeMemory,
				MaxMembersAllowedApp,
				MaxMembersAllowedTeam,
				MaxTeamsAllowedApp,
				MaxDefaultMemberUploadFileSize,
				MaxDefaultMemberFilesUploadedDay,
				EmailSMTPServer,
				EmailSMTPServerPort,
				EmailSMTPServerUserName,
				EmailSMTPServerUserPassword,
				EmailFirewallUserName,
				EmailFirewallUserPassword,
				EmailFirewallType,
				EmailFirewallHost);
			appDAM = null;
		}

		
		/// <summary>
		/// Appends one row built from the current values to the table named AppState in the given
		/// DataSet, so calling it twice adds two rows. The table must already exist with a column
		/// for each of the twenty names used, since the DataRow indexer throws ArgumentException
		/// for an unknown column.
		/// </summary>
		public void GenerateXML(ref DataSet p_ds)
		{
			DataTable dt = p_ds.Tables["AppState"];

			// A DataSet without an AppState table is left unchanged, and no error is raised.
			if(dt != null)
			{
				// NewRow only creates a row that follows the table's schema; the row is not part
				// of the table until Rows.Add below.
				DataRow dr = dt.NewRow();

				dr["LogSuccessfulUserLogin"] = LogSuccessfulUserLogin;
				dr["LogUnsuccessfulUserLogin"] = LogUnsuccessfulUserLogin;
				dr["TotalUsersOnline"] = TotalUsersOnline;
				dr["MaxAllowedUserLoginAttempts"] = MaxAllowedUserLoginAttempts;
				dr["MaxFileSizeMemory"] = MaxFileSizeMemory;
				dr["MaxMembersAllowedApp"] = MaxMembersAllowedApp;
				dr["MaxMembersAllowedTeam"] = MaxMembersAllowedTeam;
				dr["MaxTeamsAllowedApp"] = MaxTeamsAllowedApp;
				dr["MaxDefaultMemberUploadFileSize"] = MaxDefaultMemberUploadFileSize;
				dr["MaxDefaultMemberFilesUploadedDay"] = MaxDefaultMemberFilesUploadedDay;
				dr["EmailSMTPServer"] = EmailSMTPServer;
				dr["EmailSMTPServerPort"] = EmailSMTPServerPort;
				dr["EmailSMTPServerUserName"] = EmailSMTPServerUserName;
				dr["EmailSMTPServerUserPassword"] = EmailSMTPServerUserPassword;
				dr["EmailFirewallUserName"] = EmailFirewallUserName;
				dr["EmailFirewallUserPassword"] = EmailFirewallUserPassword;
				dr["EmailFirewallType"] = EmailFirewallType;
				dr["EmailFirewallHost"] = EmailFirewallHost;
				// These two columns are filled straight from the fields, and they are the only
				// values here that are neither loaded, saved nor serialized.
				dr["IsTrial"] = this._IsTrial;
				dr["TimeLimit"] = this._TimeLimit;

				// Adding the row is what makes it visible in the table; Rows.Add throws if the row
				// breaks one of the table's constraints, such as a primary key that another row
				// already holds.
				dt.Rows.Add(dr);
			}
		}  
	}
}
