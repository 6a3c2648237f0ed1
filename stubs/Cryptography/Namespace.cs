// Stand-in for the Cryptography library's namespace (not the real library): DungeonScene only `using`s it and uses
// none of its members, so it holds one internal type, so that the namespace exists in the stand-in assembly.
namespace Cryptography { internal class Namespace { } }
