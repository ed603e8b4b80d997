// Plain stand-in: namespaces of outside packages (SimpleJSON, Battlehub's runtime editor) that some scripts import
// but take no type from. Nothing of the packages themselves is needed.
namespace SimpleJSON { }
namespace Battlehub.RTBuilder { }
namespace Battlehub.RTTitleBar { }
