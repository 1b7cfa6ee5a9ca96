namespace JALMETO.TEAMLINK.BUS
  {
    using System;
    using System.IO;
    using System.Web;
    using System.Configuration;
    using JALMETO.TEAMLINK.DATA;  
    using JALMETO.TEAMLINK.COMMON;

    public class GlobalSystem
      {
        public static bool VerifyDatabase()
          {
            // Throws if there is no current request or the "vdbPath" application entry was never
            // set, so call this only during a request after startup has filled it.
            String Path = HttpContext.Current.Application["vdbPath"].ToString();
            String Db_File = ConfigurationManager.AppSettings["vdbMasterDb"];
            //verify file exists
            bool isFileExists = File.Exists(Path + Db_File);
            if(!isFileExists)
            {
                JALMETO.TEAMLINK.COMMON.EventLogging.Write("Error: Database does not exist at: [" + Path + Db_File + "]", JALMETO.TEAMLINK.COMMON.EventLoggingType.Error);
                return false;
            }
            //verify file accessible by system
            isFileExists = JALMETO.TEAMLINK.DATA.Test.Ping();
            if (!isFileExists)
            {
                JALMETO.TEAMLINK.COMMON.EventLogging.Write("Error: Database could not be opened at: [" + Path + Db_File + "]", JALMETO.TEAMLINK.COMMON.EventLoggingType.Error);
                return false;
            }
            return true;
          }//VerifyDatabase
        /// <summary>
        /// Use this function when verifying compatibility when upgrading database.
        /// This will get the database version from the custom version table.
        /// </summary>
        /// <returns>db version</returns>
        public static int GetDatabaseVersion()
          {
            DBStateDAM dum = new DBStateDAM();
            System.Data.DataTable dt = new System.Data.DataTable();
            // The out table is only read after ret.Action reports success; a failed call or an
            // empty table falls through to return 0.
            ActionReturn ret = dum.Get(out dt);

            if (ret.Action)
              {
                if (dt != null && dt.Rows.Count > 0)
                  {
                    return Db.getInt32(dt, 0, "Version");         
                  }//if
              }
            //else failed to get database version.
            return 0;

          }//GetDatabaseVersion
      }
  }
