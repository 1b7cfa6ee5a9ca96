/*
 * Checks this application's machine license through the licensing library's ClientLicense and
 * records the outcome in the application-wide AppStateDTO. Validate drives the flow: CheckLicense
 * verifies the license and, when it is not a full one, calls InstallLicense, which installs either
 * the configured serial number or a demo and then verifies again. Both leave the latest status in
 * _vlresults. When that status is LicenseValid, SetupResults copies the trial flag and
 * remaining-days text into shared state. The instance owns the ClientLicense and should be
 * disposed after use.
 */
using System;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Web;
using Desaware.MachineLicense20;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
    public class DesawareLicensing : IDisposable
    {
        /// <summary>
        /// Reference to the shared AppStateDTO taken from application state; only SetupResults sets
        /// it, and Dispose drops it without owning it.
        /// </summary>
        private AppStateDTO _appState = null;
        /// <summary>
        /// Latest verification status; CheckLicense and InstallLicense both overwrite it, and
        /// Validate reads it right after those calls, so call order decides which result it sees.
        /// </summary>
        private ValidationStatus _vlresults;
        private ClientLicense _ClientLicense1;
        /// <summary>
        /// Guards Dispose so the license object is released at most once.
        /// </summary>
        private bool disposed;

        public DesawareLicensing()
        {
            disposed = false;
            _ClientLicense1 = new ClientLicense("YourTeamLink");
            _ClientLicense1.DemoRequireInternet = true;
            _ClientLicense1.ServerTimeout = 750000;
            // The file name is appended directly, so the path from GetVdbPath must already end
            // with a directory separator.
            _ClientLicense1.LicenseFilePath = ConvertPaths.GetVdbPath() + "YourTeamLink.dlsc";
        }

        /// <summary>
        /// Finalizer path: Dispose(false) touches no managed objects and only marks the instance
        /// disposed.
        /// </summary>
        ~DesawareLicensing() { Dispose(false); }

        public void Dispose()
        {
            Dispose(true);
            // Managed cleanup has already run, so the finalizer is no longer needed.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    // The ClientLicense is released only on an explicit Dispose, because the
                    // finalizer may run after it has already been collected.
                    if (disposing)
                    {
                        if (_ClientLicense1 != null)
                        {
                            _ClientLicense1.Dispose();
                            _ClientLicense1 = null;
                        }
                        if (_appState != null)
                        {
                            // Only the reference is dropped; the DTO lives in application state
                            // and stays in use there.
                            _appState = null;
                        }
                    }
                }
                disposed = true;
            }
            finally { }
        }

        /// <summary>
        /// Returns true only when the final status is LicenseValid and the license is either full
        /// or a demo; any other outcome, including an exception, returns false, mostly after a log
        /// entry. Example: a missing license file leads to one more CheckLicense, which may install
        /// a license; if that verifies valid and Licensed is true, the result is true.
        /// </summary>
        public bool Validate()
        {
            bool rslt = false;

            try
            {
                CheckLicense();
                // CheckLicense may already have installed and re-verified, so this is the status
                // after any install attempt.
                if (_vlresults == ValidationStatus.LicenseValid)
                {
                    SetupResults();
                    if (_ClientLicense1.Licensed || _ClientLicense1.DemoVersion)
                    {
                        rslt = true;
                    }
                }
                else
                {
                    switch (_vlresults)
                    {
                        case ValidationStatus.DemoExpiredRequireOnline:
                            {
                                EventLogging.Write("Demo License Expired. Please purchase a license.", EventLoggingType.Exception);
                                break;
                            }
                        case ValidationStatus.LicenseHardwareNoMatch:
                            {
                                EventLogging.Write("No Internet connection available. Internet connection is required for licensing.", EventLoggingType.Exception);
                                break;
                            }
                        case ValidationStatus.LicenseFileProductNoMatch:
                            {
                                EventLogging.Write("This License is not for this system. Please purchase a license.", EventLoggingType.Exception);
                                break;
                            }
                        case ValidationStatus.LicenseFileSignatureCorrupt:
                            {
                                EventLogging.Write("Invalid Certificate. Please purchase a license.", EventLoggingType.Exception);
                                break;
                            }
                        // A missing file gets a second check, during which CheckLicense can
                        // install a license or demo before verifying.
                        case ValidationStatus.LicenseFileMissing:
                            {
                                CheckLicense();
                                if (_vlresults == ValidationStatus.LicenseValid)
                                {
                                    SetupResults();
                                    if (_ClientLicense1.Licensed || _ClientLicense1.DemoVersion)
                                    {
                                        rslt = true;
                                    }
                                }
                                break;
                            }
                        case ValidationStatus.ClassMissing:
                            {
                                EventLogging.Write("Missing or Incorrect Application. Please purchase a license.", EventLoggingType.Exception);
                                break;
                            }
                        // Installs explicitly, then checks; CheckLicense may call InstallLicense
                        // again if the result is still not a full license.
                        case ValidationStatus.InstallationError:
                            {
                                InstallLicense();
                                CheckLicense();
                                if (_vlresults == ValidationStatus.LicenseValid)
                                {
                                    SetupResults();
                                    if (_ClientLicense1.Licensed || _ClientLicense1.DemoVersion)
                                    {
                                        rslt = true;
                                    }
                                }
                                break;
                            }
                        case ValidationStatus.TempSuccess:
                            {
                                EventLogging.Write("License States Temp Success. Please purchase a license.", EventLoggingType.Exception);
                                break;
                            }
                        // Statuses not listed above return false without a log entry.
                        default:
                            {
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions never escape, so the caller only sees false.
                EventLogging.Write("Error - DesawareLicensing.Validate. Msg=[" + ex.Message + "], InnerException=[" + ex.InnerException + "], StackTrace=[" + ex.StackTrace + "}.", EventLoggingType.Exception);
            }

            return rslt;
        }

        /// <summary>
        /// Verifies first; any result short of a full license, a demo included, triggers an install
        /// attempt that can replace _vlresults. Exceptions are logged and leave _vlresults at its
        /// last value.
        /// </summary>
        private void CheckLicense()
        {
            try
            {
                _vlresults = _ClientLicense1.VerifyLicense(true);
                if (!_ClientLicense1.Licensed)
                {
                    InstallLicense();
                }
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error - DesawareLicensing.CheckLicense. Msg=[" + ex.Message + "], InnerException=[" + ex.InnerException + "], StackTrace=[" + ex.StackTrace + "}.", EventLoggingType.Exception);
            }
        }

        private void InstallLicense()
        {
            try
            {
                InstallErrorResults res;

                // Without a SerialNumber app setting, a demo install is the only option.
                if ((ConfigurationManager.AppSettings["SerialNumber"] != null))
                {
                    string sn = ConfigurationManager.AppSettings["SerialNumber"];
                    // Accepts five hyphen-separated blocks of five letters or digits, followed by
                    // a hyphen and one digit; any other value falls back to a demo install.
                    Regex rgx = new Regex("^(([a-zA-Z0-9]{5}-[a-zA-Z0-9]{5}-[a-zA-Z0-9]{5}-[a-zA-Z0-9]{5}-[a-zA-Z0-9]{5}-[0-9]{1}))$");
                    if (rgx.IsMatch(sn))
                    {
                        res = _ClientLicense1.InstallLicense(sn, InstallationModes.AutoMap);
                    }
                    else
                    {
                        res = _ClientLicense1.InstallDemo(InstallationModes.AutoMap);
                    }
                }
                else
                {
                    res = _ClientLicense1.InstallDemo(InstallationModes.AutoMap);
                }

                // Install results whose numeric value is above 99 are handled as errors and
                // logged; lower values count as success, and the license is verified again.
                if ((int)res > 99)
                {
                    switch (res)
                    {
                        case InstallErrorResults.DemoExpired:
                            {
                                EventLogging.Write("Demo License Expired. Please purchase a license.", EventLoggingType.Exception);
                                break;
                            }
                        case InstallErrorResults.NoLicenseServersAvailable:
                            {
                                EventLogging.Write("No License Servers available. Possibly no Internet connection. An Internet connection is required for licensing.", EventLoggingType.Exception);
                                break;
                            }
                        case InstallErrorResults.ServerReturnedFailure:
                            {
                                EventLogging.Write("Invalid Certificate. Please purchase a license.", EventLoggingType.Exception);
                                break;
                            }
                        default:
                            {
                                EventLogging.Write("Error - DesawareLicensing.InstallLicense. Licensing results=[" + res + "].", EventLoggingType.Exception);
                                break;
                            }
                    }
                    if (res == InstallErrorResults.Success)
                    {
                        _vlresults = _ClientLicense1.VerifyLicense(true);
                    }
                }
                else
                {
                    // Re-verifying updates _vlresults, which CheckLicense and Validate read
                    // afterwards.
                    _vlresults = _ClientLicense1.VerifyLicense(true);
                }
            }
            catch (Exception ex)
            {
                EventLogging.Write("Error - DesawareLicensing.InstallLicense. Msg=[" + ex.Message + "], InnerException=[" + ex.InnerException + "], StackTrace=[" + ex.StackTrace + "}.", EventLoggingType.Exception);
            }
        }

        /// <summary>
        /// Writes license state into the AppStateDTO kept in application state, which all requests
        /// share; nothing is written when that entry is absent. HttpContext.Current is dereferenced
        /// without a check, so this must run during a request.
        /// </summary>
        private void SetupResults()
        {
            if (_vlresults == ValidationStatus.LicenseValid)
            {
                // Full license: not a trial and no time text.
                if (_ClientLicense1.Licensed)
                {
                    if ((HttpContext.Current.Application != null) && (HttpContext.Current.Application["AppState"] != null))
                    {
                        _appState = (AppStateDTO)HttpContext.Current.Application["AppState"];
                        _appState.IsTrial = false;
                        _appState.TimeLimit = string.Empty;
                    }
                }
                else
                {
                    if (_ClientLicense1.DemoVersion)
                    {
                        if ((HttpContext.Current.Application != null) && (HttpContext.Current.Application["AppState"] != null))
                        {
                            _appState = (AppStateDTO)HttpContext.Current.Application["AppState"];
                            _appState.IsTrial = true;
                            // Example: with 12 days remaining on a 30-day demo, this gives "12
                            // days remain of 30 day Trial Version".
                            _appState.TimeLimit = (_ClientLicense1.DemoDaysRemaining + " days remain of " + _ClientLicense1.DemoExpiration + " day Trial Version");
                        }
                    }
                    else
                    {
                        // A valid status with neither a full license nor a demo is flagged as a
                        // trial with no time text.
                        if ((HttpContext.Current.Application != null) && (HttpContext.Current.Application["AppState"] != null))
                        {
                            _appState = (AppStateDTO)HttpContext.Current.Application["AppState"];
                            _appState.IsTrial = true;
                            _appState.TimeLimit = string.Empty;
                        }
                    }
                }
            }
            else
            {
                // Any status other than LicenseValid also marks the application as a trial with
                // empty time text.
                if ((HttpContext.Current.Application != null) && (HttpContext.Current.Application["AppState"] != null))
                {
                    _appState = (AppStateDTO)HttpContext.Current.Application["AppState"];
                    _appState.IsTrial = true;
                    _appState.TimeLimit = string.Empty;
                }
            }
        }
    }
}
