/*
 * Deletes files older than the maintFileDelay setting, in hours, from the upload directory and
 * then the unzip directory.
 */
using System;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;
using System.Configuration;
using System.IO;


namespace JALMETO.TEAMLINK.BUS
{
    /// <summary>
    /// Maintenance Bus.
    /// </summary>
    public class MaintenanceBus
    {
        public void Perform()
        {
            String uploadPath = ConvertPaths.GetPath("uploadPath");
            String unzippedPath = ConvertPaths.GetPath("unzippedPath");

            #region work on upload directory first
            DirectoryInfo di = new DirectoryInfo(uploadPath);
            // One reference time serves both directories. For example, with a delay of 24, a file
            // created 30 hours earlier is deleted.
            DateTime dtNow = DateTime.Now;
            FileInfo[] diArr;

            try
            {
                diArr = di.GetFiles();
                for (int i = 0; i < diArr.Length; i++)
                {
                    FileInfo fileInfo = diArr[i];
                    DateTime ctime = fileInfo.CreationTime;
                    if (ctime.AddHours(ConvertNull.ToInt32(ConfigurationManager.AppSettings["maintFileDelay"])) < dtNow)
                    {
                        fileInfo.Delete();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An error stops work on this directory only. The message is discarded, and the
                // unzip directory is still processed.
                string error = ex.Message;
            }
            #endregion

            #region work on the unzipped directory
            di = new DirectoryInfo(unzippedPath);

            try
            {
                diArr = di.GetFiles();
                for (int i = 0; i < diArr.Length; i++)
                {
                    FileInfo fileInfo = diArr[i];
                    DateTime ctime = fileInfo.CreationTime;
                    if (ctime.AddHours(ConvertNull.ToInt32(ConfigurationManager.AppSettings["maintFileDelay"])) < dtNow)
                    {
                        fileInfo.Delete();
                    }
                }
            }
            catch (System.Exception ex)
            {
                string error = ex.Message;
            }
            finally
            {
                di = null;
            }
            #endregion
        }
    }
}
