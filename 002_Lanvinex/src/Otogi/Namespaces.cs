// The game's own namespaces that files name in a `using` but from which nothing in the build is used.
namespace Otogi.Partial { }
namespace Otogi.Data { }
namespace Otogi.Systems.Data { }
namespace Otogi.Systems.Network { }
namespace Otogi.Utils.Extensions { }
