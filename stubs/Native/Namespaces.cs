// Stand-in for host namespaces that part 2's files import and of which nothing is used. An empty
// namespace is only seen inside its own assembly, so these are compiled into part 2.
namespace Autodesk.AutoCAD.Internal { }
namespace Autodesk.AutoCAD.EditorInput { }
namespace Autodesk.AutoCAD.GraphicsInterface { }
namespace Autodesk.AutoCAD.Windows { }
namespace Autodesk.Aec.PropertyData.Runtime { }
