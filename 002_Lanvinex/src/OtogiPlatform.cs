public partial class Constant
{
    /// <summary>
    /// Platform kinds; None (0) is the default of an unset value.
    /// </summary>
    public enum OtogiPlatform
    {
        None            = 0,
        WebGL           = 1,
        Android         = 2,
        TorvatraEmulator     = 3,
        TorvatraAndroid = 4,
    }
}
