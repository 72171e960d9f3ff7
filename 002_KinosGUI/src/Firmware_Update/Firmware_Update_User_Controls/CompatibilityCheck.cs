/*
 * Decides whether a firmware update package may be applied. It compares the version strings
 * reported by two bases and a remote, held in a GetSystemID, against the ranges listed in a
 * PackageManifest. Four public checks cover the configuration software, each base and the remote;
 * each returns a pass flag and builds an out message by appending one resource string plus a line
 * break for each failing sub-check. Every range test goes through CompareVersions, which parses
 * with System.Version, shows a message box for an empty manifest bound or device value, and turns
 * a parse exception into a failed check. The helpers that test a minimum base firmware or an
 * unchanged firmware parse without a catch, and one instance keeps a counter across calls so the
 * corrupted-manifest warning appears once per instance.
 */
using System;
using System.Windows.Forms;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    /// <summary>
    /// Holds no device data itself: every input arrives as an argument, and the only state the
    /// checks change is the warning counter.
    /// </summary>
    class CompatibilityCheck
    {
        /// <summary>
        /// To verify package is complete or not, if it is not complete then the below property will have the values of the missing package,
        /// based upon the values user has to perform the left over activities.
        /// </summary>
        string base1Verified;
        /// <summary>
        /// Counts how many times CompareVersions has found an empty manifest bound, across every
        /// check made through this instance. The corrupted-manifest box is shown only when it
        /// reaches 1, and nothing here resets it, so the warning appears again only on a new
        /// instance.
        /// </summary>
        int count;
        public string Base1Verified
        {
            get { return base1Verified; }
            set { base1Verified = value; }
        }

        /// <summary>
        /// To check the component version and the family array data
        /// </summary>
        /// <param name="getSystemId"></param>
        /// <param name="packageManifestFile"></param>
        /// <returns></returns>
        public bool CompatibilityCheckForConfigurationSoftware(GetSystemID getSystemId, 
            PackageManifest packageManifestFile, out string configSWCompErrorMessage)
        {
            // Starts empty so the += appends below build a list, one line per failing sub-check,
            // in the order base 1, base 2, then remote.
            configSWCompErrorMessage = string.Empty;
            bool configSWCompatibility = false;
            bool base1HWCompatibility = false;
            bool base1BLEStackCompatibility = false;

            // A base that is NOT_RESPONDING is skipped entirely; the else branch marks both of its
            // flags true so an absent base never blocks the result.
            if (getSystemId.GetSystemIDBase1.Base1IsValid != (int)FwUpdateBaseState.NOT_RESPONDING)
            {
                // The same ConfigurationSoftware BaseHardwareVersion range is applied to both
                // bases, and the same BLE stack range follows.
                base1HWCompatibility = CompareVersions(getSystemId.GetSystemIDBase1.Base1HWVersion, packageManifestFile.Compatibility.ConfigurationSoftware.BaseHardwareVersion.version,
                    packageManifestFile.Compatibility.ConfigurationSoftware.BaseHardwareVersion.higherVersion,
                    packageManifestFile.Compatibility.ConfigurationSoftware.BaseHardwareVersion.isHigherVersionCompatible);

                if (!base1HWCompatibility)
                    configSWCompErrorMessage += Properties.Resources.FW_Update_ConfigSoftNotCompatabileWithBase1HW + "\r\n";

                // In MAIN_LOADER_DETECTED the BLE stack is not compared and its flag stays false.
                // The combination step further down ignores BLE for that state, so this false does
                // not fail the base.
                if (getSystemId.GetSystemIDBase1.Base1IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                {
                    base1BLEStackCompatibility = CompareVersions(getSystemId.GetSystemIDBase1.Base1BLEStack, packageManifestFile.Compatibility.ConfigurationSoftware.BaseBLEStackVersion.version,
                        packageManifestFile.Compatibility.ConfigurationSoftware.BaseBLEStackVersion.higherVersion,
                        packageManifestFile.Compatibility.ConfigurationSoftware.BaseBLEStackVersion.isHigherVersionCompatible);

                    if (!base1BLEStackCompatibility)
                        configSWCompErrorMessage += Properties.Resources.FW_Update_ConfigSoftNotCompatabileWithBase1BLEStack + "\r\n";
                }

            }
            else
            {
                base1HWCompatibility = true;
                base1BLEStackCompatibility = true;
            }

            bool base2HWCompatibility = false;
            bool base2BLEStackCompatibility = false;
            if (getSystemId.GetSystemIDBase2.Base2IsValid != (int)FwUpdateBaseState.NOT_RESPONDING) 
            {
                base2HWCompatibility = CompareVersions(getSystemId.GetSystemIDBase2.Base2HWVersion, packageManifestFile.Compatibility.ConfigurationSoftware.BaseHardwareVersion.version,
                    packageManifestFile.Compatibility.ConfigurationSoftware.BaseHardwareVersion.higherVersion,
                    packageManifestFile.Compatibility.ConfigurationSoftware.BaseHardwareVersion.isHigherVersionCompatible);

                if (!base2HWCompatibility)
                    configSWCompErrorMessage += Properties.Resources.FW_Update_ConfigSoftNotCompatabileWithBase2HW + "\r\n";

                if (getSystemId.GetSystemIDBase2.Base2IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                {
                    base2BLEStackCompatibility = CompareVersions(getSystemId.GetSystemIDBase2.Base2BLEStack, packageManifestFile.Compatibility.ConfigurationSoftware.BaseBLEStackVersion.version,
                        packageManifestFile.Compatibility.ConfigurationSoftware.BaseBLEStackVersion.higherVersion,
                        packageManifestFile.Compatibility.ConfigurationSoftware.BaseBLEStackVersion.isHigherVersionCompatible);

                    if (!base2BLEStackCompatibility)
                        configSWCompErrorMessage += Properties.Resources.FW_Update_ConfigSoftNotCompatabileWithBase2BLEStack + "\r\n";
                }

            }
            else
            {
                base2HWCompatibility = true;
                base2BLEStackCompatibility = true;
            }
            // Unlike the bases, the remote's hardware and BLE stack are compared in every presence
            // state. A remote reporting STATUS_REMOTE_NOT_PRESENT therefore still needs in-range
            // strings here, and an empty one raises the incorrect-response box.
            bool remoteHWCompatibility = false;
            bool remoteBLEStackCompatibility = false;

            remoteHWCompatibility = CompareVersions(getSystemId.GetSystemIDRemote.RemoteHWVersion, packageManifestFile.Compatibility.ConfigurationSoftware.RemoteHardwareVersion.version,
                    packageManifestFile.Compatibility.ConfigurationSoftware.RemoteHardwareVersion.higherVersion,
                    packageManifestFile.Compatibility.ConfigurationSoftware.RemoteHardwareVersion.isHigherVersionCompatible);

            if (!remoteHWCompatibility)
                configSWCompErrorMessage += Properties.Resources.FW_Update_ConfigSoftNotCompatabileWithRemoteHW + "\r\n";

            remoteBLEStackCompatibility = CompareVersions(getSystemId.GetSystemIDRemote.RemoteBLEStack, packageManifestFile.Compatibility.ConfigurationSoftware.RemoteBLEStackVersion.version,
                    packageManifestFile.Compatibility.ConfigurationSoftware.RemoteBLEStackVersion.higherVersion,
                    packageManifestFile.Compatibility.ConfigurationSoftware.RemoteBLEStackVersion.isHigherVersionCompatible);

            if (!remoteBLEStackCompatibility)
                configSWCompErrorMessage += Properties.Resources.FW_Update_ConfigSoftNotCompatabileWithRemoteBLEStack + "\r\n";

            // KCF stays false when the remote reports STATUS_REMOTE_NOT_PRESENT; that same state
            // is the one that leaves KCF out when the remote result is combined below.
            bool remoteKCFCompatibility = false;

            if (getSystemId.GetSystemIDRemote.RemoteFWPresent != (int)RemoteInformation.REMOTE_STATE.STATUS_REMOTE_NOT_PRESENT)
            {
                remoteKCFCompatibility = CompareVersions(getSystemId.GetSystemIDRemote.RemoteKCF, packageManifestFile.Compatibility.ConfigurationSoftware.RemoteKCFVersion.version,
                    packageManifestFile.Compatibility.ConfigurationSoftware.RemoteKCFVersion.higherVersion,
                    packageManifestFile.Compatibility.ConfigurationSoftware.RemoteKCFVersion.isHigherVersionCompatible);

                if (!remoteKCFCompatibility)
                    configSWCompErrorMessage += Properties.Resources.FW_Update_ConfigSoftNotCompatabileWithRemoteKCF + "\r\n";
            }

            bool base1Compatibility = false;
            bool base2Compatibility = false;
            bool remoteCompatibility = false;

            // MAIN_FW_DEVICE and SBL1_LOADER_DETECTED both need hardware and BLE stack in range,
            // MAIN_LOADER_DETECTED needs hardware only, and any other state, NOT_RESPONDING
            // included, counts as compatible. For a state that is none of these and also not
            // NOT_RESPONDING, the checks above still ran, so the message can hold lines while this
            // base passes.
            if (getSystemId.GetSystemIDBase1.Base1IsValid == (int)FwUpdateBaseState.MAIN_FW_DEVICE)
            {
                if (base1BLEStackCompatibility)
                {
                    if (base1HWCompatibility)
                        base1Compatibility = true;
                }
            }
            else if (getSystemId.GetSystemIDBase1.Base1IsValid == (int)FwUpdateBaseState.SBL1_LOADER_DETECTED)
            {
                if (base1BLEStackCompatibility)
                {
                    if (base1HWCompatibility)
                        base1Compatibility = true;
                }
            }
            else if (getSystemId.GetSystemIDBase1.Base1IsValid == (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
            {
                if (base1HWCompatibility)
                    base1Compatibility = true;
            }
            else
                base1Compatibility = true;

            // Same rule as for base 1, applied to the base 2 state and flags.
            if (getSystemId.GetSystemIDBase2.Base2IsValid == (int)FwUpdateBaseState.MAIN_FW_DEVICE)
            {
                if (base2BLEStackCompatibility)
                {
                    if (base2HWCompatibility)
                        base2Compatibility = true;
                }
            }
            else if (getSystemId.GetSystemIDBase2.Base2IsValid == (int)FwUpdateBaseState.SBL1_LOADER_DETECTED)
            {
                if (base2BLEStackCompatibility)
                {
                    if (base2HWCompatibility)
                        base2Compatibility = true;
                }
            }
            else if (getSystemId.GetSystemIDBase2.Base2IsValid == (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
            {
                if (base2HWCompatibility)
                    base2Compatibility = true;
            }
            else
                base2Compatibility = true;

            // A remote in STATUS_REMOTE_NOT_PRESENT needs hardware and BLE stack in range; in any
            // other state the KCF check must pass as well.
            if (getSystemId.GetSystemIDRemote.RemoteFWPresent ==
                    (int)RemoteInformation.REMOTE_STATE.STATUS_REMOTE_NOT_PRESENT)
            {
                if (remoteBLEStackCompatibility)
                {
                    if (remoteHWCompatibility)
                        remoteCompatibility = true;
                }
            }
            else
            {
                if (remoteBLEStackCompatibility)
                {
                    if (remoteHWCompatibility)
                    {
                        if (remoteKCFCompatibility)
                            remoteCompatibility = true;
                    }
                }
            }

            // The overall result is true only when base 1, base 2 and the remote all pass.
            // Example: base 2 NOT_RESPONDING, base 1 MAIN_FW_DEVICE with hardware and BLE in
            // range, and a remote not present with hardware and BLE in range give true and an
            // empty message.
            if (base1Compatibility)
            {
                if (base2Compatibility)
                {
                    if (remoteCompatibility)
                        configSWCompatibility = true;
                }
            }

            return configSWCompatibility;
        }

        /// <summary>
        /// This method is used to check the baseone compatibility
        /// </summary>
        /// <param name="getSystemId"></param>
        /// <param name="packageManifestFile"></param>
        /// <returns></returns>
        public bool CompatibilityCheckForBase1(GetSystemID getSystemId, PackageManifest packageManifestFile, out string base1CompErrorMessage)
        {
            // Ends empty exactly when the method returns true, since every failing path below
            // appends a line.
            base1CompErrorMessage = string.Empty;
            bool baseCompatibility = false;
            // Defaults to true, so a base that reports no firmware version string skips the
            // minimum-version test and goes on to the other checks.
            bool baseSupported = true;

            // Check base supported or not
            if (!string.IsNullOrEmpty(getSystemId.GetSystemIDBase1.Base1FWVersion))
                baseSupported = IsFirmwareSupportedByBase(getSystemId.GetSystemIDBase1.Base1FWVersion, "01.01.0000.0000");

            if (baseSupported)
            {
                // An unchanged firmware ends the check at once: hardware and BLE are not compared
                // and only the BaseFWSame line is returned. IsDeviceFirmwareSame reports a match
                // only when the state value equals MAIN_FW_DEVICE or STATUS_REMOTE_IN_APPLICATION,
                // so a base in a loader state always goes on to the range checks.
                if (IsDeviceFirmwareSame(getSystemId.GetSystemIDBase1.Base1FWVersion,
                    packageManifestFile.Compatibility.Base.version, getSystemId.GetSystemIDBase1.Base1IsValid))
                {
                    baseCompatibility = false;
                    base1CompErrorMessage += Properties.Resources.FW_Update_BaseFWSame + "\r\n";
                }
                else
                {
                    // Base updates use the manifest's Compatibility.Base ranges, not the
                    // ConfigurationSoftware ranges used by the first method.
                    bool baseHWCompatibility = CompareVersions(getSystemId.GetSystemIDBase1.Base1HWVersion,
                        packageManifestFile.Compatibility.Base.BaseHardwareVersion.version,
                        packageManifestFile.Compatibility.Base.BaseHardwareVersion.higherVersion,
                        packageManifestFile.Compatibility.Base.BaseHardwareVersion.isHigherVersionCompatible);

                    if (!baseHWCompatibility)
                        base1CompErrorMessage += Properties.Resources.FW_Update_BaseHWNotCompatible + "\r\n";

                    bool baseBLEStackCompatibility = false;

                    // A base in MAIN_LOADER_DETECTED is not asked for its BLE stack, so its flag
                    // stays false and the combination below judges it on hardware alone.
                    if (getSystemId.GetSystemIDBase1.Base1IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        baseBLEStackCompatibility = CompareVersions(getSystemId.GetSystemIDBase1.Base1BLEStack,
                        packageManifestFile.Compatibility.Base.BaseBLEStackVersion.version,
                        packageManifestFile.Compatibility.Base.BaseBLEStackVersion.higherVersion,
                        packageManifestFile.Compatibility.Base.BaseBLEStackVersion.isHigherVersionCompatible);

                        if (!baseBLEStackCompatibility)
                            base1CompErrorMessage += Properties.Resources.FW_Update_BaseBLEStackNotCompatible + "\r\n";
                    }

                    // The else-if repeats the opposite test, so exactly one branch runs; outside
                    // MAIN_LOADER_DETECTED both flags must hold.
                    if (getSystemId.GetSystemIDBase1.Base1IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        if (baseBLEStackCompatibility)
                        {
                            if (baseHWCompatibility)
                                baseCompatibility = true;
                        }
                    }
                    else if (getSystemId.GetSystemIDBase1.Base1IsValid == (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        if (baseHWCompatibility)
                            baseCompatibility = true;
                    }
                }
            }
            else
            {
                // Appended without the trailing line break used elsewhere; the method returns
                // false without any range check.
                base1CompErrorMessage += Properties.Resources.FW_Update_BaseNotSupported;
            }

            return baseCompatibility;
        }

        /// <summary>
        /// This method is used to check the basetwo compatibility
        /// </summary>
        /// <param name="getSystemId"></param>
        /// <param name="packageManifestFile"></param>
        /// <returns></returns>
        public bool CompatibilityCheckForBase2(GetSystemID getSystemId, PackageManifest packageManifestFile, out string base2CompErrorMessage)
        {
            // Same steps as CompatibilityCheckForBase1, reading the Base2 fields but the same
            // Compatibility.Base ranges and the same resource texts, so the message alone does not
            // tell which base failed.
            base2CompErrorMessage = string.Empty;
            bool baseCompatibility = false;
            bool baseSupported = true;

            // Check base supported or not
            if (!string.IsNullOrEmpty(getSystemId.GetSystemIDBase2.Base2FWVersion))
                baseSupported = IsFirmwareSupportedByBase(getSystemId.GetSystemIDBase2.Base2FWVersion, "01.01.0000.0000");

            if (baseSupported)
            {
                if (IsDeviceFirmwareSame(getSystemId.GetSystemIDBase2.Base2FWVersion,
                    packageManifestFile.Compatibility.Base.version, getSystemId.GetSystemIDBase2.Base2IsValid))
                {
                    baseCompatibility = false;
                    base2CompErrorMessage += Properties.Resources.FW_Update_BaseFWSame + "\r\n";
                }
                else
                {
                    bool baseHWCompatibility = CompareVersions(getSystemId.GetSystemIDBase2.Base2HWVersion,
                        packageManifestFile.Compatibility.Base.BaseHardwareVersion.version,
                        packageManifestFile.Compatibility.Base.BaseHardwareVersion.higherVersion,
                        packageManifestFile.Compatibility.Base.BaseHardwareVersion.isHigherVersionCompatible);

                    if (!baseHWCompatibility)
                        base2CompErrorMessage += Properties.Resources.FW_Update_BaseHWNotCompatible + "\r\n";

                    bool baseBLEStackCompatibility = false;

                    if (getSystemId.GetSystemIDBase2.Base2IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        baseBLEStackCompatibility = CompareVersions(getSystemId.GetSystemIDBase2.Base2BLEStack,
                        packageManifestFile.Compatibility.Base.BaseBLEStackVersion.version,
                        packageManifestFile.Compatibility.Base.BaseBLEStackVersion.higherVersion,
                        packageManifestFile.Compatibility.Base.BaseBLEStackVersion.isHigherVersionCompatible);

                        if (!baseBLEStackCompatibility)
                            base2CompErrorMessage += Properties.Resources.FW_Update_BaseBLEStackNotCompatible + "\r\n";
                    }

                    if (getSystemId.GetSystemIDBase2.Base2IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        if (baseBLEStackCompatibility)
                        {
                            if (baseHWCompatibility)
                                baseCompatibility = true;
                        }
                    }
                    else if (getSystemId.GetSystemIDBase2.Base2IsValid == (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        if (baseHWCompatibility)
                            baseCompatibility = true;
                    }
                }
            }
            else
            {
                base2CompErrorMessage += Properties.Resources.FW_Update_BaseNotSupported;
            }

            return baseCompatibility;
        }

        /// <summary>
        /// This method is used to check the remote compatibility
        /// </summary>
        /// <param name="getSystemId"></param>
        /// <param name="packageManifestFile"></param>
        /// <returns></returns>
        public bool CompatibilityCheckForRemote(GetSystemID getSystemId, PackageManifest packageManifestFile, out string remoteCompErrorMessage)
        {
            // Built from one line per failing check, so it can be empty even when the method
            // returns false. Example: a remote in a state other than STATUS_REMOTE_NOT_PRESENT or
            // STATUS_REMOTE_IN_APPLICATION, whose hardware and BLE pass, gets false with no text.
            remoteCompErrorMessage = string.Empty;
            bool remoteCompatibility = false;

            // Unchanged firmware ends the check; the match is tested only when the presence value
            // equals STATUS_REMOTE_IN_APPLICATION or MAIN_FW_DEVICE, otherwise the range checks
            // run.
            if (IsDeviceFirmwareSame(getSystemId.GetSystemIDRemote.RemoteFWVersion,
                packageManifestFile.Compatibility.Remote.version, getSystemId.GetSystemIDRemote.RemoteFWPresent))
            {
                remoteCompatibility = false;
                remoteCompErrorMessage += Properties.Resources.FW_Update_RemoteFWSame + "\r\n";
            }
            else
            {
                // Hardware and BLE stack are compared in every presence state, including
                // STATUS_REMOTE_NOT_PRESENT.
                bool remoteHWCompatibility = CompareVersions(getSystemId.GetSystemIDRemote.RemoteHWVersion,
                    packageManifestFile.Compatibility.Remote.RemoteHardwareVersion.version,
                    packageManifestFile.Compatibility.Remote.RemoteHardwareVersion.higherVersion,
                    packageManifestFile.Compatibility.Remote.RemoteHardwareVersion.isHigherVersionCompatible);

                if (!remoteHWCompatibility)
                    remoteCompErrorMessage += Properties.Resources.FW_Update_RemoteHWNotCompatible + "\r\n";

                bool remoteBLEStackCompatibility = CompareVersions(getSystemId.GetSystemIDRemote.RemoteBLEStack,
                    packageManifestFile.Compatibility.Remote.RemoteBLEStackVersion.version,
                    packageManifestFile.Compatibility.Remote.RemoteBLEStackVersion.higherVersion,
                    packageManifestFile.Compatibility.Remote.RemoteBLEStackVersion.isHigherVersionCompatible);

                if (!remoteBLEStackCompatibility)
                    remoteCompErrorMessage += Properties.Resources.FW_Update_RemoteBLEStackNotCompatible + "\r\n";

                bool remoteKCFCompatibility = false;

                // KCF is compared only for STATUS_REMOTE_IN_APPLICATION, a narrower test than the
                // not-STATUS_REMOTE_NOT_PRESENT test used by the configuration-software check.
                if (getSystemId.GetSystemIDRemote.RemoteFWPresent == (int)RemoteInformation.REMOTE_STATE.STATUS_REMOTE_IN_APPLICATION)
                {
                    remoteKCFCompatibility = CompareVersions(getSystemId.GetSystemIDRemote.RemoteKCF,
                        packageManifestFile.Compatibility.Remote.RemoteKCFVersion.version,
                        packageManifestFile.Compatibility.Remote.RemoteKCFVersion.higherVersion,
                        packageManifestFile.Compatibility.Remote.RemoteKCFVersion.isHigherVersionCompatible);

                    if (!remoteKCFCompatibility)
                        remoteCompErrorMessage += Properties.Resources.FW_Update_RemoteKcfNotCompatible + "\r\n";
                }

                // Any presence state other than these two leaves the result false.
                if (getSystemId.GetSystemIDRemote.RemoteFWPresent ==
                     (int)RemoteInformation.REMOTE_STATE.STATUS_REMOTE_NOT_PRESENT)
                {
                    if (remoteBLEStackCompatibility)
                    {
                        if (remoteHWCompatibility)
                            remoteCompatibility = true;
                    }
                }
                else if (getSystemId.GetSystemIDRemote.RemoteFWPresent ==
                         (int)RemoteInformation.REMOTE_STATE.STATUS_REMOTE_IN_APPLICATION)
                {
                    if (remoteBLEStackCompatibility)
                    {
                        if (remoteHWCompatibility)
                        {
                            if (remoteKCFCompatibility)
                                remoteCompatibility = true;
                        }
                    }
                }
            }

            return remoteCompatibility;
        }

        /// <summary>
        /// This method is used to check wheter respodant base is supported or not.
        /// </summary>
        /// <param name="deviceBaseVersion"></param>
        /// <param name="defaultBaseVersion"></param>
        /// <returns></returns>
        private bool IsFirmwareSupportedByBase(string deviceBaseVersion, string defaultBaseVersion)
        {
            bool baseSupported = false;
            Version deviceVersion = new Version(deviceBaseVersion);
            Version defaultVersion = new Version(defaultBaseVersion);

            if (deviceVersion.CompareTo(defaultVersion) > 0)
                baseSupported = true;
            return baseSupported;
        }

        /// <summary>
        /// This method is used to get the version of the respodant device is same or not, used to restrict
        /// device version upgradation for the same device version.
        /// </summary>
        /// <param name="deviceCurrentVersion"></param>
        /// <param name="defaultCurrentVersion"></param>
        /// <param name="deviceRespondentType"></param>
        /// <returns></returns>
        private bool IsDeviceFirmwareSame(string deviceCurrentVersion,
            string defaultCurrentVersion, int deviceRespondentType)
        {
            // Parses only when the state value equals MAIN_FW_DEVICE or
            // STATUS_REMOTE_IN_APPLICATION; any other state returns false without touching the
            // strings, so an empty version from a loader state cannot throw here.
            bool result = false;
            if (deviceRespondentType == (int)FwUpdateBaseState.MAIN_FW_DEVICE ||
                deviceRespondentType == (int)RemoteInformation.REMOTE_STATE.STATUS_REMOTE_IN_APPLICATION)
            {
                Version deviceVersion = new Version(deviceCurrentVersion);
                Version defaultVersion = new Version(defaultCurrentVersion);

                // Equality uses Version.CompareTo, so "01.02" and "1.2" match, but "1.2" and
                // "1.2.0" do not, because a missing component counts as lower than 0.
                if (deviceVersion.CompareTo(defaultVersion) == 0)
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// This method is used to check the respondent device firmware version matches with the package manifest version
        /// </summary>
        /// <param name="deviceVersion"></param>
        /// <param name="lowVersion"></param>
        /// <param name="highVersion"></param>
        /// <param name="isHighCompatible"></param>
        /// <returns></returns>
        private bool CompareVersions(string deviceVersion, string lowVersion, string highVersion, bool isHighCompatible)
        {
            // Returns false on every failure path; callers read false as out of range and add
            // their own message line.
            bool result = false;
            try
            {
                // A missing lower bound, or a missing upper bound when the upper bound applies, is
                // reported as a corrupted manifest, and false is returned before the device value
                // is looked at.
                if (string.IsNullOrEmpty(lowVersion) || (isHighCompatible == true && string.IsNullOrEmpty(highVersion)))
                {
                    // The counter makes the modal box appear once per instance, even though one
                    // configuration-software check can call this method up to seven times.
                    count++;
                    if (count == 1)
                        MessageBox.Show(Properties.Resources.FW_Update_ManifestFileCorrupted);

                    return result;
                }

                // check for empty string, if device version contains null send warning message
                if (string.IsNullOrEmpty(deviceVersion))
                {
                    // Unlike the manifest warning, this box shows on every call with an empty
                    // device value and blocks until dismissed.
                    MessageBox.Show(Properties.Resources.FW_Update_IncorrectVersionResponseFromDevice);
                    return result;
                }

                // Parsing needs two to four numeric components; anything else throws, and the
                // empty catch below turns it into false with no message.
                Version deviceToVersion = new Version(deviceVersion);
                Version lowToVersion = new Version(lowVersion);

                if (!isHighCompatible)
                {
                    if (deviceToVersion.CompareTo(lowToVersion) >= 0)
                        result = true;
                }
                else
                {
                    Version highVersionTo = new Version(highVersion);
                    if (deviceToVersion.CompareTo(lowToVersion) >= 0)
                    {
                        if (deviceToVersion.CompareTo(highVersionTo) <= 0)
                            result = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return result;
        }
    }
}
