// The game's namespaces that scripts import and that hold none of the classes here.
namespace GalleniaScene { }
namespace GalleniaScreens { }
namespace TaltaDor.Communication { }
