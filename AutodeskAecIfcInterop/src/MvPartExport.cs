using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.Ifc.FrameWork;

namespace Autodesk.Aec.Ifc.Interop
{
    /// <summary>
    /// Called by the host's IFC export for each multi-view part.
    /// </summary>
    public static class MvPartExport
    {
        public static FwStyleBase CreateTypeObject(ObjectId id, Matrix3d transformation)
        {
            return new OpMvPart(id, transformation).CreateTypeObject();
        }
    }
}
