// The game's own namespace that QuestManager names in a `using` but from which nothing in the build is used.
namespace Otogi.Partial { }
