/*
 * Per-update movement rules for enemy and blocker units on the grid map. HasTerritoryEnemyUpdate
 * picks a target, which is the player while the player is inside the unit's territory and the
 * territory center otherwise, and passes it to FollowingDirectionEnemyUpdate. That method sets the
 * path refresh timer and sound volume from distance, tries one step, then reports player and
 * blocker contacts through the unit's OnUnitContact stream. PatrolingBlockerUpdate walks a fixed
 * path back and forth, keeping its place in the unit's PathIndex and PathDirectionReversed.
 */
using UnityEngine;
using Assets.Scripts.GameVisualization;

namespace Assets.Scripts.GameLogic
{
    public static class AiLogic
    {
        public static void FollowingDirectionEnemyUpdate(GameUnit unit, Coord position, LogicMap logicMap,
            GameUnit playerUnit)
        {
            var distance = unit.PathFinder.GetDistanceToPoint(unit.Position, position);
            // Units within 10 of the target get a refresh timer of 0, and farther ones get 1.0.
            unit.PathFinder.PathUpdateTimer = distance <= 10 ? 0.0f : 1.0f;

            // When the target is not the player's cell, such as the territory center, loudness is
            // still measured from the player.
            if (position != playerUnit.Position)
            {
                distance = unit.PathFinder.GetDistanceToPoint(unit.Position, playerUnit.Position);
            }

            // Volume falls off as SoundVolume / distance. For example, SoundVolume 1 at distance 4
            // gives 0.25. Distance 0 skips the division, and distances under 1 are capped to
            // SoundVolume by the next line.
            float volume = (distance > 0.0f ? unit.SoundVolume / distance : unit.SoundVolume);
            volume = volume > unit.SoundVolume ? unit.SoundVolume : volume;

            // Beyond a distance of 10 the unit is silent.
            unit.AudioSource.volume = distance <= 10 ? volume : 0.0f;

            var nextPoint = unit.PathFinder.GetFirstNextPoint(unit.Position, position, logicMap);

            // An out-of-bounds or non-traversable next point leaves the unit in place for this
            // update.
            if (!logicMap.MapSize.InBounds(nextPoint))
            {
                return;
            }

            var next = logicMap.GetPoint(nextPoint);

            if (!LogicHelper.IsTraversable(next))
            {
                return;
            }

            LogicHelper.TryMoveToNextPoint(next, nextPoint, unit);

            // Contact checks run only when something subscribes to the contact stream.
            if (!unit.OnUnitContact.HasObservers)
            {
                return;
            }

            // This reads unit.Position after the move attempt, so it checks the cell the unit now
            // occupies.
            var stay = logicMap.GetPoint(unit.Position);

            if (!LogicHelper.IsTraversable(stay))
            {
                return;
            }

            LogicHelper.CheckAndProcessContactWithDoor(unit, stay);

            var player = LogicHelper.IsOccupiedByPlayer(stay);

            // Player and blocker contacts are checked independently, so both events can fire in
            // one update.
            if (player != null)
            {
                unit.OnUnitContact.OnNext(new ContactData
                {
                    Unit = unit,
                    ContactedWith = player,
                    ContactType = ContactTypes.EnemyContactWithPlayer
                });
            }

            var blocker = LogicHelper.IsOccupiedByBlocker(stay);
            if (blocker != null)
            {
                unit.OnUnitContact.OnNext(new ContactData
                {
                    Unit = unit,
                    ContactedWith = blocker,
                    ContactType = ContactTypes.EnemyContactWithBlocker
                });
            }
        }

        public static void HasTerritoryEnemyUpdate(GameUnit unit, GameUnit player, LogicMap logicMap)
        {
            if (!unit.PathFinder.PointToTerritoryCollision(player.Position, unit.Territory))
            {
                FollowingDirectionEnemyUpdate(unit, unit.TerritoryCenter, logicMap, player);
            }
            else
            {
                FollowingDirectionEnemyUpdate(unit, player.Position, logicMap, player);
            }
        }

        public static void PatrolingBlockerUpdate(GameUnit unit, LogicMap logicMap)
        {
            // With an empty constant path the blocker never moves.
            if (unit.PathFinder.ConstantPath.Length == 0)
            {
                return;
            }

            var nextPosition = unit.PathFinder.ConstantPath[unit.PathIndex];

            var point = logicMap.GetPoint(nextPosition);
            // The blocker waits while the player occupies its next cell.
            if (LogicHelper.IsOccupiedByPlayer(point))
            {
                return;
            }

            var result = LogicHelper.TryMoveToNextPoint(point, nextPosition, unit);

            // The index advances only when the move result is not -1.
            if (result != -1)
            {
                // At each end the index is clamped to a valid cell and the direction flips. For a
                // 3-cell path the targets run 0, 1, 2, 2, 1, 0, 0, 1 and so on.
                if (unit.PathDirectionReversed)
                {
                    unit.PathIndex--;

                    if (unit.PathIndex < 0)
                    {
                        unit.PathIndex = 0;
                        unit.PathDirectionReversed = false;
                        return;
                    }
                }
                else
                {
                    unit.PathIndex++;

                    if (unit.PathIndex >= unit.PathFinder.ConstantPath.Length)
                    {
                        unit.PathIndex = unit.PathFinder.ConstantPath.Length - 1;
                        unit.PathDirectionReversed = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Payload pushed through OnUnitContact: the acting unit, what it touched, and the kind of
    /// contact.
    /// </summary>
    public struct ContactData
    {
        public GameUnit Unit { get; set; }

        public GameUnit ContactedWith { get; set; }

        public ContactTypes ContactType { get; set; }
    }

    public struct UnitLight
    {
        public PixelLight PixelLight { get; set; }
        public LightGage LightGage { get; set; }
    }
}
