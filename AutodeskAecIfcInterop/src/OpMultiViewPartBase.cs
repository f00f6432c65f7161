using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.Building.DatabaseServices;
using Autodesk.Aec.Ifc.FrameWork;

namespace Autodesk.Aec.Ifc.Interop
{
    /// <summary>
    /// IFC-export operation on the multi-view part that the id names; keeps the id and the
    /// transformation.
    /// </summary>
    internal abstract class OpMultiViewPartBase
    {
        protected OpMultiViewPartBase(ObjectId id, Matrix3d transformation)
        {
            this.Id = id;
            this.Transformation = transformation;
        }

        public ObjectId Id { get; }

        public Matrix3d Transformation { get; }

        protected MultiViewPart Part
        {
            get { return (MultiViewPart)this.Id.GetObject(); }
        }

        public string PartSubType
        {
            get { return this.Part.PartSubType; }
        }

        /// <summary>
        /// The IFC type object made from the part's style, or null when the part has none.
        /// </summary>
        public FwStyleBase CreateTypeObject()
        {
            return this.createFwTypeObject(this.Part.Style);
        }

        protected virtual FwStyleBase createFwTypeObject(DictionaryRecord style)
        {
            if (style == null)
                return null;
            return new FwStyleBase(style.Name);
        }
    }
}
