/*
 * Applies a clicked map point to the scene, but only while the scene's Edit flag is on. If Blocked
 * is the selected object, clicking a Blocked point clears it to Path. Otherwise the point becomes
 * the selected object. GameManager must already be assigned.
 */
using Assets.Scripts.GameLogic;
using Assets.Scripts.GameVisualization;

public static class ConstructionContractor
{
    public static GameScene GameManager { get; set; }

    public static PathPointState ConstructedObject { get; set; }

    public static void ProcessConstructionInput(VisualPathPoint point)
    {
        //建築・掘削モード使用中
        if (!GameManager.Edit)
        {
            return;
        }
        //掘削モードで障害物を削除（Blocked以外は削除しない）
        if (point.State == PathPointState.Blocked
            && ConstructedObject == PathPointState.Blocked)
        {
            // With Blocked selected, clicking a Blocked point toggles it off instead of writing
            // Blocked again.
            GameManager.SetMapPointState(point.Position, PathPointState.Path);
            return;
        }

        //対象のポイントを建築モードで指定されたものに設定
        GameManager.SetMapPointState(point.Position, ConstructedObject);
    }
}
