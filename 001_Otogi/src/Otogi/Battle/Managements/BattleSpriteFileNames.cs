namespace Otogi.Battle.Managements
{
    /// <summary>
    /// バトルで使うスプライトシートの名前（Global.ResourceMng.Keep のキー、BattlePreloadManager が読み込む）
    /// </summary>
    public static class BattleSpriteFileNames
    {
        public const string Basic = "Basic";
        public const string Pop = "Pop";
        public const string Etc = "Etc";
        public const string Number = "Number";
    }

    // The sheets name their sprites by number; the numbers below are the places these sprites take in their sheet.
    // The sheets are not in the repository, so the numbers are chosen clear of the ones the code names as literals.

    /// <summary>Basicシートのスプライト</summary>
    public enum BasicType
    {
        BallonAudraWindow = 225,
        BallonAudraWindowMask = 226,
        BallonAudraWindowMaskRed = 227,
        ItemButtonOpen = 242,
        ItemButtonClose = 243,
    }

    /// <summary>Basicシートの、ステージ初回ミッションのスプライト</summary>
    public enum StageFirstBasicType
    {
        Mission1Image = 228,
        Mission2Image = 229,
        Mission2BackImage = 230,
        Mission2ClearImage = 231,
        BgImage2 = 232,
    }

    /// <summary>Popシートのスプライト</summary>
    public enum PopBasic
    {
        BasicPop = 21,
        SwitchButtonAuraLeft = 22,
        SwitchButtonAuraRight = 23,
    }

    /// <summary>Etcシートのスプライト（0から14は吹き出し）</summary>
    public enum EtcType
    {
        AuraBallon = 15,
        MissionBarBackImage = 16,
        MissionBarHandlerImage = 17,
    }
}
