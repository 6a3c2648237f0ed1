/*
 * Static rules for reading and changing LogicMapPoint cells. The state checks look only at a
 * point's State or spawn flags. The occupancy queries scan the visitor slots in order, skip empty
 * slots and return the first unit of the requested kind, or null. TryMoveToNextPoint ties claiming
 * a slot to updating the unit's own position.
 */
using UnityEngine;

namespace Assets.Scripts.GameLogic
{
    public static class LogicHelper
    {
        /// <summary>
        /// Returns the claimed slot index or -1; the unit's Position and Direction change only when
        /// a slot was claimed.
        /// </summary>
        public static int TryMoveToNextPoint(LogicMapPoint nextLogicPoint, Coord nextPoint, GameUnit unit)
        {
            int visitorIndex = nextLogicPoint.MoveTo(unit);
            if (visitorIndex > -1)
            {
                unit.MakeAStep(nextPoint);
            }
            return visitorIndex;
        }

        /// <summary>
        /// Raises OnUnitContact only when a door occupies the point; nothing is sent otherwise.
        /// </summary>
        public static void CheckAndProcessContactWithDoor(GameUnit unit, LogicMapPoint nextLogicPoint)
        {
            var door = HasDoor(nextLogicPoint);
            if (door != null)
            {
                unit.OnUnitContact.OnNext(new ContactData
                {
                    Unit = unit,                    
                    ContactedWith = door,
                    ContactType = ContactTypes.UnitContactWithDoor
                });
            }
        }

        public static GameUnit HasDoor(LogicMapPoint point)
        {
            if (point.VisitorsCount > 0)
            {
                // Slots can be freed in any order, so empty ones may sit between filled ones and
                // each must be checked.
                foreach (var visitor in point.Visitors)
                {
                    if (visitor.HasValue)
                    {
                        if (visitor.Refference.UnitType == PathPointState.Door)
                        {
                            return visitor.Refference;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only the Blocked state stops movement; every other state, Trigger included, can be
        /// entered.
        /// </summary>
        public static bool IsTraversable(LogicMapPoint point)
        {
            if (point.State == PathPointState.Blocked)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A point can take a spawn only if it is not Blocked, is marked spawnable and is not
        /// restricted; any one failing rejects it.
        /// </summary>
        public static bool IsSpawnAvailable(LogicMapPoint point)
        {
            if (point.State == PathPointState.Blocked || !point.AvailableForSpawn || point.IsRestricted)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True as soon as any slot is filled, whatever kind of unit holds it.
        /// </summary>
        public static bool IsOccupied(LogicMapPoint point)
        {
            if (point.VisitorsCount > 0)
            {
                return true;
            }

            return false;
        }

        public static GameUnit IsOccupiedByPlayer(LogicMapPoint point)
        {
            if (point.VisitorsCount > 0)
            {
                foreach (var visitor in point.Visitors)
                {
                    if (visitor.HasValue)
                    {
                        if (visitor.Refference.UnitType == PathPointState.PlayerUnit)
                        {
                            return visitor.Refference;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Enemy means one of the three types PathPoint.IsEnemyPoint accepts; the first in slot
        /// order is returned.
        /// </summary>
        public static GameUnit IsOccupiedByEnemy(LogicMapPoint point)
        {
            if (point.VisitorsCount > 0)
            {
                foreach (var visitor in point.Visitors)
                {
                    if (visitor.HasValue)
                    {
                        if (PathPoint.IsEnemyPoint(visitor.Refference.UnitType))
                        {
                            return visitor.Refference;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches both Blocker and MovingBlocker units.
        /// </summary>
        public static GameUnit IsOccupiedByBlocker(LogicMapPoint point)
        {
            if (point.VisitorsCount > 0)
            {
                foreach (var visitor in point.Visitors)
                {
                    if (visitor.HasValue)
                    {
                        if (PathPoint.IsBlockerPoint(visitor.Refference.UnitType))
                        {
                            return visitor.Refference;
                        }
                    }
                }
            }

            return null;
        }

        public static GameUnit IsOccupiedByLight(LogicMapPoint point)
        {
            if (point.VisitorsCount > 0)
            {
                foreach (var visitor in point.Visitors)
                {
                    if (visitor.HasValue)
                    {
                        if (visitor.Refference.UnitType == PathPointState.Light)
                        {
                            return visitor.Refference;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches only the Trigger state, which IsTraversable still treats as passable.
        /// </summary>
        public static bool IsTrigger(LogicMapPoint point)
        {
            return point.State == PathPointState.Trigger;
        }
    }
}
