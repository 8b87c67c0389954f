namespace ManageabilityControls
{
    /// <summary>
    /// Constants of the Windows API that the forms use.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>Window class style: the title bar's close button is disabled.</summary>
        internal const int CS_NOCLOSE = 0x0200;
    }
}
