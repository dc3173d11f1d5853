// The game's namespaces that scripts import and that hold none of the classes here.
namespace GalleniaScene { }
namespace GalleniaScreens { }
namespace TaltaDor.AdminWeb.Divisions { }
namespace TaltaDor.AdminWeb.Entities { }
namespace TaltaDor.Login { }
namespace TaltaDor.RPC { }
namespace TaltaDor.XProtocol { }
namespace TaltaDor.Communication { }
