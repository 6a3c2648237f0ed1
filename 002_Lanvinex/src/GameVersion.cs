public partial class Constant
{
    /// <summary>
    /// アプリのバージョン
    /// </summary>
    public enum GameVersion
    {
        /// <summary>
        /// Unknown is 0; Normal builds take odd values and Adult builds even ones, paired per
        /// platform.
        /// </summary>
        Unknown = 0,
        NormalPc = 1,
        AdultPc = 2,
        NormalSp = 3,
        AdultSp = 4,
        NormalEmulator = 5,
        AdultEmulator = 6,
        NormalSpBrowser = 7,
        AdultSpBrowser = 8,
    }
}
