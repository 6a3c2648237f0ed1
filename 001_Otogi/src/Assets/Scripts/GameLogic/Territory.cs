/*
 * Holds the four edge coordinates of a rectangular map area; no logic.
 */
namespace Assets.Scripts.GameLogic
{
    public class Territory
    {
        public int LeftX { get; set; }
        public int RightX { get; set; }
        public int UpY { get; set; }
        public int DownY { get; set; }
    }
}
