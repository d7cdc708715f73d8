// Stand-in for plug-in namespaces the game imports but does not use (not the real SDK): empty placeholders.
namespace RenveVanUtils { internal static class Placeholder { } }
namespace RenveVanPlugin { public static class UtilsMgr { } }
namespace AdsUtils { internal static class Placeholder { } }
namespace UGUI { internal static class Placeholder { } }
namespace UP.UP_Game { internal static class Placeholder { } }
namespace PECommon { internal static class Placeholder { } }
namespace Actor_UnitName { internal static class Placeholder { } }
namespace AudioName { internal static class Placeholder { } }
namespace Coffee.UIExtensions { internal static class Placeholder { } }
namespace NodeCanvas.Tasks.Actions { internal static class Placeholder { } }
namespace I2.Loc { internal static class Placeholder { } }
namespace Pathfinding { internal static class Placeholder { } }

public static class CommonUnity { }
