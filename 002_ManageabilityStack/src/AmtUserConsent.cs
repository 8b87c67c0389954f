using System;
using System.Collections.Generic;

namespace ManageabilityStack
{
    /// <summary>
    /// The user consent (opt-in) of the managed PC: whether a redirection needs the user's consent, and
    /// the request in which the PC shows a six-digit code that the operator sends back.
    /// </summary>
    public class AmtUserConsent
    {
        /// <summary>What needs consent; ordered None &lt; KVM &lt; All as the device reports them</summary>
        public enum OptInRequiredValues : uint
        {
            None = 0,
            KVM = 1,
            All = 0xFFFFFFFF
        }

        /// <summary>The request's state as the device reports it; CodeEntered is the code shown and awaited</summary>
        public enum OptInStates
        {
            NotStarted = 0,
            Requested = 1,
            CodeEntered = 2,
            KVMComplete = 3,
            AllComplete = 4
        }

        private const string Service = WsmanClient.IpsSchema + "IPS_OptInService";
        private const string Screen = WsmanClient.IpsSchema + "IPS_ScreenSettingData";
        private readonly AmtSystem system;
        private Dictionary<string, string> cache;

        internal AmtUserConsent(AmtSystem system)
        {
            this.system = system;
        }

        /// <summary>Makes the next read ask the device again</summary>
        public void ClearCache()
        {
            cache = null;
        }

        /// <summary>Null when the device cannot be asked</summary>
        public OptInRequiredValues? OptInRequired
        {
            get { string value = Read("OptInRequired"); return value == null ? (OptInRequiredValues?)null : (OptInRequiredValues)UInt32.Parse(value); }
        }

        /// <summary>Null when the device cannot be asked</summary>
        public OptInStates? OptInState
        {
            get { string value = Read("OptInState"); return value == null ? (OptInStates?)null : (OptInStates)Int32.Parse(value); }
        }

        /// <summary>Asks the PC to show a code; true when it does</summary>
        public bool StartOptIn()
        {
            return Call("StartOptIn");
        }

        public bool CancelOptIn()
        {
            return Call("CancelOptIn");
        }

        /// <summary>Sends the code the user read on the PC's screen; false when the device refuses it</summary>
        public bool SendUserCode(uint code)
        {
            return Call("SendOptInCode", "OptInCode", code.ToString("000000"));
        }

        /// <summary>Shows the code on the PC's next screen</summary>
        public bool SwitchSpriteMonitor()
        {
            try
            {
                Dictionary<string, string> screen = system.Wsman.Get(Screen);
                int next = (Int32.Parse(screen["DefaultScreen"]) + 1) % Math.Max(1, Int32.Parse(screen["ScreenCount"]));
                system.Wsman.Put(Screen, new Dictionary<string, string> { { "DefaultScreen", next.ToString() } });
                return true;
            }
            catch (WsmanException)
            {
                return false;
            }
        }

        private string Read(string property)
        {
            try
            {
                if (cache == null)
                {
                    cache = system.Wsman.Get(Service);
                }
                return cache[property];
            }
            catch (WsmanException)
            {
                return null;
            }
        }

        private bool Call(string method, params string[] arguments)
        {
            ClearCache();
            try
            {
                return system.Wsman.Invoke(Service, method, arguments) == 0;
            }
            catch (WsmanException)
            {
                return false;
            }
        }
    }
}
