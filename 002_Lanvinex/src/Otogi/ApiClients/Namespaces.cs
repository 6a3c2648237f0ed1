// Namespaces that the clients' (and AccountManager's, CyneNixSandboxScene's) `using` lines name; nothing is used from them.
namespace Base { }
namespace Otogi.Data { }
namespace Otogi.Systems.Data { }
namespace Otogi.Systems.Network { }
namespace Otogi.Utils.Extensions { }
namespace Otogi.ApiClients.Models { }
// CyneNixSandboxScene imports this one and uses nothing from it.
namespace Otogi.Scenario { internal class Namespace { } }
// ChainSkillScene imports this one and uses nothing from it.
namespace Otogi.SceneData { internal class Namespace { } }
