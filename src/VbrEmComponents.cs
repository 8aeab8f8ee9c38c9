namespace Cyleno.Setup.EMSetup
{
    /// <summary>
    /// Product indices of the setup: 0 is the catalog service, 1 the Enterprise Manager and 2 the
    /// Cloud Connect portal.
    /// </summary>
    public enum VbrEmComponents
    {
        VBREM = 1
    }
}
