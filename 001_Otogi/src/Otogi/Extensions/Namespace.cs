// GameScene imports Otogi.Extensions, which holds nothing of its.
namespace Otogi.Extensions
{
    internal class Namespace { }
}
