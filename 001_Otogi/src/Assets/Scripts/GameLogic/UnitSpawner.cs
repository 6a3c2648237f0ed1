/*
 * Creates every maze unit. CreateUnit instantiates the prefab, gives it an increasing id, places
 * it on its logic map point and sets its sprite and sound. It then records the unit in Units,
 * passes it to UnitLogic and announces it through OnUnitSpawned. Initialize must run first, since
 * CreateUnit and LogicMap use the references it stores. Each frame, Update tops the lights back up
 * to three, and each time 40 seconds of frame time have built up it sends a new Cosette far from
 * the player. FindSpawnPoint supplies all positions: it picks at random among free, spawn-allowed
 * points at a minimum Manhattan distance from the player.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.GameVisualization;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.GameLogic
{
    /// <summary>
    /// Creates the maze's units (the player, Cosettes, the boss, blockers, lights, doors) on the logic map and in the
    /// scene, hands them to UnitLogic, and as the game runs keeps lights on the map and sends a new Cosette now and then.
    /// </summary>
    public class UnitSpawner
    {
        /// <summary>
        /// Whenever fewer lights than this are on the map, Update tries to add more.
        /// </summary>
        private const int lightsOnMap = 3;
        /// <summary>
        /// Step times stored in GameUnit.StepTime for lights, blockers and ordinary Cosettes.
        /// </summary>
        private const float lightStepTime = 100f;
        private const float blockerStepTime = 40f;
        private const float enemyStepTime = 30f;
        /// <summary>
        /// Seconds of Time.deltaTime between Cosette spawn attempts.
        /// </summary>
        private const float enemySpawnInterval = 40f;
        /// <summary>
        /// Minimum Manhattan distance from the player for new Cosettes and the boss.
        /// </summary>
        private const int enemySpawnDistance = 10;
        /// <summary>
        /// Half the side of a guard's square territory: a Cosette that appears at (20, 12) guards x
        /// 15 to 25 and y 7 to 17.
        /// </summary>
        private const int territoryRadius = 5;
        /// <summary>
        /// The boss starts with step time 30; AddAcceleration is given 0.5 and a floor of 10.
        /// </summary>
        private const float bossStepTime = 30f;
        private const float bossAcceleration = 0.5f;
        private const float bossMinStepTime = 10f;

        /// <summary>
        /// Each ordinary Cosette gets one of these at random.
        /// </summary>
        private static readonly SpriteTypes[] cosetteSprites =
        {
            SpriteTypes.CosetteRed, SpriteTypes.CosetteBlue, SpriteTypes.CosetteGreen, SpriteTypes.CosettePurple
        };

        private Transform parent;
        private MapManager mapManager;
        private TextureManager textureManager;
        private UnitLogic unitLogic;
        private GameUnit unitPrefab;
        private readonly Subject<GameUnit> onUnitSpawned = new Subject<GameUnit>();
        /// <summary>
        /// Gives each created unit its own id, counting from 0.
        /// </summary>
        private int nextId;
        /// <summary>
        /// Counts Cosette spawns that found a point; its parity picks the kind of Cosette.
        /// </summary>
        private int spawnedEnemies;
        private float enemySpawnTimer;

        public IObservable<GameUnit> OnUnitSpawned { get { return onUnitSpawned; } }
        public List<GameUnit> Units { get; } = new List<GameUnit>();
        public GameUnit PlayerUnit { get; private set; }
        public SpriteTypes PlayerSprite { get; set; }
        public SoundManager SoundManager { get; private set; }
        /// <summary>
        /// Goes through mapManager, so it is only usable after Initialize.
        /// </summary>
        public LogicMap LogicMap { get { return mapManager.LogicMap; } }

        public void Initialize(Transform parent, MapManager mapManager, SoundManager soundManager, TextureManager textureManager,
            UnitLogic unitLogic, GameUnit unitPrefab)
        {
            this.parent = parent;
            this.mapManager = mapManager;
            this.SoundManager = soundManager;
            this.textureManager = textureManager;
            this.unitLogic = unitLogic;
            this.unitPrefab = unitPrefab;
        }

        public GameUnit CreateUnit(Coord position, PathPointState unitType, float stepTime)
        {
            var unit = UnityEngine.Object.Instantiate(unitPrefab);
            unit.Parent = parent;
            unit.Id = nextId++;
            unit.UnitType = unitType;
            // The unit keeps its own copy of the position, so later changes to the caller's Coord
            // do not move it.
            unit.Position = new Coord(position);
            unit.StepTime = stepTime;
            // -1 means no point holds this unit as a visitor; RemoveUnit leaves a point only when
            // the index differs.
            unit.VisitorIndex = -1;
            unit.LogicMap = LogicMap;
            unit.TextureManager = textureManager;
            unit.SpriteType = GetSpriteType(unitType);
            unit.Initialize(mapManager);
            LogicMap.GetPoint(unit.Position).MoveTo(unit);

            switch (unitType)
            {
                case PathPointState.Door:
                case PathPointState.Light:
                    // Doors and lights are static single-sheet sprites; every other type is drawn
                    // through VisualUpdate.
                    unit.IsStatic = true;
                    unit.IsSingleSpriteSheet = true;
                    unit.InitializeVisualData(unit.Position, unitType == PathPointState.Door);
                    break;
                default:
                    unit.VisualUpdate();
                    break;
            }

            if (PathPoint.IsEnemyPoint(unitType))
            {
                // Enemies carry a looping sound that starts at volume 0; SoundVolume keeps the
                // sound-effect volume.
                unit.SoundVolume = Global.AudioMng.SE.volume;
                unit.AudioSource.clip = SoundManager.GetCosetteSE();
                unit.AudioSource.loop = true;
                unit.AudioSource.volume = 0f;
                unit.AudioSource.Play();
            }

            if (unitType == PathPointState.PlayerUnit)
            {
                PlayerUnit = unit;
            }

            // The unit is added to Units before UnitLogic subscribes and OnUnitSpawned fires, so
            // listeners already find it in the list.
            Units.Add(unit);
            unitLogic.AddUnit(unit);
            onUnitSpawned.OnNext(unit);
            return unit;
        }

        /// <summary>
        /// Puts count blockers on free points; every third one walks to and fro on a path to another free point.
        /// </summary>
        public void SpawnBlockingUnits(int count)
        {
            for (var i = 0; i < count; i++)
            {
                // When no free point is left, the whole loop stops, so fewer than count blockers
                // may be placed.
                var position = FindSpawnPoint(0);
                if (position == null)
                {
                    return;
                }

                // Indices 2, 5, 8 and so on try to become walkers, e.g. count 7 gives up to two
                // walkers, at i 2 and 5.
                if (i % 3 == 2)
                {
                    // Without a destination or a constant path, this blocker falls back to a
                    // standing blocker at the same position.
                    var destination = FindSpawnPoint(0);
                    var pathFinder = new PathFinder();
                    if (destination != null && pathFinder.GenerateConstantPath(position, destination, LogicMap))
                    {
                        var walker = CreateUnit(position, PathPointState.MovingBlocker, blockerStepTime);
                        // The path computed here is handed to the walker's own PathFinder.
                        walker.PathFinder.ConstantPath = pathFinder.ConstantPath;
                        continue;
                    }
                }

                CreateUnit(position, PathPointState.Blocker, blockerStepTime);
            }
        }

        /// <summary>
        /// The boss (Fantine) enters far from the player and speeds up as she goes.
        /// </summary>
        public void ProcessBossSpawn()
        {
            // If no point is far enough from the player, no boss appears on this call.
            var position = FindSpawnPoint(enemySpawnDistance);
            if (position == null)
            {
                return;
            }

            var boss = CreateUnit(position, PathPointState.DestinationTypeWithAccelerationEnemy, bossStepTime);
            boss.AddAcceleration(bossAcceleration, bossMinStepTime);
        }

        public void Update()
        {
            var lights = 0;
            foreach (var unit in Units)
            {
                if (unit.UnitType == PathPointState.Light)
                {
                    lights++;
                }
            }

            // e.g. with one light left, two are attempted; a failed search just means fewer lights
            // this frame, and the next frame tries again.
            for (; lights < lightsOnMap; lights++)
            {
                var position = FindSpawnPoint(0);
                if (position != null)
                {
                    CreateUnit(position, PathPointState.Light, lightStepTime);
                }
            }

            // e.g. at 60 frames per second the timer passes 40 after about 2400 frames.
            enemySpawnTimer += Time.deltaTime;
            if (enemySpawnTimer < enemySpawnInterval)
            {
                return;
            }

            // The timer restarts even if SpawnEnemy finds no point, so the next attempt waits a
            // full interval.
            enemySpawnTimer = 0f;
            SpawnEnemy();
        }

        public void RemoveUnit(GameUnit unit)
        {
            // Only a unit still on a point is taken off it, and -1 is written back so a second
            // call does not leave the point again.
            if (unit.VisitorIndex != -1)
            {
                LogicMap.GetPoint(unit.Position).Leave(unit.VisitorIndex);
                unit.VisitorIndex = -1;
            }

            // Disposing stops the unit's logic and contact subscriptions before it is hidden and
            // dropped from the list.
            unit.LogicUpdateDisposable.Dispose();
            unit.HideUnit();
            Units.Remove(unit);
        }

        /// <summary>
        /// A new Cosette: every other one guards the territory around the point where she appears.
        /// </summary>
        private void SpawnEnemy()
        {
            var position = FindSpawnPoint(enemySpawnDistance);
            if (position == null)
            {
                return;
            }

            // Post-increment: the 1st, 3rd, 5th Cosettes (counter 0, 2, 4) guard a territory, and
            // the 2nd, 4th and so on chase the player.
            if (spawnedEnemies++ % 2 == 1)
            {
                CreateUnit(position, PathPointState.DestinationTypeEnemy, enemyStepTime);
                return;
            }

            var guard = CreateUnit(position, PathPointState.TerritoryTypeEnemy, enemyStepTime);
            // The territory's centre is a copy of the spawn point.
            guard.TerritoryCenter = new Coord(position);
            guard.Territory = new Territory
            {
                LeftX = position.x - territoryRadius,
                RightX = position.x + territoryRadius,
                UpY = position.y - territoryRadius,
                DownY = position.y + territoryRadius,
            };
        }

        /// <summary>
        /// A random free point where spawning is allowed, at least minDistance steps from the player; null if none.
        /// </summary>
        private Coord FindSpawnPoint(int minDistance)
        {
            // Scans the whole map on every call, so the cost grows with width times height.
            var candidates = new List<Coord>();
            var size = LogicMap.MapSize;

            for (var x = 0; x < size.x; x++)
            {
                for (var y = 0; y < size.y; y++)
                {
                    var point = LogicMap.Map[x, y];
                    // Points where spawning is not allowed, or where something already stands, are
                    // skipped.
                    if (!LogicHelper.IsSpawnAvailable(point) || LogicHelper.IsOccupied(point))
                    {
                        continue;
                    }

                    // With the player at (4, 4) and minDistance 10, (7, 9) at distance 8 is
                    // skipped while (9, 10) at distance 11 is kept; with no player, every free
                    // point qualifies.
                    if (PlayerUnit != null && Math.Abs(PlayerUnit.Position.x - x) + Math.Abs(PlayerUnit.Position.y - y) < minDistance)
                    {
                        continue;
                    }

                    candidates.Add(new Coord(x, y));
                }
            }

            // Random.Range with int bounds excludes the maximum, so every candidate is equally
            // likely.
            return candidates.Count == 0 ? null : candidates[Random.Range(0, candidates.Count)];
        }

        private SpriteTypes GetSpriteType(PathPointState unitType)
        {
            switch (unitType)
            {
                case PathPointState.PlayerUnit:
                    // The player gets whatever PlayerSprite holds at the moment it is created.
                    return PlayerSprite;
                case PathPointState.DestinationTypeWithAccelerationEnemy:
                    return SpriteTypes.Fantine;
                case PathPointState.DestinationTypeEnemy:
                case PathPointState.TerritoryTypeEnemy:
                    // Each ordinary Cosette draws its colour on its own, so repeats are possible.
                    return cosetteSprites[Random.Range(0, cosetteSprites.Length)];
                case PathPointState.Blocker:
                    return SpriteTypes.OldMan;
                case PathPointState.MovingBlocker:
                    return SpriteTypes.Acorn;
                case PathPointState.Door:
                    return SpriteTypes.Door;
                default:
                    // Light and any other unlisted type fall back to the light sprite.
                    return SpriteTypes.Light;
            }
        }
    }
}
