namespace Assets.Scripts.GameVisualization
{
    /// <summary>
    /// The frame of a unit's walk: an index into its images of one direction.
    /// </summary>
    public enum AnimationStates
    {
        First,
        Second,
        Blink,
    }

    /// <summary>
    /// Which images of a unit show: the direction it faces (cast from UnitStepDirections).
    /// </summary>
    public enum SubAnimationStates
    {
        Up,
        Down,
        Left,
        Right,
    }

    /// <summary>
    /// The image set of a unit in TextureManager.
    /// </summary>
    public enum SpriteTypes
    {
        Vermelio,
        Dorothy,
        Human,
        OldMan,
        Acorn,
        Fantine,
        CosetteRed,
        CosetteBlue,
        CosetteGreen,
        CosettePurple,
        Door,
        Light,
    }
}
