/*
 * Holds the game map. InitializeGameMap works out the grid size from the configured pixel size and
 * the cell prefab's size, creates the visual and logic maps, and sizes the logic map. SetMapPoint
 * then writes cell states into that logic map, so it needs InitializeGameMap to have run first;
 * until then LogicMap is null.
 */
using Assets.Scripts;
using Assets.Scripts.GameLogic;
using Assets.Scripts.GameVisualization;
using UnityEngine;


public class MapManager : MonoBehaviour
{
    public VisualMap VisualMap { get; private set; }

    public LogicMap LogicMap { get; private set; }

    public Coord MapSize { get; private set; }

    public Coord MapSizeInPixels { get => this.mapSizeInPixels; }

    public Vector2 MapCellSize { get; private set; }


    [SerializeField]
    private Coord mapSizeInPixels;
    [SerializeField]
    private Transform visibleMapParent;

    /// <summary>
    /// 見えるマップを構成するGameObjectのPrefab
    /// </summary>
    [SerializeField]
    private GameObject pointPrefab;
    

    public void InitializeGameMap()
    {
        
        // セルのprefabの大きさ
        var cellSize = this.pointPrefab.GetComponent<RectTransform>().sizeDelta;

        //マップのピクセルサイズをセルの大きさで割りマップの表示サイズを取得
        MapSize = new Coord(this.mapSizeInPixels.x / cellSize.x, this.mapSizeInPixels.y / cellSize.y);

        VisualMap = new VisualMap();
        LogicMap = new LogicMap();

        //初期化
        LogicMap.Initialize(MapSize);

        // MapCellSize is fixed at 80x60 here, whatever size the prefab has.
        MapCellSize  = new Vector2(80, 60);
    }

    public void SetMapPoint(Coord position, PathPointState state)
    {
        // 地図を編集するときずっと塗っていても 消す機能が無い為戻っちゃうので
        // 編集したい場合は00(床)で塗って編集して下さい

        if (state == 0)
        {
            state = PathPointState.Path;
        }

        // 整合性チェック
        if (
            state != PathPointState.Path &&
            state != PathPointState.Blocked &&
            state != PathPointState.Door)
        {
            // A state other than Path, Blocked or Door leaves the map unchanged.
            return;
        }

        // 地図情報変更
        LogicMap.SetPoint(position, state);
    }
}
