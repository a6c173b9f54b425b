// Stand-in for libraries whose namespaces the game only names in using lines (Spine runtime and
// others): each namespace holds one internal placeholder type so that it exists.
namespace Spine.Unity { internal class SpineUnityPlaceholder { } }
namespace TimerSchedule { internal class TimerSchedulePlaceholder { } }
namespace TableData { internal class TableDataPlaceholder { } }
namespace QGame { internal class QGamePlaceholder { } }
namespace DataConfig { internal class DataConfigPlaceholder { } }
