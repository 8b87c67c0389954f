/*
 * Reads the managed PC's power state and boot capabilities over the shared WS-Management client,
 * and changes its power, boot target and wireless radio. Each power and boot action ends in
 * Change, which invokes RequestPowerStateChange with a numeric state and casts the device's return
 * value to AmtCallStatus. The boot actions first go through Boot, which writes AMT_BootSettingData
 * and then starts or resets the PC. A WsmanException becomes CALL_FAILED, or null for
 * GetBootCapabilities, so callers see failures as results rather than exceptions.
 */
using System;
using System.Collections.Generic;

namespace ManageabilityStack
{
    /// <summary>Power state and power and boot actions of the managed PC</summary>
    public class AmtRemoteControl
    {
        /// <summary>Power states as shown; the order indexes the text table of the terminal</summary>
        public enum AmtPowerStates
        {
            On,
            Sleep,
            Hibernate,
            Off,
            MediaBootable,
            HardDriveBootable,
            NotAvailable
        }

        /// <summary>What the firmware can boot to; an Exist flag tells whether the device reports the capability</summary>
        public class BootCapabilities
        {
            public bool BiosSetup;
            public bool IdeRedirection;
            public bool SecureBoot;
            public bool ForceDiagnosticBootExist;
            public bool ForceDiagnosticBoot;
        }

        private const string PowerState = WsmanClient.CimSchema + "CIM_AssociatedPowerManagementService";
        private const string PowerService = WsmanClient.CimSchema + "CIM_PowerManagementService";
        private const string BootSettings = WsmanClient.AmtSchema + "AMT_BootSettingData";
        private const string Wireless = WsmanClient.AmtSchema + "AMT_WiFiPortConfigurationService";
        /// <summary>
        /// The owning system's Wsman client is assigned while connecting, before this object is
        /// built, so every call here goes through that one client.
        /// </summary>
        private readonly AmtSystem system;

        internal AmtRemoteControl(AmtSystem system)
        {
            this.system = system;
        }

        /// <summary>The power state; battery power and OS lockup are not reported by the device and stay false</summary>
        public AmtCallStatus GetSystemPowerStateEx(out AmtPowerStates state, out bool batteryPower, out bool osLockup)
        {
            // NotAvailable survives only when the Get throws, so a caller can tell a failed read
            // from a reported state.
            state = AmtPowerStates.NotAvailable;
            batteryPower = osLockup = false;
            try
            {
                // The device's PowerState text picks the enum: "2" gives On, "3" or "4" gives
                // Sleep, "7" gives Hibernate, and any other value, such as "8", falls to Off.
                switch (system.Wsman.Get(PowerState)["PowerState"])
                {
                    case "2": state = AmtPowerStates.On; break;
                    case "3":
                    case "4": state = AmtPowerStates.Sleep; break;
                    case "7": state = AmtPowerStates.Hibernate; break;
                    default: state = AmtPowerStates.Off; break;
                }
                return AmtCallStatus.SUCCESS;
            }
            catch (WsmanException)
            {
                return AmtCallStatus.CALL_FAILED;
            }
        }

        /// <summary>The boot capabilities; null when the device cannot be asked</summary>
        public BootCapabilities GetBootCapabilities()
        {
            try
            {
                Dictionary<string, string> values = system.Wsman.Get(WsmanClient.AmtSchema + "AMT_BootCapabilities");
                BootCapabilities capabilities = new BootCapabilities();
                // A missing key counts as false, so a device that omits a capability reads the
                // same as one reporting "false".
                capabilities.BiosSetup = values.ContainsKey("BIOSSetup") && values["BIOSSetup"] == "true";
                capabilities.IdeRedirection = values.ContainsKey("IDER") && values["IDER"] == "true";
                capabilities.SecureBoot = values.ContainsKey("SecureBoot") && values["SecureBoot"] == "true";
                // This flag keeps an absent key apart from one that is present but false, and the
                // next line reads the value only when the key exists.
                capabilities.ForceDiagnosticBootExist = values.ContainsKey("ForceDiagnosticBoot");
                capabilities.ForceDiagnosticBoot = capabilities.ForceDiagnosticBootExist && values["ForceDiagnosticBoot"] == "true";
                return capabilities;
            }
            catch (WsmanException)
            {
                return null;
            }
        }

        public AmtCallStatus PowerUp()
        {
            return Change(2);
        }

        public AmtCallStatus PowerDown()
        {
            return Change(8);
        }

        public AmtCallStatus Reset()
        {
            return Change(10);
        }

        public AmtCallStatus ResetToBiosSetup()
        {
            return Boot("BIOSSetup", "true");
        }

        /// <summary>Boots from the image redirected by IDE redirection: the CD, else the floppy</summary>
        public AmtCallStatus ResetToRedirectedMedia(bool cd)
        {
            // With cd false this sends UseIDER=true and IDERBootDevice=0; with cd true it sends
            // IDERBootDevice=1.
            return Boot("UseIDER", "true", "IDERBootDevice", cd ? "1" : "0");
        }

        public AmtCallStatus ResetToRedirectedCdSecureBoot()
        {
            return Boot("UseIDER", "true", "IDERBootDevice", "1", "SecureBoot", "true");
        }

        public AmtCallStatus ResetToDiagnostics()
        {
            return Boot("ForceDiagnosticBoot", "true");
        }

        /// <summary>Turns the wireless radio on or off</summary>
        public AmtCallStatus SetSoftRadio(bool on)
        {
            try
            {
                system.Wsman.Put(Wireless, new Dictionary<string, string> { { "WirelessEnabled", on ? "true" : "false" } });
                return AmtCallStatus.SUCCESS;
            }
            catch (WsmanException)
            {
                return AmtCallStatus.CALL_FAILED;
            }
        }

        /// <summary>Sets the boot settings for the next start, then starts the PC, or resets it when it is on</summary>
        private AmtCallStatus Boot(params string[] settings)
        {
            try
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                // Arguments pair as name then value, so ("UseIDER","true","IDERBootDevice","1")
                // becomes two entries. The i + 1 bound drops a trailing unpaired name, and a
                // repeated name keeps its last value.
                for (int i = 0; i + 1 < settings.Length; i += 2)
                {
                    values[settings[i]] = settings[i + 1];
                }
                // The settings are written before the power request so they are in place when the
                // PC next starts.
                system.Wsman.Put(BootSettings, values);
                // The state is read again here: a PC reporting "2" is reset with 10, and any other
                // state is started with 2.
                return Change(system.Wsman.Get(PowerState)["PowerState"] == "2" ? 10 : 2);
            }
            catch (WsmanException)
            {
                return AmtCallStatus.CALL_FAILED;
            }
        }

        private AmtCallStatus Change(int powerState)
        {
            try
            {
                // The Invoke result is cast straight to AmtCallStatus, so a device code outside
                // the named members arrives as its bare number.
                return (AmtCallStatus)(int)system.Wsman.Invoke(PowerService, "RequestPowerStateChange", "PowerState", powerState.ToString());
            }
            catch (WsmanException)
            {
                return AmtCallStatus.CALL_FAILED;
            }
        }
    }
}
