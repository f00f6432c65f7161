/*
 * Tests that MvPartExport.CreateTypeObject names the type object after the part's style record,
 * takes ElementType from the part's own name, and returns null for a part registered with no
 * style.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.Building.DatabaseServices;
using Autodesk.Aec.Ifc.Interop;
using Xunit;

public class MvPartExportTests
{
    [Fact]
    public void TypeObjectOfAPartCarriesItsSubType()
    {
        ObjectId id = ObjectId.Add(new MultiViewPart("Pump", new DictionaryRecord("Pump Style")));

        var typeObject = MvPartExport.CreateTypeObject(id, new Matrix3d());

        Assert.Equal("Pump Style", typeObject.Name);
        Assert.Equal("Pump", typeObject.ElementType);
    }

    [Fact]
    public void PartWithoutStyleGivesNoTypeObject()
    {
        // A null style is the only difference from the first test's setup, so the null result
        // below comes from the missing style.
        ObjectId id = ObjectId.Add(new MultiViewPart("Pump", null));

        Assert.Null(MvPartExport.CreateTypeObject(id, new Matrix3d()));
    }
}
