/*
 * Moves a sprite cell by cell over a grid logic map and tweens it to the matching pixel position.
 * LogicUpdate adds frame time to a timer; when the timer reaches StepTime it raises
 * OnUnitLogicUpdate, may shorten StepTime, then calls VisualUpdate. MakeAStep(bool) finds the
 * neighbour cell in Direction and checks bounds, blocked cells and blockers. It then claims a
 * visitor slot through LogicHelper.TryMoveToNextPoint, which calls MakeAStep(Coord) to update
 * Direction and Position. StepTime must be set before Initialize, and Initialize must run before
 * any update, since it creates the subjects and reads the map's sizes.
 */
using DG.Tweening;
using UnityEngine;
using UniRx;
using Assets.Scripts.GameVisualization;

namespace Assets.Scripts.GameLogic
{
    public class GameUnit : AnimatedSprite
    {
        [SerializeField]
        private AudioSource audioSource;
        /// <summary>
        /// The timer grows by 100 per second, so StepTime is in hundredths of a second: a StepTime
        /// of 50 fires every 0.5 s.
        /// </summary>
        private const float unitUpdateSpeed = 100f;
        private UnitStepDirections direction;
        private Coord mapSizeInPixels;
        private Vector2 mapCellSize;
        private float updateTimer;
        private float acceleration;
        private float minStepTime;
        private bool hasAcceleration;

        public PathFinder PathFinder { get; private set; }
        public LogicMap LogicMap { get; set; }
        public Territory Territory { get; set; }
        public PathPointState UnitType { get; set; }
        public Coord Position { get; set; }
        public float StepTime { get; set; }
        /// <summary>
        /// Index of the slot this unit holds in the LogicMapPoint at Position; LogicMapPoint.MoveTo
        /// treats -1 as holding no slot.
        /// </summary>
        public int VisitorIndex { get; set; }
        public Subject<Unit> OnUnitLogicUpdate { get; private set; }
        public Subject<ContactData> OnUnitContact { get; private set; }
        public CompositeDisposable LogicUpdateDisposable { get; private set; }

        public bool Updated { get; set; }
        public int PathIndex { get; set; }
        public bool PathDirectionReversed { get; set; }
        public GameObject ConnectedObject { get; set; }
        public UnitLight UnitLight { get; private set; }
        public bool IsStatic { get; set; }
        public float UnitVisualUpdateTime { get; private set; }

        public int Id
        {
            get; set;
        }

        public bool Unstopable { get; set; }

        public Coord TerritoryCenter { get; set; }
        public AudioSource AudioSource
        {
            get { return audioSource; }
        }

        public float SoundVolume { get; set; }

        public Transform Parent
        {
            get { return transform.parent; }

            // SetParent keeps the world transform by default, which can change the local scale, so
            // the scale is reset to 1 after reparenting.
            set { transform.SetParent(value); transform.localScale = new Vector3(1, 1, 1); }
        }

        public UnitStepDirections Direction
        {
            get
            {
                return direction;
            }

            set
            {
                direction = value;
                // The cast relies on SubAnimationStates having the same underlying values as
                // UnitStepDirections.
                SubAnimationState = (SubAnimationStates)value;
            }
        }

        public override string ToString()
        {
            return string.Format("Id: {0} Position: {1}.{2}", Id, Position.x, Position.y);
        }

        public void Initialize(MapManager map)
        {
            PathFinder = new PathFinder();
            OnUnitLogicUpdate = new Subject<Unit>();
            OnUnitContact = new Subject<ContactData>();
            LogicUpdateDisposable = new CompositeDisposable();
            PathIndex = 0;
            PathDirectionReversed = false;
            mapSizeInPixels = map.MapSizeInPixels;
            mapCellSize = map.MapCellSize;
            // Starting the timer at StepTime makes the first LogicUpdate with observers fire at
            // once.
            updateTimer = StepTime;
            // Converts StepTime to seconds, so each tween lasts exactly one step and movement
            // looks continuous; StepTime 50 gives 0.5 s.
            UnitVisualUpdateTime = StepTime * 0.01f;
        }

        public void AddAcceleration(float acceleration, float minStepTime)
        {
            this.acceleration = acceleration;
            this.minStepTime = minStepTime;
            hasAcceleration = true;
        }

        public void RemoveAcceleration()
        {
            hasAcceleration = false;
        }

        public void AddLight(UnitLight lightaData)
        {
            this.UnitLight = lightaData;
        }

        /// <summary>
        /// Returns the point entered, or null if the target is off the map, Blocked, holds a
        /// blocker (unless skipBlockers is true), or has no free slot.
        /// </summary>
        public LogicMapPoint MakeAStep(bool skipBlockers)
        {
            // Works on a separate Coord so Position stays the old cell until the move succeeds;
            // MoveTo needs that old cell to release the previous slot.
            var nextPoint = new Coord(Position.x, Position.y);

            switch (Direction)
            {
                case UnitStepDirections.Up:
                    // Row 0 is the top row: Up decreases y, and VisualUpdate negates y for the
                    // pixel position.
                    nextPoint.y--;
                    break;
                case UnitStepDirections.Down:
                    nextPoint.y++;
                    break;
                case UnitStepDirections.Left:
                    nextPoint.x--;
                    break;
                case UnitStepDirections.Right:
                    nextPoint.x++;
                    break;
            }

            if (!LogicMap.MapSize.InBounds(nextPoint))
            {
                return null;
            }

            var nextLogicPoint = LogicMap.GetPoint(nextPoint);

            if (!LogicHelper.IsTraversable(nextLogicPoint))
            {
                return null;
            }

            if (!skipBlockers)
            {
                // GameUnit is a Unity object, so the returned unit is used as a bool through
                // Unity's implicit conversion; null means no blocker.
                if (LogicHelper.IsOccupiedByBlocker(nextLogicPoint))
                {
                    return null;
                }
            }

            if (LogicHelper.TryMoveToNextPoint(nextLogicPoint, nextPoint, this) > -1)
            {
                if (UnitType == PathPointState.PlayerUnit)
                {
                    // Later siblings draw over earlier ones, so a player moving down is drawn on
                    // top of its siblings and is drawn beneath them otherwise.
                    if (Direction == UnitStepDirections.Down)
                    {
                        transform.SetAsLastSibling();
                    }
                    else
                    {
                        transform.SetAsFirstSibling();
                    }
                }
                return nextLogicPoint;
            }

            return null;
        }

        /// <summary>
        /// Only updates Direction and Position; the caller must already hold the slot in the target
        /// point.
        /// </summary>
        public void MakeAStep(Coord point)
        {
            UpdateUnitDirection(point);
            Position = point;
        }

        public void LogicUpdate()
        {
            // With no subscribers the timer does not advance at all, so the unit pauses.
            if (!OnUnitLogicUpdate.HasObservers)
            {
                return;
            }

            updateTimer += unitUpdateSpeed * Time.deltaTime;

            if (updateTimer < StepTime)
            {
                return;
            }

            // Any time past StepTime is dropped, not carried into the next step.
            updateTimer = 0;
            OnUnitLogicUpdate.OnNext(Unit.Default);

            if (hasAcceleration)
            {
                // With StepTime 50, acceleration 5 and minStepTime 20, steps shorten to 45, 40 …
                // 20; the next tick gives 15, which is clamped to 20, and acceleration stops.
                StepTime -= acceleration;
                UnitVisualUpdateTime = StepTime * 0.01f;
                if (StepTime < minStepTime)
                {
                    StepTime = minStepTime;
                    hasAcceleration = false;
                }
            }

            VisualUpdate();
        }

        public void VisualUpdate()
        {
            if (IsStatic)
            {
                return;
            }

            // Pixel origin is offset by the map size and characterSize; for cell (0,0), cell size
            // 32, map 320×240 and characterSize (16,16) this gives (-304, 224).
            Vector3 pixelPosition = new Vector3((Position.x + 1) * mapCellSize.x - mapSizeInPixels.x - characterSize.x,
                                    (Position.y + 1) * -mapCellSize.y + mapSizeInPixels.y + characterSize.y, 0f);

            // Linear ease and a duration of one step keep consecutive tweens joined without
            // pauses.
            gameObject.transform.DOLocalMove(pixelPosition, UnitVisualUpdateTime).SetEase(Ease.Linear);

            if (ConnectedObject != null)
            {
                ConnectedObject.transform.DOLocalMove(pixelPosition, UnitVisualUpdateTime).SetEase(Ease.Linear);
            }
        }

        /// <summary>
        /// If both axes differ, the vertical check runs last and wins; if the point equals
        /// Position, Direction is unchanged.
        /// </summary>
        private void UpdateUnitDirection(Coord nextPoint)
        {
            if (Position.x != nextPoint.x)
            {
                Direction = Position.x < nextPoint.x ? UnitStepDirections.Right : UnitStepDirections.Left;
            }

            if (Position.y != nextPoint.y)
            {
                Direction = Position.y < nextPoint.y ? UnitStepDirections.Down : UnitStepDirections.Up;
            }
        }

        /// <summary>
        /// Instantiates a copy of the prefab under the given parent; only Light and Door units get
        /// an explicit position and scale.
        /// </summary>
        public void SetConnectedObject(GameObject connectedObject, Transform connectedObjectParent)
        {
            if (connectedObject == null || connectedObjectParent == null)
            {
                return;
            }

            ConnectedObject = Instantiate(connectedObject);
            ConnectedObject.transform.SetParent(connectedObjectParent);

            if (UnitType == PathPointState.Light)
            {
                Vector3 pixelPosition = new Vector3((Position.x + 1) * mapCellSize.x - mapSizeInPixels.x - characterSize.x,
                                    (Position.y + 1) * -mapCellSize.y + mapSizeInPixels.y + 46.5f, 0f);
                ConnectedObject.transform.localPosition = pixelPosition;
                ConnectedObject.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            }
            else if (UnitType == PathPointState.Door)
            {
                // Uses Position.y rather than Position.y + 1, so the door object sits one cell
                // higher than the light formula would place it.
                Vector3 pixelPosition = new Vector3((Position.x + 1) * mapCellSize.x - mapSizeInPixels.x - characterSize.x,
                                    Position.y * -mapCellSize.y + mapSizeInPixels.y + 30f, 0f);
                ConnectedObject.transform.localPosition = pixelPosition;
                ConnectedObject.transform.localScale = new Vector3(2f, 2f, 1f);
            }
        }

        /// <summary>
        /// Doors stay visible; lights also hide their connected object, while other types hide only
        /// themselves.
        /// </summary>
        public void HideUnit()
        {
            switch (UnitType)
            {
                case PathPointState.Light:
                    if (ConnectedObject != null)
                    {
                        ConnectedObject.SetActive(false);
                    }
                    gameObject.SetActive(false);
                    break;
                case PathPointState.Door:
                    break;
                default:
                    gameObject.SetActive(false);
                    break;
            }
        }
    }
}
