namespace Otogi.Models
{
    /// <summary>
    /// Resistances to the status ailments (an accessory's); null where it gives none.
    /// </summary>
    public class ResistGroup
    {
        public int? Poison { get; set; }
        public int? Paralysis { get; set; }
        public int? Confusion { get; set; }
        public int? Dazzle { get; set; }
        public int? Curse { get; set; }
        public int? Seal { get; set; }
        public int? Rest { get; set; }
        public int? Sleeping { get; set; }
    }
}
