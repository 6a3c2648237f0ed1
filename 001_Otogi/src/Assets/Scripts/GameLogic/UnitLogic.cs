/*
 * Decides what happens in the maze on each logic tick. AddUnit hooks each moving unit's
 * OnUnitLogicUpdate to the routine for its type: the player's own step, or an AiLogic routine for
 * Cosettes, the boss and walking blockers. It also routes that unit's OnUnitContact to
 * ProcessContact; other unit types get no subscriptions. Update calls LogicUpdate on a snapshot of
 * all units until the game is over. All subscriptions go into each unit's LogicUpdateDisposable,
 * which is disposed to stop the unit, both when the unit is removed and when the game ends.
 */
using UniRx;

namespace Assets.Scripts.GameLogic
{
    /// <summary>
    /// Runs the maze: each unit's step when its step time comes (the player in the way it faces, Cosettes chasing the
    /// player or guarding their territory, walking blockers on their paths) and what happens where units meet:
    /// a Cosette that reaches the player ends the game, a light refills the player's light, a Cosette knocks a blocker
    /// away, Dorothy pushes blockers aside, a door creaks, the trigger opens the hidden room.
    /// </summary>
    public class UnitLogic
    {
        /// <summary>
        /// Amount added back to both the light gauge and the pixel light when the player picks up a
        /// light.
        /// </summary>
        private const float lightRefill = 0.3f;

        private readonly UnitSpawner unitSpawner;
        /// <summary>
        /// Makes the trigger open the hidden room only once.
        /// </summary>
        private bool hiddenRoomOpened;
        /// <summary>
        /// Set by the first contact with the player; after that Update does nothing and later
        /// contacts with the player are ignored.
        /// </summary>
        private bool gameOver;

        public UnitLogic(UnitSpawner unitSpawner)
        {
            this.unitSpawner = unitSpawner;
        }

        public void AddUnit(GameUnit unit)
        {
            var logicMap = unitSpawner.LogicMap;

            switch (unit.UnitType)
            {
                case PathPointState.PlayerUnit:
                    unit.OnUnitLogicUpdate.Subscribe(_ => PlayerUpdate(unit)).AddTo(unit.LogicUpdateDisposable);
                    break;
                case PathPointState.DestinationTypeEnemy:
                case PathPointState.DestinationTypeWithAccelerationEnemy:
                    // The player's position is read each time the step runs, so the chase follows
                    // the player as the player moves.
                    unit.OnUnitLogicUpdate
                        .Subscribe(_ => AiLogic.FollowingDirectionEnemyUpdate(unit, unitSpawner.PlayerUnit.Position, logicMap, unitSpawner.PlayerUnit))
                        .AddTo(unit.LogicUpdateDisposable);
                    break;
                case PathPointState.TerritoryTypeEnemy:
                    unit.OnUnitLogicUpdate
                        .Subscribe(_ => AiLogic.HasTerritoryEnemyUpdate(unit, unitSpawner.PlayerUnit, logicMap))
                        .AddTo(unit.LogicUpdateDisposable);
                    break;
                case PathPointState.MovingBlocker:
                    unit.OnUnitLogicUpdate.Subscribe(_ => AiLogic.PatrolingBlockerUpdate(unit, logicMap)).AddTo(unit.LogicUpdateDisposable);
                    break;
                default:
                    // Units of any type not listed above get neither logic nor a contact
                    // subscription.
                    return;
            }

            unit.OnUnitContact.Subscribe(ProcessContact).AddTo(unit.LogicUpdateDisposable);
        }

        public void Update()
        {
            // Nothing moves before the player exists or after the game has ended.
            if (gameOver || unitSpawner.PlayerUnit == null)
            {
                return;
            }

            // ToArray loops over a copy, because a step can remove units, as a light pickup does,
            // and would otherwise change the list during the loop.
            foreach (var unit in unitSpawner.Units.ToArray())
            {
                unit.LogicUpdate();
            }
        }

        private void PlayerUpdate(GameUnit player)
        {
            // A null point means the player did not step this tick, so nothing on the map is
            // checked.
            var point = player.MakeAStep(player.Unstopable);
            if (point == null)
            {
                return;
            }

            // Walking into a Cosette ends the game at once, and any light, blocker or trigger on
            // that point is then not handled.
            var enemy = LogicHelper.IsOccupiedByEnemy(point);
            if (enemy != null)
            {
                ProcessContact(new ContactData { Unit = enemy, ContactedWith = player, ContactType = ContactTypes.EnemyContactWithPlayer });
                return;
            }

            var light = LogicHelper.IsOccupiedByLight(point);
            if (light != null)
            {
                // The light is removed first; UnitSpawner.Update later places a new one to keep
                // the count of lights on the map.
                unitSpawner.RemoveUnit(light);
                player.UnitLight.LightGage.Refill(lightRefill);
                player.UnitLight.PixelLight.Recovery(lightRefill);
                unitSpawner.SoundManager.PlayLightSound();
            }

            var blocker = LogicHelper.IsOccupiedByBlocker(point);
            if (blocker != null)
            {
                // The blocker takes the player's direction and makes one step, and then its visual
                // is refreshed.
                blocker.Direction = player.Direction;
                blocker.MakeAStep(false);
                blocker.VisualUpdate();
                ConstructionContractor.GameManager.PlayPushEffect(blocker.transform.localPosition);
            }

            if (LogicHelper.IsTrigger(point) && !hiddenRoomOpened)
            {
                hiddenRoomOpened = true;
                ConstructionContractor.GameManager.OpenHiddenRoom();
            }

            LogicHelper.CheckAndProcessContactWithDoor(player, point);
        }

        private void ProcessContact(ContactData contact)
        {
            switch (contact.ContactType)
            {
                case ContactTypes.EnemyContactWithPlayer:
                    // Several Cosettes may reach the player in the same tick; only the first of
                    // them ends the game.
                    if (gameOver)
                    {
                        return;
                    }

                    gameOver = true;
                    // Disposing every unit's subscriptions stops all stepping and contacts, and
                    // looping unit sounds are stopped as well.
                    foreach (var unit in unitSpawner.Units)
                    {
                        unit.LogicUpdateDisposable.Dispose();
                        if (unit.AudioSource != null)
                        {
                            unit.AudioSource.Stop();
                        }
                    }

                    ConstructionContractor.GameManager.PlayEnemyContact(contact.ContactedWith.transform.localPosition);
                    ConstructionContractor.GameManager.GameOverInitialize(contact.ContactedWith.UnitTextureData, contact.Unit.UnitTextureData);
                    break;

                case ContactTypes.EnemyContactWithBlocker:
                    ConstructionContractor.GameManager.PlayEnemyContact(contact.ContactedWith.transform.localPosition);
                    // Here ContactedWith is the knocked blocker, so the blocker is the unit
                    // removed.
                    unitSpawner.RemoveUnit(contact.ContactedWith);
                    break;

                case ContactTypes.UnitContactWithDoor:
                    unitSpawner.SoundManager.PlayDoorSound();
                    break;
            }
        }
    }
}
