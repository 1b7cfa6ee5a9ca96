// Stand-in for Desaware MachineLicense20 (licence client). Only the members this project calls.
// It is a licence client that can never reach a licence server, so it ALWAYS refuses:
// VerifyLicense reports the licence file missing, InstallLicense and InstallDemo report that no
// licence server is available (a code above 99, which the caller treats as a failure), and
// Licensed and DemoVersion are always false. It reads no file, key, setting or clock: no serial
// number, setting, licence file, date or restart makes it pass.
using System;

namespace Desaware.MachineLicense20
{
    // Starts at 1, so an unset value is never LicenseValid.
    public enum ValidationStatus
    {
        LicenseValid = 1,
        DemoExpiredRequireOnline,
        LicenseHardwareNoMatch,
        LicenseFileProductNoMatch,
        LicenseFileSignatureCorrupt,
        LicenseFileMissing,
        ClassMissing,
        InstallationError,
        TempSuccess
    }

    public enum InstallationModes
    {
        AutoMap
    }

    // The caller counts every code above 99 as a failed install.
    public enum InstallErrorResults
    {
        Success = 0,
        DemoExpired = 100,
        NoLicenseServersAvailable = 101,
        ServerReturnedFailure = 102
    }

    public class ClientLicense : IDisposable
    {
        public ClientLicense(string productName)
        {
        }

        public bool DemoRequireInternet { get; set; }

        public int ServerTimeout { get; set; }

        public string LicenseFilePath { get; set; }

        public bool Licensed
        {
            get { return false; }
        }

        public bool DemoVersion
        {
            get { return false; }
        }

        public int DemoDaysRemaining
        {
            get { return 0; }
        }

        public int DemoExpiration
        {
            get { return 0; }
        }

        public ValidationStatus VerifyLicense(bool checkOnline)
        {
            return ValidationStatus.LicenseFileMissing;
        }

        public InstallErrorResults InstallLicense(string serialNumber, InstallationModes mode)
        {
            return InstallErrorResults.NoLicenseServersAvailable;
        }

        public InstallErrorResults InstallDemo(InstallationModes mode)
        {
            return InstallErrorResults.NoLicenseServersAvailable;
        }

        public void Dispose()
        {
        }
    }
}
