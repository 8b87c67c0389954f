namespace ManageabilityStack
{
    /// <summary>Which redirection interfaces of the device are enabled</summary>
    public class AmtSecurityAdmin
    {
        /// <summary>The interfaces; the redirection service's EnabledState is 32768 plus 1 for IDE-R and 2 for SOL</summary>
        public class EnabledInterfaces
        {
            public bool SerialOverLAN;
            public bool IdeRedirection;
        }

        private const string Service = WsmanClient.AmtSchema + "AMT_RedirectionService";
        private readonly AmtSystem system;

        internal AmtSecurityAdmin(AmtSystem system)
        {
            this.system = system;
        }

        /// <summary>The enabled interfaces; null when the device cannot be asked</summary>
        public EnabledInterfaces GetEnabledInterfaces()
        {
            try
            {
                int state = int.Parse(system.Wsman.Get(Service)["EnabledState"]);
                return new EnabledInterfaces { IdeRedirection = (state & 1) != 0, SerialOverLAN = (state & 2) != 0 };
            }
            catch (WsmanException)
            {
                return null;
            }
        }

        public AmtCallStatus SetEnabledInterfaces(EnabledInterfaces interfaces)
        {
            int state = 32768 + (interfaces.IdeRedirection ? 1 : 0) + (interfaces.SerialOverLAN ? 2 : 0);
            try
            {
                return (AmtCallStatus)(int)system.Wsman.Invoke(Service, "RequestStateChange", "RequestedState", state.ToString());
            }
            catch (WsmanException)
            {
                return AmtCallStatus.CALL_FAILED;
            }
        }
    }
}
