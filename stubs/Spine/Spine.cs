// Stand-in for Spine's Unity runtime (Spine.Unity), not Spine: the game imports the namespace; nothing in it is called yet.
namespace Spine.Unity
{
}
