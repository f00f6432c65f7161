/*
 * Checks the guard rules of the data-table object model. Indexers refuse positions outside their
 * items, and Insert accepts the end position except on a parts list. Adding an item to an owner
 * clears its AutoDelete. Some record-collection operations throw InvalidOperationException
 * depending on the table kind, shape slots outside 0 to 3 are refused, and removing an absent
 * field throws. Each test builds its own objects, so no state passes between tests, and the Lookup
 * helper comes from ApplicationServicesTests through the static using.
 */
using System;
using Autodesk.Aec.Building.ApplicationServices;
using Autodesk.Aec.Building.DatabaseServices;
using Xunit;
using static ApplicationServicesTests;

public class ApplicationServicesRuleTests
{
    [Fact]
    public void GetOutsideTheItemsIsRefused()
    {
        // The table holds one record here, so position 1 is one past the end and -1 is below zero;
        // both must throw rather than wrap or clamp.
        var table = new DataRawTable();
        table.BasicTable.Add(new DataRecord());
        Assert.Throws<ArgumentOutOfRangeException>(() => table.BasicTable[1]);
        Assert.Throws<ArgumentOutOfRangeException>(() => table.BasicTable[-1]);
        // A new table has empty constant and constant-list sets, so even index 0 is out of range
        // on them.
        Assert.Throws<ArgumentOutOfRangeException>(() => table.ConstSet[0]);
        Assert.Throws<ArgumentOutOfRangeException>(() => table.ConstListSet[0]);
        // Each of the other collection kinds is checked while empty, so index 0 is refused on
        // every one of them.
        Assert.Throws<ArgumentOutOfRangeException>(() => new DataRecord().DataFields[0]);
        Assert.Throws<ArgumentOutOfRangeException>(() => new DataList(Context.Width, 0).DataFields[0]);
        Assert.Throws<ArgumentOutOfRangeException>(() => new DataExpandedTable().DataRecords[0]);
        Assert.Throws<ArgumentOutOfRangeException>(() => new DataPartsList().DataParts[0]);
    }

    [Fact]
    public void InsertAtTheEndAppendsExceptOnAPartsList()
    {
        var record = new DataRecord();
        // Inserting at 0 into the empty record is an insert at Count, which appends; position 2 on
        // a one-item collection lies beyond Count and throws.
        record.DataFields.Insert(0, new DataField("A", Context.Width, 0));
        Assert.Throws<ArgumentOutOfRangeException>(() => record.DataFields.Insert(2, new DataField("B", Context.Width, 1)));
        var table = new DataRawTable();
        table.BasicTable.Insert(0, new DataRecord());
        Assert.Throws<ArgumentOutOfRangeException>(() => table.BasicTable.Insert(2, new DataRecord()));
        var list = new DataList(Context.Width, 0);
        list.DataFields.Insert(0, new DataField("A", Context.Width, 0));
        // A negative position is refused even though the list is not empty.
        Assert.Throws<ArgumentOutOfRangeException>(() => list.DataFields.Insert(-1, new DataField("B", Context.Width, 0)));

        // A parts list, unlike the other collections, refuses Insert at Count: position 0 on the
        // empty list throws. The refused lookup keeps AutoDelete true, so no owner took it.
        var parts = new DataPartsList();
        var lookup = Lookup("Elbow");
        Assert.Throws<ArgumentOutOfRangeException>(() => parts.DataParts.Insert(0, lookup));
        Assert.True(lookup.AutoDelete);
        parts.DataParts.Add(Lookup("Tee"));
        // With one part, position 1 equals Count and still throws. Only position 0 is accepted,
        // which puts the lookup before Tee and clears its AutoDelete.
        Assert.Throws<ArgumentOutOfRangeException>(() => parts.DataParts.Insert(1, lookup));
        parts.DataParts.Insert(0, lookup);
        Assert.False(lookup.AutoDelete);
        Assert.Equal("Elbow", parts.DataParts[0].Name);
    }

    [Fact]
    public void OwnershipMovesToTheOwnerOnAdd()
    {
        var table = new DataRawTable();
        var field = new DataField("A", Context.Width, 0);
        var record = new DataRecord();
        var list = new DataList(Context.Width, 0);
        // Fresh objects start with AutoDelete true, and each Add to a table collection must turn
        // it to false.
        Assert.True(field.AutoDelete && record.AutoDelete && list.AutoDelete);
        table.ConstSet.Add(field);
        table.BasicTable.Add(record);
        table.ConstListSet.Add(list);
        Assert.False(field.AutoDelete || record.AutoDelete || list.AutoDelete);
        // The object read back through the indexer also reports AutoDelete false, so the caller's
        // handle and the owner's copy agree.
        Assert.False(table.ConstSet[0].AutoDelete);

        // A collection built with NotDefinedType has no set to put the field in. Add returns -1,
        // and the field keeps AutoDelete true.
        var stray = new DataField("B", Context.Width, 1);
        Assert.Equal(-1, new DataFieldCollection(table, DataFieldCollectionType.NotDefinedType).Add(stray));
        Assert.True(stray.AutoDelete);

        // Assigning a range field to a list transfers ownership the same way Add does.
        var step = new DataField("Step", Context.Width, 0);
        list.RangeDifferenceStep = step;
        Assert.False(step.AutoDelete);
        // Range properties refuse null with ArgumentNullException rather than emptying the slot.
        Assert.Throws<ArgumentNullException>(() => list.RangeDifferenceMax = null);
    }

    [Fact]
    public void RecordOperationsThatATableDoesNotHave()
    {
        var expanded = new DataExpandedTable();
        // An expanded table refuses Insert on its records with InvalidOperationException, although
        // the ExpandedTable test shows Add working there.
        Assert.Throws<InvalidOperationException>(() => expanded.DataRecords.Insert(0, new DataRecord()));
        var raw = new DataRawTable();
        // The record-count limits work only on expanded tables. On a raw table's BasicTable, both
        // getting and setting them throw.
        Assert.Throws<InvalidOperationException>(() => raw.BasicTable.MaximumNumberRecords);
        Assert.Throws<InvalidOperationException>(() => raw.BasicTable.MaximumNumberRecords = 1);
        Assert.Throws<InvalidOperationException>(() => raw.BasicTable.FullyExpandedRecordCount);
        Assert.Throws<InvalidOperationException>(() => raw.BasicTable.FullyExpandedRecordCount = 1);
    }

    [Fact]
    public void ShapeSlotsOutsideZeroToThreeAreInvalidInput()
    {
        var lookup = new DataPartLookup();
        // Shape slots run from 0 to 3. Slot 4 on set and slot -1 on get fail with the runtime
        // exception carrying InvalidInput, not with the ArgumentOutOfRangeException the
        // collections use.
        var error = Assert.Throws<Autodesk.AutoCAD.Runtime.Exception>(() => lookup.SetShape(4, BuiltInShape.Round));
        Assert.Equal(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, error.ErrorStatus);
        error = Assert.Throws<Autodesk.AutoCAD.Runtime.Exception>(() => lookup.GetShape(-1));
        Assert.Equal(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, error.ErrorStatus);
    }

    [Fact]
    public void EngineeringDataOnAMemberWithoutNativeObjectIsRefused()
    {
        // A Member built on IntPtr.Zero has no native object, so SetEngineeringData fails with
        // NullEntityPointer.
        var member = new Member(IntPtr.Zero, false);
        var error = Assert.Throws<Autodesk.AutoCAD.Runtime.Exception>(() => PartManager.SetEngineeringData(member, new DataRecord()));
        Assert.Equal(Autodesk.AutoCAD.Runtime.ErrorStatus.NullEntityPointer, error.ErrorStatus);
    }

    [Fact]
    public void CopyToChecksItsBounds()
    {
        var record = new DataRecord();
        record.DataFields.Add(new DataField("A", Context.Width, 0));
        record.DataFields.Add(new DataField("B", Context.Width, 1));
        // Copying two fields needs two free slots from the start index. A two-slot array has one
        // slot from index 1 and none from index 2, so both calls throw.
        Assert.Throws<ArgumentNullException>(() => record.DataFields.CopyTo(null, 0));
        Assert.Throws<ArgumentOutOfRangeException>(() => record.DataFields.CopyTo(new DataField[2], 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => record.DataFields.CopyTo(new DataField[2], 2));
        // Through the non-generic ICollection, a two-dimensional target array is refused with
        // ArgumentException.
        Assert.Throws<ArgumentException>(() => ((System.Collections.ICollection)record.DataFields).CopyTo(new DataField[2, 2], 0));

        var parts = new DataPartsList();
        parts.DataParts.Add(Lookup("Elbow"));
        // A negative start index throws even though the array has room for the one part.
        Assert.Throws<ArgumentOutOfRangeException>(() => parts.DataParts.CopyTo(new DataPartLookup[1], -1));
        var copy = new DataPartLookup[1];
        // A fitting array at index 0 receives the lookup, and its name shows that it is the one
        // added.
        parts.DataParts.CopyTo(copy, 0);
        Assert.Equal("Elbow", copy[0].Name);
    }

    [Fact]
    public void RemovingAFieldThatIsNotThereIsRefused()
    {
        var record = new DataRecord();
        record.DataFields.Add(new DataField("A", Context.Width, 0));
        // Remove does not match by name, context and index: a new field with the same three values
        // is not found and throws, as does null. The record keeps its one field.
        Assert.Throws<InvalidOperationException>(() => record.DataFields.Remove(new DataField("A", Context.Width, 0)));
        Assert.Throws<InvalidOperationException>(() => record.DataFields.Remove(null));
        Assert.Equal(1, record.DataFields.Count);
    }
}
