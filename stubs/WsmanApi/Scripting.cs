// Stand-in for the WS-Management scripting library's one member that 003 uses: the callback type of
// WirelessControl's BeginStart and BeginStop.
namespace Intel.Wsman.Scripting
{
    /// <summary>Called when a started operation has run; its argument is the operation's result.</summary>
    public delegate void BeginRunHandle(object result);
}
