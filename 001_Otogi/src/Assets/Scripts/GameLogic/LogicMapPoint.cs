/*
 * One grid cell with a state, spawn flags and up to three visitor slots. MoveTo puts a unit in the
 * first free slot and releases the slot the unit held at its current Position. The unit's Position
 * must therefore still be the old cell when MoveTo runs. Leave clears a slot by index and lowers
 * the count.
 */
namespace Assets.Scripts.GameLogic
{
    public class LogicMapPoint
    {
        /// <summary>
        /// Sets the slot array length; IsFull compares against MaxVisitorsAmount, which starts at
        /// this value.
        /// </summary>
        private const int maxUnitsInOnePoint = 3;

        public PathPointState State { get; set; }
        public bool AvailableForSpawn { get; set; }
        public Visitor[] Visitors { get; set; }
        public int VisitorsCount { get; set; }
        public int MaxVisitorsAmount { get; set; }
        public bool IsFull
        {
            get { return VisitorsCount == MaxVisitorsAmount; }
        }
        public bool IsRestricted { get; set; }


        public LogicMapPoint()
        {
            Visitors = new Visitor[maxUnitsInOnePoint];

            for (int i = 0; i < Visitors.Length; i++)
            {
                Visitors[i] = new Visitor();
            }

            VisitorsCount = 0;
            MaxVisitorsAmount = maxUnitsInOnePoint;
        }

        /// <summary>
        /// Returns the claimed slot index, or -1 when the point is full or no slot is free.
        /// </summary>
        public int MoveTo(GameUnit unit)
        {
            if(IsFull)
            { 
                return -1;
            }

            for (int i = 0; i < Visitors.Length; i++)
            {
                if (!Visitors[i].HasValue)
                {
                    if (unit.VisitorIndex != -1)
                    {
                        // Looks up the old point through the unit's current Position, so the
                        // caller must update Position only after this returns.
                        unit.LogicMap.GetPoint(unit.Position).Leave(unit.VisitorIndex);
                    }
                    Visitors[i].Refference = unit;
                    Visitors[i].HasValue = true;
                    unit.VisitorIndex = i;
                    VisitorsCount++;

                    return i;
                }
            }

            return -1;
        } 

        /// <summary>
        /// Only the upper bound is checked; a negative index fails in the array access instead.
        /// </summary>
        public void Leave(int visitorIndex)
        {
            if (visitorIndex >= Visitors.Length)
            {
                throw new System.IndexOutOfRangeException();
            }

            Visitors[visitorIndex].Refference = null;
            Visitors[visitorIndex].HasValue = false;
            VisitorsCount--;
        }

        /// <summary>
        /// True only when all three slots are filled by exactly two enemies and one player; for
        /// example enemy, player, enemy gives true, and enemy, enemy, enemy gives false.
        /// </summary>
        public bool IsBaggedPoint()
        {
            int enemiesAmount = 0;
            int playerAmount = 0;

            foreach (var visitor in Visitors)
            {
                if (!visitor.HasValue)
                {
                    // Any empty slot means the point cannot be full, so the answer is false at
                    // once.
                    return false;
                }

                if (visitor.Refference.UnitType == PathPointState.DestinationTypeEnemy || visitor.Refference.UnitType == PathPointState.TerritoryTypeEnemy || visitor.Refference.UnitType == PathPointState.DestinationTypeWithAccelerationEnemy)
                {
                    enemiesAmount++;
                }

                if (visitor.Refference.UnitType == PathPointState.PlayerUnit)
                {
                    playerAmount++;
                }
            }

            if (enemiesAmount == 2 && playerAmount == 1)
            {
                return true;
            }

            return false;
        }
    }
}
