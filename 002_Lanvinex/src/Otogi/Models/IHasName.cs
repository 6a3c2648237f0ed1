namespace Otogi.Models
{
    /// <summary>
    /// A master model with a name (its replacement tokens are replaced after loading).
    /// </summary>
    public interface IHasName
    {
        string Name { get; set; }
    }

    /// <summary>
    /// A master model with a description (its replacement tokens are replaced after loading).
    /// </summary>
    public interface IHasDescription
    {
        string Description { get; set; }
    }
}
