/*
 * Reads and writes the target's KVM redirection and screen settings over the shared WS-Management
 * connection. Updates are read-modify-write: a fresh reference is built from a selector, the
 * instance is fetched, properties are set as strings and the instance is Put back. Each
 * int-returning method returns 0 whenever it finishes. EnableKVMPorts instead passes on the
 * ReturnValue of the RequestStateChange call. GetCapabilities combines the access point's
 * EnabledState with the port 5900 flag into one KVM_STATE, and EnableKVMPorts splits a KVM_STATE
 * back into those two settings.
 */
using System;
using Intel.Management.Wsman;
using Intel.Manageability.KVM;
using static Intel.Manageability.KVM.Configuration;

namespace KVMControlApplication
{
    /// <summary>
    /// The target's KVM settings over WS-Management: the KVM redirection service access point (enabled, 2;
    /// disabled, 3; enabled on the standard port only, 6), its settings (port 5900, opt-in policy and
    /// timeout, session timeout, RFB password) and the default screen. Every call returns 0 on success.
    /// </summary>
    public static class KVMWsman
    {
        private const string KVM_SAP = "SELECT * FROM CIM_KVMRedirectionSAP WHERE Name='KVM Redirection Service Access Point'";
        private const string KVM_SETTINGS = "SELECT * FROM IPS_KVMRedirectionSettingData WHERE InstanceID='Intel(r) KVM Redirection Settings'";
        private const string SCREEN_SETTINGS = "SELECT * FROM IPS_ScreenSettingData WHERE InstanceID='Intel(r) Screen Settings'";

        /// <summary>
        /// A new reference is made on every call, so nothing is cached and each read goes to the
        /// target.
        /// </summary>
        private static IManagedReference Reference(string query)
        {
            return WsmanOperation.GetInstance().WsmanConnection.NewReference(query);
        }

        /// <summary>Makes the next of the target's screens the one that shows</summary>
        public static int ChangeDefaultScreen()
        {
            // Wraps to the first screen. For example, with current 1 and 2 screens, (1 + 1) % 2
            // gives 0.
            int current = int.Parse(Reference(SCREEN_SETTINGS).Get().GetProperty("DefaultScreen").ToString());
            int screens = WsmanOperation.GetInstance().GetNumberOfScreens();
            return ChangeDefaultScreen((VISIBLE_SCREEN)((current + 1) % screens));
        }

        public static int ChangeDefaultScreen(VISIBLE_SCREEN defaultScreen)
        {
            // The whole instance is fetched and Put back, so properties not set here keep their
            // values on the target.
            IManagedReference reference = Reference(SCREEN_SETTINGS);
            IManagedInstance settings = reference.Get();
            settings.SetProperty("DefaultScreen", ((int)defaultScreen).ToString());
            reference.Put(settings);
            return 0;
        }

        public static int GetCapabilities(out KVMCapabilities capabilities)
        {
            capabilities = new KVMCapabilities();
            string state = Reference(KVM_SAP).Get().GetProperty("EnabledState").ToString();
            IManagedInstance settings = Reference(KVM_SETTINGS).Get();
            // Only the exact text "true" counts as enabled.
            bool standardPort = settings.GetProperty("Is5900PortEnabled").ToString() == "true";
            // Maps state 2 with port 5900 on to ENABLE, and 2 with it off to
            // REDIRECTION_ENABLE_ONLY. State 6 with the port on becomes DEFAULT_PORT_ENABLE_ONLY.
            // Anything else, including 3 or 6 with the port off, becomes DISABLED.
            if (state == "2")
                capabilities.kvmState = standardPort ? KVM_STATE.KVM_STATE_ENABLE : KVM_STATE.KVM_REDIRECTION_ENABLE_ONLY;
            else if (state == "6" && standardPort)
                capabilities.kvmState = KVM_STATE.KVM_DEFAULT_PORT_ENABLE_ONLY;
            else
                capabilities.kvmState = KVM_STATE.KVM_STATE_DISABLED;
            capabilities.optInPolicyEnable = settings.GetProperty("OptInPolicy").ToString() == "true";
            // uint.Parse throws on empty, negative or non-numeric text.
            capabilities.optInPolicyTimeout = uint.Parse(settings.GetProperty("OptInPolicyTimeout").ToString());
            capabilities.tcpSessionTimeout = uint.Parse(settings.GetProperty("SessionTimeout").ToString());
            capabilities.rfbPassword = settings.GetProperty("RFBPassword").ToString();
            capabilities.visibleScreen = (VISIBLE_SCREEN)int.Parse(Reference(SCREEN_SETTINGS).Get().GetProperty("DefaultScreen").ToString());
            return 0;
        }

        /// <summary>Writes the opt-in policy, the timeouts, a new RFB password (when one is given) and the screen</summary>
        public static int SetCapabilities(KVMCapabilities capabilities)
        {
            IManagedReference reference = Reference(KVM_SETTINGS);
            IManagedInstance settings = reference.Get();
            settings.SetProperty("OptInPolicy", capabilities.optInPolicyEnable ? "true" : "false");
            // With the policy off, the timeout is not written and the target keeps its previous
            // value.
            if (capabilities.optInPolicyEnable)
                settings.SetProperty("OptInPolicyTimeout", capabilities.optInPolicyTimeout.ToString());
            settings.SetProperty("SessionTimeout", capabilities.tcpSessionTimeout.ToString());
            // A null or empty password leaves the target's RFB password unchanged.
            if (!String.IsNullOrEmpty(capabilities.rfbPassword))
                settings.SetProperty("RFBPassword", capabilities.rfbPassword);
            reference.Put(settings);
            // The KVM settings are stored first; the screen change then supplies the return value.
            return ChangeDefaultScreen(capabilities.visibleScreen);
        }

        /// <summary>Turns KVM on the standard port (5900) and on the redirection port on or off</summary>
        public static uint EnableKVMPorts(KVM_STATE state)
        {
            IManagedReference reference = Reference(KVM_SETTINGS);
            IManagedInstance settings = reference.Get();
            // Port 5900 is switched on for ENABLE and DEFAULT_PORT_ENABLE_ONLY, and off for every
            // other state, including REDIRECTION_ENABLE_ONLY.
            settings.SetProperty("Is5900PortEnabled", (state == KVM_STATE.KVM_STATE_ENABLE || state == KVM_STATE.KVM_DEFAULT_PORT_ENABLE_ONLY) ? "true" : "false");
            reference.Put(settings);
            IManagedReference sap = Reference(KVM_SAP);
            IManagedInstance input = sap.CreateMethodInput("RequestStateChange");
            // DISABLED requests 3, DEFAULT_PORT_ENABLE_ONLY requests 6 and every other state
            // requests 2. The port flag was already Put above, whatever this request returns.
            input.SetProperty("RequestedState", state == KVM_STATE.KVM_STATE_DISABLED ? "3" : state == KVM_STATE.KVM_DEFAULT_PORT_ENABLE_ONLY ? "6" : "2");
            return uint.Parse(sap.InvokeMethod(input).GetProperty("ReturnValue").ToString());
        }
    }
}
