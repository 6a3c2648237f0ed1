// Stand-in for the Cute library (not the real library): the game's files only `using` its namespace and use none
// of its members, so it holds one internal type, so that the namespace exists in the stand-in assembly.
namespace Cute { internal class Namespace { } }
