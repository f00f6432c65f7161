/*
 * Builds the type object for a multi-view part from its style through the base conversion, then
 * sets the part's subtype as its element type.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.Building.DatabaseServices;
using Autodesk.Aec.Ifc.FrameWork;

namespace Autodesk.Aec.Ifc.Interop
{
    internal class OpMvPart : OpMultiViewPartBase
    {
        public OpMvPart(ObjectId id, Matrix3d transformation)
            : base(id, transformation)
        {
        }

        protected override FwStyleBase createFwTypeObject(DictionaryRecord style)
        {
            FwStyleBase typeObject = base.createFwTypeObject(style);
            // A null result from the base is returned unchanged, with no element type set.
            if (typeObject != null)
                typeObject.ElementType = this.PartSubType;
            return typeObject;
        }
    }
}
