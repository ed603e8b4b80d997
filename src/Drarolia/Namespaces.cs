// Namespaces of the maker's own libraries that some scripts import but take no type from.
namespace Drarolia.Unity.Device { }
namespace Drarolia.Unity.Platform { }
namespace Drarolia.Unity.Keypad { }
namespace Drarolia.Structure { }
namespace Drarolia.Platform { }
namespace Drarolia.Network.MSSQL { }
namespace Drarolia.Intitialize.Scripts { }
namespace Drarolia.CalendarPicker { }
namespace DraroliaGames.UI { }
namespace KRLib { }
namespace KIOSK { }
namespace TextSpace { }
namespace EsDbData { }
