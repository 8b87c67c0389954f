/*
 * Switches the device's redirection listener on or off by writing one property of its redirection
 * service through the system's WS-Management client.
 */
using System.Collections.Generic;

namespace ManageabilityStack
{
    /// <summary>The device's redirection service: whether it listens on the redirection port</summary>
    public class AmtRedirection
    {
        private const string Service = WsmanClient.AmtSchema + "AMT_RedirectionService";
        private readonly AmtSystem system;

        internal AmtRedirection(AmtSystem system)
        {
            this.system = system;
        }

        public AmtCallStatus SetRedirectionListenerState(bool enabled)
        {
            try
            {
                system.Wsman.Put(Service, new Dictionary<string, string> { { "ListenerEnabled", enabled ? "true" : "false" } });
                return AmtCallStatus.SUCCESS;
            }
            catch (WsmanException)
            {
                // Only WsmanException becomes CALL_FAILED; any other exception from Put reaches
                // the caller.
                return AmtCallStatus.CALL_FAILED;
            }
        }
    }
}
