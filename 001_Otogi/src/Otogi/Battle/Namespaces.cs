// The battle files import these namespaces but use nothing from them (their classes are not in the source);
// a namespace exists only with a type in it, so each holds one internal marker.
namespace Otogi.Battle.Sound { internal class Namespace { } }
namespace Otogi.Battle.Models { internal class Namespace { } }
namespace Otogi.Battle.Models.Status.Objects { internal class Namespace { } }
namespace Otogi.Battle.Enums { internal class Namespace { } }
namespace Otogi.Battle.Animation.Objects { internal class Namespace { } }
namespace Otogi.Battle.UserInterfaces { internal class Namespace { } }
namespace Otogi.Battle.Calculations { internal class Namespace { } }
namespace Otogi.Battle.Managements.Events.Actions { internal class Namespace { } }
namespace Otogi.BattleSprite.Objects { internal class Namespace { } }
namespace Otogi.BattleAi { internal class Namespace { } }
namespace Otogi.Define { internal class Namespace { } }
// BattleSpawnedEvent names this class in a using alias and calls nothing on it.
namespace Otogi.Battle.Utility { public static class PlaybackUtil { } }
namespace Lanvinex.BattleEngine.Enums { internal class Namespace { } }
namespace Lanvinex.BattleEngine.Events.BattleEvents { internal class Namespace { } }
namespace Lanvinex.BattleEngine.TurnManagement.BattleSchedulers { internal class Namespace { } }
namespace Arms { internal class Namespace { } }
// imported by the Unison event scene and its footer, which use nothing from it
namespace Otogi.ApiClients.Util { internal class Namespace { } }
