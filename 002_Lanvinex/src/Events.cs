public partial class Constant
{
    #region 旧EventManager
    /// <summary>
    /// イベントの種類
    /// </summary>
    public enum Events
    {
        // ユーザーレベル
        PlayerLevel = 1,        

        // モンスターレベル
        MonsterLevel,       

        // モンスター進化
        MonsterEvolution,   

        // スキル対象者
        SkillVictim,        

        // スキルレベル
        SkillLevel,         

        // 敵撃破数
        EnemyKill,          

        // ガチャ回数
        GachaRoll,          

        // 所持クエスト踏破数
        TotalQuestVictory,  

        // モンスター強化
        MonsterEnhance,     

        // 防具錬成
        Craft,              

        // 日ミッション終了
        DailyMissionEnd,    

        // 週ミッション終了
        WeeklyMissionEnd,   

        // クエスト踏破数(1回のみ)
        SingleQuestVictory, 

        // アイテム錬成
        CraftItem,          

        // 料理錬成
        CraftFood,          

        // 武防錬成
        CraftEquipment,     

        // チュートリアルアクション
        TutorialAction,     

        // チュートリアルページング
        TutorialPage,       

        // スキル強化
        SkillEnhance,       

        // アイテム使用
        UseItem,            

        // 料理使用
        UseFood,            

        // アイテム集め
        CollectItems,       

        // タワーレベル到達
        ClearTowerLevel
    }
    #endregion
}
