/*
 * Drives boot configuration and power control of a managed system over WS-Management, and reads
 * back its current power state. ExecuteRemoteControl runs the steps in a fixed order: look up a
 * boot source, call ChangeBootOrder, write AMT_BootSettingData unless the command is PowerDown,
 * call SetBootConfigRole, then request a power state change unless the command is SetBootOptions.
 * Each service call yields a ReturnValue, and a non-zero one at a checked step is returned to the
 * caller at once. Every request goes through the connection held by the WsmanOperation singleton.
 */
using Intel.Management.Wsman;
using Intel.Manageability.KVM;
using static Intel.Manageability.KVM.Configuration;

namespace KVMControlApplication
{
    public static class RemoteControlWsman
    {
        #region Enums & Constants
        /// <summary>
        /// Numeric power states used by GetSystemPowerState. A reported number is cast straight to
        /// this enum, so a number outside the listed ones still comes through as an unnamed value.
        /// </summary>
        public enum PowerState
        {
            Unknown = 0,
            Other = 1,
            On = 2,
            LightSleep = 3,
            DeepSleep = 4,
            SoftPowerCycle = 5,
            HardOff = 6,
            Hibernate = 7,
            SoftOff = 8,
            HardPowerCycle = 9,
            MasterBusReset = 10,
            DiagnosticInterrupt = 11
        }

        /// <summary>
        /// Operation codes compared with the integer value of REMOTE_CONTROL_OPERATION; that same
        /// integer is sent unchanged as the requested PowerState. Reset, PowerUp, PowerDown and
        /// PowerCycleReset share their numbers with MasterBusReset, On, SoftOff and SoftPowerCycle.
        /// </summary>
        private const int Reset = 10;
        private const int PowerUp = 2;
        private const int PowerDown = 8;
        private const int PowerCycleReset = 5;
        private const int SetBootOptions = 33;

        /// <summary>
        /// Special-command codes that Get_req_BootSourceSettingEPR maps to a boot source. NOP and
        /// IntelOemCommand (191 + 2 = 193) skip the second ChangeBootOrder call in
        /// ExecuteRemoteControl.
        /// </summary>
        private const int NOP = 0;
        private const int ForcePxeBoot = 1;
        private const int ForceHardDriveBoot = 2;
        private const int ForceHardDriveSafeModeBoot = 3;
        private const int ForceDiagnosticsBoot = 4;
        private const int ForceCdOrDvdBoot = 5;
        private const int IntelOemCommand = 191 + 2;

        /// <summary>
        /// Default OEM parameter; because it differs from UseSol, Put_BootSettingData writes UseSOL
        /// as false.
        /// </summary>
        private const int NO_VALUE = -1;

        /// <summary>
        /// Service ReturnValues are compared against PT_STATUS_SUCCESS, and any other number is
        /// passed back to the caller of ExecuteRemoteControl.
        /// </summary>
        private const int PT_STATUS_SUCCESS = 0;
        private const int PT_STATUS_NOT_SUPPORTED = 1;

        private const int UseSol = 1;

        private const int BootOptionsReservedBits = 1817;

        /// <summary>
        /// Values for the specialCommandParameters argument of Put_BootSettingData. The two IDER
        /// values are matched by equality and the others by bit test; UseIderCD is 256 + 1 = 257.
        /// </summary>
        private const int UseIderFloppy = 1;
        private const int ReflashBios = 4;
        private const int BiosSetup = 8;
        private const int BiosPause = 16;
        private const int UseIderCD = 256 + UseIderFloppy;
        /// <summary>
        /// Bits tested in the bootOptions argument of Put_BootSettingData; each bit that is set
        /// requires the matching capability on the device.
        /// </summary>
        private const int LockPowerButton = 2;
        private const int LockResetButton = 4;
        private const int LockKeyboard = 32;
        private const int LockSleepButton = 64;
        private const int UserPasswordBypass = 2048;
        private const int ForceProgressEvents = 4096;

        /// <summary>
        /// Verbosity selectors within bootOptions, written as FirmwareVerbosity 1, 2 and 3 for
        /// Quiet, Verbose and Screen, or 0 when none matches. ConfigurationDataReset is a separate
        /// bit.
        /// </summary>
        private const int FirmwareVerbositySystemDefault = 0;
        private const int FirmwareVerbosityQuiet = 8192;
        private const int FirmwareVerbosityVerbose = 16384;
        private const int FirmwareVerbosityScreen = 24576;
        private const int ConfigurationDataReset = 32768;

        //Reserved Bits
        private const int SpecialCommandParametersReservedBits = 65248;
        #endregion
        
        #region Functions

        /// <summary>
        /// Calls ChangeBootOrder on boot configuration 0 and returns its ReturnValue parsed as
        /// uint. When exist_EPR is false no source is set and the method is invoked with an empty
        /// input. When it is true, the reference is passed under a property whose name depends on
        /// the core version.
        /// </summary>
        private static uint Invok_changeBootOrder(Intel.Management.Wsman.IManagedReference req_BootSourceSettingEPR, bool exist_EPR)
        {
            Intel.Management.Wsman.IManagedReference epr_BootConfigSetting = WsmanOperation.GetInstance().WsmanConnection.NewReference("SELECT * FROM CIM_BootConfigSetting WHERE InstanceID='Intel(r) AMT: Boot Configuration 0'");
            Intel.Management.Wsman.IManagedInstance BootConfigSettingInstance = epr_BootConfigSetting.CreateMethodInput("ChangeBootOrder");
            // Fetched even when exist_EPR is false, but parsed only when it is true.
            // System.Version needs at least a major and a minor part, so a bare "5" would throw
            // there.
            string sCoreVersion = WsmanOperation.GetInstance().GetCoreVersion();
            if (exist_EPR)
            {
                // Versions compare by their numbers: "5.0" is before "5.1", "10.0" after it.
                if (new System.Version(sCoreVersion) < new System.Version(5, 1))
                {
                    // Cores older than 5.1 take the lowercase property name "source". For example,
                    // "4.2" lands here, while "5.1" and "11.0" take the else branch.
                    BootConfigSettingInstance.SetProperty("source", req_BootSourceSettingEPR);
                }
                else
                {
                    BootConfigSettingInstance.SetProperty("Source", req_BootSourceSettingEPR);
                }
            }

            // ReturnValue is parsed with uint.Parse, so a non-numeric value throws instead of
            // being returned.
            Intel.Management.Wsman.IManagedInstance BootConfigSettingMethodOutput = epr_BootConfigSetting.InvokeMethod(BootConfigSettingInstance);
            Intel.Management.Wsman.IWsmanItem item = BootConfigSettingMethodOutput.GetProperty("ReturnValue");
            return uint.Parse(item.ToString());
        }

        /// <summary>
        /// Maps a special-command code to the InstanceID of a CIM_BootSourceSetting and enumerates
        /// all boot sources. Returns a reference keyed on InstanceID for the first exact text
        /// match, or null when none matches. Codes without a case, including NOP and
        /// ForceHardDriveSafeModeBoot, search for the InstanceID "0".
        /// </summary>
        private static Intel.Management.Wsman.IManagedReference Get_req_BootSourceSettingEPR(int specialCommand)
        {
            string InstanceID;
            switch (specialCommand)
            {
                case ForcePxeBoot:
                    InstanceID = "Intel(r) AMT: Force PXE Boot";
                    break;
                case ForceHardDriveBoot:
                    InstanceID = "Intel(r) AMT: Force Hard-drive Boot";
                    break;
                case ForceDiagnosticsBoot:
                    InstanceID = "Intel(r) AMT: Force Diagnostic Boot";
                    break;
                case ForceCdOrDvdBoot:
                    InstanceID = "Intel(r) AMT: Force CD/DVD Boot";
                    break;
                default:
                    InstanceID = "0";
                    break;
            }

            Intel.Management.Wsman.IManagedReference epr_BootSourceSetting = WsmanOperation.GetInstance().WsmanConnection.NewReference("SELECT * FROM CIM_BootSourceSetting");
            // Every CIM_BootSourceSetting instance is fetched, and the loop below filters them on
            // the client by comparing InstanceID text.
            IWsmanItem[] col_BootSourceSetting = epr_BootSourceSetting.Enumerate("http://schemas.dmtf.org/wbem/wsman/1/wsman/SelectorFilter");
            foreach (IWsmanItem item in col_BootSourceSetting)
            {
                Intel.Management.Wsman.IManagedInstance BootSourceSettingInstance = item.Object;
                if (BootSourceSettingInstance.GetProperty("InstanceID").ToString() == InstanceID)
                {
                    return BootSourceSettingInstance.ToReference("InstanceID");
                }
            }
            return null;
        }

        /// <summary>
        /// Reads AMT_BootCapabilities and the current AMT_BootSettingData, sets each flag on the
        /// fetched settings, and writes them back with one Put at the end. Each requested feature
        /// is first checked against its capability property, and a capability reported as "false"
        /// throws before the Put, so a failing request writes nothing. Features not requested are
        /// written as false, so flags set by an earlier call do not carry over.
        /// </summary>
        private static void Put_BootSettingData(int specialCommand, int oemParameter, int specialCommandParameters, int bootOptions)
        {
            Intel.Management.Wsman.IManagedReference epr_BootCapabilities = WsmanOperation.GetInstance().WsmanConnection.NewReference("SELECT * FROM AMT_BootCapabilities WHERE InstanceID='Intel(r) AMT:BootCapabilities 0'");
            Intel.Management.Wsman.IManagedInstance m_SrcBootCapability = epr_BootCapabilities.Get();

            Intel.Management.Wsman.IManagedReference epr_BootSetting = WsmanOperation.GetInstance().WsmanConnection.NewReference("SELECT * FROM AMT_BootSettingData WHERE InstanceID='Intel(r) AMT:BootSettingData 0'");
            Intel.Management.Wsman.IManagedInstance m_BootSettingInstance = epr_BootSetting.Get();

            // Reset all the booleans to default false values
            m_BootSettingInstance.SetProperty("UseIDER", "false");
            // The IDER device and boot media index start at 0, so only the IDER cases below can
            // change them.
            m_BootSettingInstance.SetProperty("IDERBootDevice", "0");
            m_BootSettingInstance.SetProperty("BootMediaIndex", "0");
            // Safe mode is chosen by the special command itself, not by a bit, and needs the
            // ForceHardDriveSafeModeBoot capability.
            if (specialCommand == ForceHardDriveSafeModeBoot)
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("ForceHardDriveSafeModeBoot").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nForceHardDriveSafeModeBoot not supported");
                }
                m_BootSettingInstance.SetProperty("UseSafeMode", "true");
            }
            else
            {
                m_BootSettingInstance.SetProperty("UseSafeMode", "false");
            }

            // Only an oemParameter of exactly UseSol enables SOL; NO_VALUE and any other number
            // write false.
            if (oemParameter == UseSol)  // UseSol
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("SOL").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nSol not supported");
                }
                m_BootSettingInstance.SetProperty("UseSOL", "true");
            }
            else
            {
                m_BootSettingInstance.SetProperty("UseSOL", "false");
            }

            // Matched by exact value, not by bits: 1 selects IDER with device 0, and 257 selects
            // it with device 1. A combined value such as 1 | 4 = 5 matches neither case, so
            // UseIDER stays false, while the ReflashBios test below still sees bit 4.
            switch (specialCommandParameters)
            {
                case UseIderFloppy:
                    if (string.Compare(m_SrcBootCapability.GetProperty("IDER").ToString(), "false", true) == 0)
                    {
                        throw new System.Exception("\nIDER not supported");
                    }
                    m_BootSettingInstance.SetProperty("UseIDER", "true");
                    m_BootSettingInstance.SetProperty("IDERBootDevice", "0");
                    break;
                case UseIderCD:
                    if (string.Compare(m_SrcBootCapability.GetProperty("IDER").ToString(), "false", true) == 0)
                    {
                        throw new System.Exception("\nIDER not supported");
                    }
                    m_BootSettingInstance.SetProperty("UseIDER", "true");
                    m_BootSettingInstance.SetProperty("IDERBootDevice", "1");
                    break;
            }

            // From here each feature is a bit test on its mask, so several can be requested at
            // once. For example, specialCommandParameters 24 sets both BIOSSetup (8) and BIOSPause
            // (16).
            if ((specialCommandParameters & ReflashBios) == ReflashBios) // RomflashOverride
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("BIOSReflash").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nBIOSReflash not supported");
                }
                m_BootSettingInstance.SetProperty("ReflashBIOS", "true");
            }
            else
            {
                m_BootSettingInstance.SetProperty("ReflashBIOS", "false");
            }

            if ((specialCommandParameters & BiosPause) == BiosPause) // BiosPause
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("BIOSPause").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nBIOSPause not supported");
                }
                m_BootSettingInstance.SetProperty("BIOSPause", "true");
            }
            else
            {
                m_BootSettingInstance.SetProperty("BIOSPause", "false");
            }

            if ((specialCommandParameters & BiosSetup) == BiosSetup) // BiosSetup
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("BIOSSetup").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nBIOSSetup not supported");
                }
                m_BootSettingInstance.SetProperty("BIOSSetup", "true");
            }
            else
            {
                m_BootSettingInstance.SetProperty("BIOSSetup", "false");
            }

            // Example: bootOptions 34 = 2 + 32 locks the power button and the keyboard, and writes
            // false for the reset and sleep button locks.
            if ((bootOptions & LockPowerButton) == LockPowerButton) // LockPowerButton
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("PowerButtonLock").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nLockPowerButton not supported");
                }
                m_BootSettingInstance.SetProperty("LockPowerButton", "true");
            }
            else
            {
                m_BootSettingInstance.SetProperty("LockPowerButton", "false");
            }

            if ((bootOptions & LockResetButton) == LockResetButton) // LockResetButton
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("ResetButtonLock").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nLockResetButton not supported");
                }
                m_BootSettingInstance.SetProperty("LockResetButton", "true");
            }
            else
            {
                m_BootSettingInstance.SetProperty("LockResetButton", "false");
            }

            if ((bootOptions & LockKeyboard) == LockKeyboard) // LockKeyboard
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("KeyboardLock").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nLockKeyboard not supported");
                }
                m_BootSettingInstance.SetProperty("LockKeyboard", "true");
            }
            else
            {
                m_BootSettingInstance.SetProperty("LockKeyboard", "false");
            }

            if ((bootOptions & LockSleepButton) == LockSleepButton) //LockSleepButton
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("SleepButtonLock").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nLockSleepButton not supported");
                }
                m_BootSettingInstance.SetProperty("LockSleepButton", "true");
            }
            else
            {
                m_BootSettingInstance.SetProperty("LockSleepButton", "false");
            }

            if ((bootOptions & UserPasswordBypass) == UserPasswordBypass) //UserPasswordBypass
            {
                if ((m_SrcBootCapability.GetProperty("UserPasswordBypass").ToString()).CompareTo("false") == 0)
                {
                    throw new System.Exception("\nUserPasswordBypass not supported");
                }
                else
                {
                    m_BootSettingInstance.SetProperty("UserPasswordBypass", "true");
                }
            }
            else
            {
                m_BootSettingInstance.SetProperty("UserPasswordBypass", "false");
            }

            if ((bootOptions & ForceProgressEvents) == ForceProgressEvents) //ForceProgressEvents
            {
                if ((m_SrcBootCapability.GetProperty("ForcedProgressEvents").ToString()).CompareTo("false") == 0)
                {
                    throw new System.Exception("\nForceProgressEvents not supported");
                }
                else
                {
                    m_BootSettingInstance.SetProperty("ForcedProgressEvents", "true");
                }
            }
            else
            {
                m_BootSettingInstance.SetProperty("ForcedProgressEvents", "false");
            }

            if ((bootOptions & ConfigurationDataReset) == ConfigurationDataReset) //ConfigurationDataReset
            {
                if ((m_SrcBootCapability.GetProperty("ConfigurationDataReset").ToString()).CompareTo("false") == 0)
                {
                    throw new System.Exception("\nConfigurationDataReset not supported");
                }
                else
                {
                    m_BootSettingInstance.SetProperty("ConfigurationDataReset", "true");
                }
            }
            else
            {
                m_BootSettingInstance.SetProperty("ConfigurationDataReset", "false");
            }

            // The verbosity checks run in order, and the first matching mask decides the single
            // FirmwareVerbosity value.
            if ((bootOptions & FirmwareVerbosityQuiet) == FirmwareVerbosityQuiet) // FirmwareVerbosityQuiet
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("VerbosityQuiet").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nFirmwareVerbosityQuiet not supported");
                }
                m_BootSettingInstance.SetProperty("FirmwareVerbosity", "1");
            }
            else if ((bootOptions & FirmwareVerbosityVerbose) == FirmwareVerbosityVerbose) // FirmwareVerbosityVerbose
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("VerbosityVerbose").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nFirmwareVerbosityVerbose not supported");
                }
                m_BootSettingInstance.SetProperty("FirmwareVerbosity", "2");
            }
            else if ((bootOptions & FirmwareVerbosityScreen) == FirmwareVerbosityScreen) // FirmwareVerbosityScreen
            {
                if (string.Compare(m_SrcBootCapability.GetProperty("VerbosityScreenBlank").ToString(), "false", true) == 0)
                {
                    throw new System.Exception("\nFirmwareVerbosityScreen not supported");
                }
                m_BootSettingInstance.SetProperty("FirmwareVerbosity", "3");
            }
            else
            {
                m_BootSettingInstance.SetProperty("FirmwareVerbosity", "0");
            }

            // Reached only when every requested capability check passed; this one Put stores all
            // the flags set above.
            epr_BootSetting.Put(m_BootSettingInstance);
        }

        /// <summary>
        /// Calls SetBootConfigRole on the AMT boot service for boot configuration 0 with Role "1",
        /// and returns its ReturnValue parsed as uint. ExecuteRemoteControl runs this after the
        /// boot settings are written.
        /// </summary>
        private static uint Invok_SetBootConfigRole()
        {
            Intel.Management.Wsman.IManagedReference epr_BootService = WsmanOperation.GetInstance().WsmanConnection.NewReference("SELECT * FROM CIM_BootService WHERE Name='Intel(r) AMT Boot Service'");
            Intel.Management.Wsman.IManagedReference req_BootConfigSetting = WsmanOperation.GetInstance().WsmanConnection.NewReference("SELECT * FROM  CIM_BootConfigSetting WHERE InstanceID='Intel(r) AMT: Boot Configuration 0'");

            Intel.Management.Wsman.IManagedInstance methodInput = epr_BootService.CreateMethodInput("SetBootConfigRole");
            methodInput.SetProperty("BootConfigSetting", req_BootConfigSetting);
            methodInput.SetProperty("Role", "1");

            Intel.Management.Wsman.IManagedInstance BootConfigSettingMethodOutput = epr_BootService.InvokeMethod(methodInput);
            return uint.Parse(BootConfigSettingMethodOutput.GetProperty("ReturnValue").ToString());
        }

        /// <summary>
        /// Sends RequestPowerStateChange to the AMT power management service for the computer
        /// system named ManagedSystem. The command integer goes in as the PowerState text, and the
        /// ReturnValue comes back parsed as uint.
        /// </summary>
        private static uint Invok_PowerStateChange(int command)
        {
            Intel.Management.Wsman.IManagedReference epr_PMS = WsmanOperation.GetInstance().WsmanConnection.NewReference("SELECT * FROM CIM_PowerManagementService WHERE Name='Intel(r) AMT Power Management Service'");

            Intel.Management.Wsman.IManagedInstance methodInput = epr_PMS.CreateMethodInput("RequestPowerStateChange");
            
            methodInput.SetProperty("PowerState", command.ToString());

            Intel.Management.Wsman.IManagedReference epr_ManagedSystem = WsmanOperation.GetInstance().WsmanConnection.NewReference("SELECT * FROM CIM_ComputerSystem WHERE Name='ManagedSystem'");
            methodInput.SetProperty("ManagedElement", epr_ManagedSystem);

            Intel.Management.Wsman.IManagedInstance requestPowerStateChange_OUTPUT = epr_PMS.InvokeMethod(methodInput);
            return uint.Parse(requestPowerStateChange_OUTPUT.GetProperty("ReturnValue").ToString());
        }

        #endregion

        /// <summary>
        /// Applies a remote control operation and returns 0 on success or the first non-zero
        /// ReturnValue from a checked step. The special command, OEM parameter, boot options and
        /// command parameters start as NOP, NO_VALUE, 0 and NOP. So the boot source looked up is
        /// the one with InstanceID "0", and every optional boot flag is written as false.
        /// </summary>
        public static uint ExecuteRemoteControl(REMOTE_CONTROL_OPERATION operation)
        {
            int command = (int)operation;

            int specialCommand = NOP;
            int oemParameter = NO_VALUE;
            int bootOptions = 0;
            int specialCommandParameters = NOP;

            uint ReturnValue = 0;

            try
            {
                // With specialCommand NOP the lookup may yield null; the first ChangeBootOrder
                // call below passes false, so it sets no source from this reference.
                Intel.Management.Wsman.IManagedReference epr_BootSourceSetting = Get_req_BootSourceSettingEPR(specialCommand);

                //Code to call the change boot order.
                if ((ReturnValue = Invok_changeBootOrder(epr_BootSourceSetting, false)) != PT_STATUS_SUCCESS)
                {
                    return ReturnValue;
                }

                // PowerDown skips writing boot settings; every other command writes them before
                // the boot role is set.
                if (command != PowerDown)
                {
                    Put_BootSettingData(specialCommand, oemParameter, specialCommandParameters, bootOptions);
                }

                // A second ChangeBootOrder, this time passing the boot source, runs only for
                // special commands other than NOP and IntelOemCommand.
                switch (specialCommand)
                {
                    case NOP:
                    case IntelOemCommand:
                        break;
                    default:
                        if ((ReturnValue = Invok_changeBootOrder(epr_BootSourceSetting, true)) != PT_STATUS_SUCCESS)
                        {
                            return ReturnValue;
                        }
                        break;
                }

                if ((ReturnValue = Invok_SetBootConfigRole()) != PT_STATUS_SUCCESS)
                {
                    return ReturnValue;
                }
            }
            catch
            {
            }
            // SetBootOptions (33) stops after the boot configuration. Any other operation value is
            // sent as the requested power state, and that call's ReturnValue becomes the result.
            if (command != SetBootOptions)
            {
                if ((ReturnValue = Invok_PowerStateChange(command)) != PT_STATUS_SUCCESS)
                {
                    return ReturnValue;
                }
            }

            return ReturnValue;
        }

        /// <summary>
        /// Finds the power management service associated with the computer system named
        /// ManagedSystem and returns its PowerState, parsed as int and cast to the enum. The first
        /// association whose ServiceProvided is a CIM_PowerManagementService decides the result,
        /// and Other is returned if none is found. A non-numeric PowerState makes int.Parse throw.
        /// </summary>
        public static PowerState GetSystemPowerState()
        {
            PowerState PowerState = PowerState.Other;

            Intel.Management.Wsman.IManagedReference AmtManagedSystem = WsmanOperation.GetInstance().WsmanConnection.NewReference("SELECT * FROM CIM_ComputerSystem WHERE Name='ManagedSystem'");
            Intel.Management.Wsman.IManagedReference AssociationCIM_ComputerSystemPackage = WsmanOperation.GetInstance().WsmanConnection.NewReference("CIM_AssociatedPowerManagementService");
            // The selector on UserOfService limits the enumerated associations to services used by
            // the managed system.
            AssociationCIM_ComputerSystemPackage.AddSelector("UserOfService", AmtManagedSystem);

            IWsmanItem[] items = AssociationCIM_ComputerSystemPackage.Enumerate("http://schemas.dmtf.org/wbem/wsman/1/wsman/SelectorFilter");
            foreach (IWsmanItem item in items)
            {
                if (item.Object.GetProperty("ServiceProvided").IsA("CIM_PowerManagementService"))
                {
                    Intel.Management.Wsman.IManagedInstance pms = item.Object;

                    string strPowerState = pms.GetProperty("PowerState").ToString();

                    PowerState = (PowerState)int.Parse(strPowerState);

                    return PowerState;
                }
            }

            return PowerState;
        }
    }
}
