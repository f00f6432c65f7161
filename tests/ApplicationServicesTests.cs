/*
 * Exercises the data-table object model and the services built on it, with one test per area. The
 * areas are raw and expanded tables, records and their fields, constant lists with ranges, parts
 * lists and lookups, queries, the catalog manager, the part manager and the interference
 * preferences. The Field, Record and Lookup helpers build populated objects and are shared with
 * the rule tests through a static using. Most tests build fresh objects. CatalogManager and
 * InterferenceDetectionPreferences also set process environment variables, which stay set for any
 * later code in the same process.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Aec.Building.ApplicationServices;
using Autodesk.Aec.Building.ApplicationServices.Utilities;
using Autodesk.Aec.Building.DatabaseServices;
using Xunit;

public class ApplicationServicesTests
{
    /// <summary>
    /// Builds a field and gives it a double value, so tests can tell fields apart by value when
    /// matching lists and queries.
    /// </summary>
    internal static DataField Field(string name, Context context, int index, double value)
    {
        var field = new DataField(name, context, index);
        field.ValueDouble = value;
        return field;
    }

    /// <summary>
    /// Adds the fields in argument order, so their positions in the record follow that order; with
    /// no arguments the record is empty.
    /// </summary>
    internal static DataRecord Record(params DataField[] fields)
    {
        var record = new DataRecord();
        foreach (var field in fields)
            record.DataFields.Add(field);
        return record;
    }

    [Fact]
    public void RawTableRecords()
    {
        var table = new DataRawTable();
        // Add on the empty table returns position 0. Insert at 0 then puts the empty record first,
        // so the field counts read 0 and then 1.
        Assert.Equal(0, table.BasicTable.Add(Record(Field("D", Context.Diameter, 0, 1))));
        table.BasicTable.Insert(0, Record());
        Assert.Equal(2, table.BasicTable.Count);
        Assert.Equal(new[] { 0, 1 }, table.BasicTable.Cast<DataRecord>().Select(r => r.DataFields.Count));

        table.DefaultBasicTableRecordPosition = 1;
        table.CurrentBasicTableRecordPosition = 1;
        Assert.Equal(1, table.DefaultBasicTableRecordPosition);
        Assert.Equal(1, table.CurrentBasicTableRecordPosition);

        // Copying record 1 appends the copy as record 2, making three records. Position 3 does not
        // exist, so the call returns false instead of throwing.
        Assert.True(table.CopyAndAppendRecordToBasicTable(1));
        Assert.False(table.CopyAndAppendRecordToBasicTable(3));
        Assert.Equal(1, table.BasicTable[2].DataFields.Count);
        // The copy has its own field collection: clearing record 2 leaves record 1 with its one
        // field.
        table.BasicTable[2].DataFields.Clear();
        Assert.Equal(1, table.BasicTable[1].DataFields.Count);

        // RemoveAt(0) takes the count from 3 to 2. Copying an empty collection into an empty array
        // at 0 must not throw.
        table.BasicTable.RemoveAt(0);
        Assert.Equal(2, table.BasicTable.Count);
        table.BasicTable.Clear();
        Assert.Equal(0, table.BasicTable.Count);
        table.BasicTable.CopyTo(new DataRecord[0], 0);
    }

    [Fact]
    public void RawTableFields()
    {
        var table = new DataRawTable();
        // A table with no records has nothing to extend, so
        // CopyAndAppendFieldToAllBasicTableRecords returns false.
        Assert.False(table.CopyAndAppendFieldToAllBasicTableRecords(new DataField("X", Context.Length, 9)));
        var width = new DataField("W", Context.Width, 0);
        Assert.Equal(0, table.ConstSet.Add(new DataField("L", Context.Length, 0)));
        // Inserting W at 0 puts it before L, and CalculateSet is a separate set with its own
        // positions starting at 0.
        table.ConstSet.Insert(0, width);
        Assert.Equal(0, table.CalculateSet.Add(new DataField("H", Context.Height, 0)));
        Assert.Equal(0, table.ConstSet.IndexOf(width));
        Assert.Equal(1, table.CalculateSet.Count);

        table.BasicTable.Add(Record(new DataField("D", Context.Diameter, 0)));
        table.BasicTable.Add(Record(new DataField("D", Context.Diameter, 0)));
        // The new field is copied into both records, so each one holds D and D2. A ParameterCount
        // of 5 matches the two basic-table parameters plus two constants and one calculated field.
        Assert.True(table.CopyAndAppendFieldToAllBasicTableRecords(new DataField("D2", Context.Diameter, 1)));
        Assert.All(table.BasicTable.Cast<DataRecord>(), r => Assert.Equal(2, r.DataFields.Count));
        Assert.Equal(2, table.ParameterCountFromBasicTable);
        Assert.Equal(5, table.ParameterCount);

        // Removing position 0 drops W, so IndexOf returns -1 and only L remains in ConstSet.
        table.ConstSet.RemoveAt(0);
        Assert.Equal(-1, table.ConstSet.IndexOf(width));
        table.CalculateSet.Clear();
        Assert.Equal(0, table.CalculateSet.Count);
        Assert.Equal(1, table.ConstSet.Count);
    }

    [Fact]
    public void RawTableParameters()
    {
        var table = new DataRawTable();
        Assert.Equal(0, table.NextFreeViewIndex);
        table.ConstSet.Add(new DataField("D", Context.Diameter, 0));
        table.CalculateSet.Add(new DataField("D2", Context.Diameter, 2));
        var list = new DataList(Context.Length, 1);
        list.DataFields.Add(Field("L", Context.Length, 1, 5));
        list.DataFields.Add(Field("L", Context.Length, 1, 6));
        table.ConstListSet.Add(list);

        // The next free index for a context is one above the highest index in use anywhere in the
        // table. Diameter uses 0 and 2, giving 3. Length is used only by the list at index 1,
        // giving 2. Width is unused, giving 0.
        Assert.Equal(3, table.GetNextFreeParameterIndex(Context.Diameter));
        Assert.Equal(2, table.GetNextFreeParameterIndex(Context.Length));
        Assert.Equal(0, table.GetNextFreeParameterIndex(Context.Width));
        Assert.Equal(3, table.NextFreeViewIndex);
        // Index 2 is taken by D2. Index 1 is free, even though it lies below the next free index.
        Assert.False(table.IsParameterUniqueOkToAdd(Context.Diameter, 2));
        Assert.True(table.IsParameterUniqueOkToAdd(Context.Diameter, 1));

        // Deleting diameter 2 removes D2 from CalculateSet, and a second call finds nothing and
        // returns false. Deleting length 1 removes the whole constant list, which carries that
        // context and index itself.
        Assert.True(table.DeleteFieldsByContextAndIndex(Context.Diameter, 2));
        Assert.False(table.DeleteFieldsByContextAndIndex(Context.Diameter, 2));
        Assert.Equal(0, table.CalculateSet.Count);
        Assert.True(table.DeleteFieldsByContextAndIndex(Context.Length, 1));
        Assert.Equal(0, table.ConstListSet.Count);

        table.ConstListSet.Add(list = new DataList(Context.Width, 0));
        list.DataFields.Add(Field("W", Context.Width, 0, 1));
        list.DataFields.Add(Field("W", Context.Width, 0, 2));
        list.DefaultPosition = list.CurrentPosition = 1;
        table.BasicTable.Add(Record());
        table.BasicTable.Add(Record());
        table.DefaultBasicTableRecordPosition = table.CurrentBasicTableRecordPosition = 1;
        // The reset sets both default and current positions back to 0, on the table and on the
        // list.
        table.ResetDefaultCurrentParameterPositions();
        Assert.Equal(0, table.DefaultBasicTableRecordPosition);
        Assert.Equal(0, table.CurrentBasicTableRecordPosition);
        Assert.Equal(0, list.DefaultPosition);
        Assert.Equal(0, list.CurrentPosition);
    }

    [Fact]
    public void RawTableConstantLists()
    {
        var table = new DataRawTable();
        Assert.Equal(0, table.ConstListSet.Add(new DataList(Context.Diameter, 0)));
        // Inserting at 0 puts the width list first, and each list keeps the context and index it
        // was built with.
        table.ConstListSet.Insert(0, new DataList(Context.Width, 1));
        Assert.Equal(2, table.ConstListSet.Count);
        Assert.Equal(Context.Width, table.ConstListSet[0].ParameterContext);
        Assert.Equal(0, table.ConstListSet[1].ParameterIndex);
        table.ConstListSet.RemoveAt(0);
        Assert.Equal(Context.Diameter, table.ConstListSet[0].ParameterContext);
        table.ConstListSet.Clear();
        Assert.Equal(0, table.ConstListSet.Count);
        table.ConstListSet.CopyTo(new DataList[0], 0);
    }

    [Fact]
    public void ExpandedTable()
    {
        var table = new DataExpandedTable();
        Assert.Equal(0, table.DataRecords.Add(Record()));
        Assert.Equal(1, table.DataRecords.Add(Record(new DataField("D", Context.Diameter, 0))));
        Assert.Equal(1, table.DataRecords[1].DataFields.Count);
        // RemoveAt(0) shifts the remaining record down, so the one with a field moves to position
        // 0.
        table.DataRecords.RemoveAt(0);
        Assert.Equal(1, table.DataRecords[0].DataFields.Count);
        table.DataRecords.Add(Record());
        table.DataRecords.Clear();
        Assert.Equal(0, table.DataRecords.Count);

        // Expanded tables store the record limits that raw tables refuse.
        table.DataRecords.MaximumNumberRecords = 50;
        table.DataRecords.FullyExpandedRecordCount = 12;
        Assert.Equal(50, table.DataRecords.MaximumNumberRecords);
        Assert.Equal(12, table.DataRecords.FullyExpandedRecordCount);
    }

    [Fact]
    public void CommonTableSettingsAndClone()
    {
        var table = new DataRawTable();
        table.ConnectionCount = 3;
        table.CustomSizingFlag = true;
        table.PersistentPathsRelativeToCatalog = true;
        table.ParameterSortingEnabled = true;
        table.FileMigrateFlag = true;
        table.BasicTable.Add(Record());

        // Clone gives a new table that owns itself, with the same settings and records. Clearing
        // the clone's records and changing its flag leave the original unchanged.
        var clone = Assert.IsType<DataRawTable>(table.Clone());
        Assert.True(clone.AutoDelete);
        Assert.Equal(3, clone.ConnectionCount);
        Assert.True(clone.CustomSizingFlag && clone.PersistentPathsRelativeToCatalog && clone.ParameterSortingEnabled && clone.FileMigrateFlag);
        clone.BasicTable.Clear();
        clone.ParameterSortingEnabled = false;
        Assert.Equal(1, table.BasicTable.Count);
        Assert.True(table.ParameterSortingEnabled);

        var expanded = new DataExpandedTable();
        expanded.DataRecords.MaximumNumberRecords = 7;
        // The clone keeps the expanded table type and its record limit.
        Assert.Equal(7, Assert.IsType<DataExpandedTable>(expanded.Clone()).DataRecords.MaximumNumberRecords);
    }

    [Fact]
    public void RecordFields()
    {
        var record = new DataRecord();
        var length = new DataField("Length", Context.Length, 0);
        var width = new DataField("Width", Context.Width, 0);
        var width1 = new DataField("Width1", Context.Width, 1);
        // Length goes in at 0, and inserting Width at 0 pushes it to 1. Width1 is then inserted at
        // 2, which equals Count, so the order is Width, Length, Width1.
        Assert.Equal(0, record.DataFields.Add(length));
        record.DataFields.Insert(0, width);
        record.DataFields.Insert(2, width1);

        Assert.Equal(1, record.DataFields.IndexOf(length));
        Assert.True(record.DataFields.Contains(record.DataFields[2]));
        // FindByName with false matches "width" to "Width" whatever the case, while true requires
        // the exact case and returns null.
        Assert.Equal(0, record.DataFields.IndexOf(record.DataFields.FindByName("width", false)));
        Assert.Null(record.DataFields.FindByName("width", true));
        // FindByContext returns the first width field at 0, FindByContextAndIndex picks Width1 at
        // 2, and a context with no field gives null.
        Assert.Equal(0, record.DataFields.IndexOf(record.DataFields.FindByContext(Context.Width)));
        Assert.Equal(2, record.DataFields.IndexOf(record.DataFields.FindByContextAndIndex(Context.Width, 1)));
        Assert.Null(record.DataFields.FindByContext(Context.Diameter));

        var copy = new DataField[4];
        // Copying three fields from index 1 fills slots 1 to 3 and leaves slot 0 null, so copy[3]
        // is the third field.
        record.DataFields.CopyTo(copy, 1);
        Assert.Null(copy[0]);
        Assert.Equal(2, record.DataFields.IndexOf(copy[3]));
        new DataRecord().DataFields.CopyTo(new DataField[0], 0);

        // The clone is taken before the removals, so it still holds all three fields, and Length
        // is found in it by its exact name.
        var clone = (DataRecord)record.Clone();
        record.DataFields.Remove(length);
        Assert.False(record.DataFields.Contains(length));
        record.DataFields.RemoveAt(0);
        Assert.Equal(1, record.DataFields.Count);
        Assert.Equal(3, clone.DataFields.Count);
        Assert.NotNull(clone.DataFields.FindByName("Length", true));
    }

    [Fact]
    public void FieldValues()
    {
        var list = new DataList(Context.Diameter, 0);
        var number = new DataField("N", Context.Diameter, 0);
        number.ValueInteger = 2;
        var flag = new DataField("B", Context.Diameter, 0);
        flag.ValueBoolean = true;
        // The list holds a double 2 at position 0, an integer 2 at 1 and a boolean true at 2.
        list.DataFields.Add(Field("D", Context.Diameter, 0, 2));
        list.DataFields.Add(number);
        list.DataFields.Add(flag);

        var probe = new DataField("P", Context.Diameter, 0);
        probe.AllowOverride = true;
        // A new field is visible and not a VB calculation function.
        Assert.True(probe.Visible);
        Assert.False(probe.IsCalculationVBFunction);
        probe.ValueBoolean = true;
        // Setting DefaultItem finds the list field whose value matches the value last set on the
        // probe. A boolean true gives 2, an integer 2 gives 1 and a double 2 gives 0. The clone at
        // the second step shows the match is by value, not by reference.
        list.DefaultItem = probe;
        Assert.Equal(2, list.DefaultPosition);
        probe.ValueInteger = 2;
        list.DefaultItem = (DataField)probe.Clone();
        Assert.Equal(1, list.DefaultPosition);
        probe.ValueDouble = 2;
        list.DefaultItem = probe;
        Assert.Equal(0, list.DefaultPosition);

        // Once number and probe are both cleared they match, so DefaultItem moves from position 0
        // to the cleared field at 1.
        number.Clear();
        probe.Clear();
        list.DefaultPosition = 0;
        list.DefaultItem = probe;
        Assert.Equal(1, list.DefaultPosition);
    }

    [Fact]
    public void DataListRanges()
    {
        // A new list keeps its context and index, has no default item and is not a range list.
        var list = new DataList(Context.Diameter, 3);
        Assert.Equal(Context.Diameter, list.ParameterContext);
        Assert.Equal(3, list.ParameterIndex);
        Assert.Null(list.DefaultItem);
        Assert.False(list.IsRangeList);
        // Min and Max make it a range list. Without a step it is not a step list, and
        // RePopulateRangeList returns false.
        list.RangeDifferenceMin = Field("Min", Context.Diameter, 3, 1);
        list.RangeDifferenceMax = Field("Max", Context.Diameter, 3, 2);
        Assert.True(list.IsRangeList);
        Assert.False(list.IsRangeStepList);
        Assert.False(list.RePopulateRangeList());

        // With min 1, max 2 and step 0.25, the list fills with 1, 1.25, 1.5, 1.75 and 2, which is
        // five fields. The default 1.5 lands at position 2, and DefaultItem points at that field.
        list.RangeDifferenceStep = Field("Step", Context.Diameter, 3, 0.25);
        list.RangeDifferenceDefault = Field("Default", Context.Diameter, 3, 1.5);
        Assert.True(list.IsRangeStepList);
        Assert.True(list.RePopulateRangeList());
        Assert.Equal(5, list.DataFields.Count);
        Assert.Equal(2, list.DefaultPosition);
        Assert.Equal(2, list.DataFields.IndexOf(list.DefaultItem));
        list.CurrentPosition = 4;
        Assert.Equal(4, list.CurrentPosition);

        // Clearing the clone's fields leaves the original's five, and the clone keeps the step
        // settings.
        var clone = (DataList)list.Clone();
        clone.DataFields.Clear();
        Assert.Equal(5, list.DataFields.Count);
        Assert.True(clone.IsRangeStepList);

        // A zero step gives no sequence, so RePopulateRangeList returns false and the five
        // existing fields stay.
        list.RangeDifferenceStep = Field("Step", Context.Diameter, 3, 0);
        Assert.False(list.RePopulateRangeList());
        Assert.Equal(5, list.DataFields.Count);
    }

    /// <summary>
    /// Builds a lookup with only its name set, which the parts tests use to compare lookups.
    /// </summary>
    internal static DataPartLookup Lookup(string name)
    {
        var lookup = new DataPartLookup();
        lookup.Name = name;
        return lookup;
    }

    [Fact]
    public void PartsList()
    {
        var parts = new DataPartsList();
        Assert.Equal(0, parts.DataParts.Add(Lookup("Elbow")));
        Assert.Equal(1, parts.DataParts.Add(Lookup("Tee")));
        // Insert inside the list is allowed, unlike at its end, so Cap goes between Elbow and Tee.
        parts.DataParts.Insert(1, Lookup("Cap"));
        Assert.Equal(new[] { "Elbow", "Cap", "Tee" }, parts.DataParts.Cast<DataPartLookup>().Select(l => l.Name));
        // Contains matches a fresh lookup with the same name, and Find returns the stored lookup
        // by name, or null when no lookup has it.
        Assert.True(parts.DataParts.Contains(Lookup("Tee")));
        Assert.False(parts.DataParts.Contains(Lookup("Wye")));
        Assert.Equal("Cap", parts.DataParts.Find("Cap").Name);
        Assert.Null(parts.DataParts.Find("Wye"));
        // RemoveAt(0) shifts Cap to the front; copying the cleared list into an empty array must
        // not throw.
        parts.DataParts.RemoveAt(0);
        Assert.Equal("Cap", parts.DataParts[0].Name);
        parts.DataParts.Clear();
        Assert.Equal(0, parts.DataParts.Count);
        parts.DataParts.CopyTo(new DataPartLookup[0], 0);
    }

    [Fact]
    public void PartLookup()
    {
        var lookup = Lookup("Elbow");
        lookup.Domain = Domain.Pipe;
        lookup.Type = Autodesk.Aec.Building.DatabaseServices.Type.Elbow;
        lookup.AutoLayout = lookup.Placeholder = lookup.Eccentricity = lookup.Hidden = true;
        // Each of slots 0 to 3 gets the shape with the same enum value, and slot 3 reads back as
        // Oval.
        for (int i = 0; i < 4; i++)
            lookup.SetShape(i, (BuiltInShape)i);
        Assert.Equal(BuiltInShape.Oval, lookup.GetShape(3));

        // Clear resets the name to null, the domain to Undefined, the flags to false and the
        // shapes to Undefined. The clone taken first keeps every value, including Rectangular in
        // slot 2.
        var clone = (DataPartLookup)lookup.Clone();
        lookup.Clear();
        Assert.Null(lookup.Name);
        Assert.Equal(Domain.Undefined, lookup.Domain);
        Assert.False(lookup.AutoLayout || lookup.Placeholder || lookup.Eccentricity || lookup.Hidden);
        Assert.Equal(BuiltInShape.Undefined, lookup.GetShape(3));

        Assert.Equal("Elbow", clone.Name);
        Assert.Equal(Domain.Pipe, clone.Domain);
        Assert.Equal(Autodesk.Aec.Building.DatabaseServices.Type.Elbow, clone.Type);
        Assert.True(clone.AutoLayout && clone.Placeholder && clone.Eccentricity && clone.Hidden);
        Assert.Equal(BuiltInShape.Rectangular, clone.GetShape(2));
    }

    [Fact]
    public void DataQuery()
    {
        var query = new DataQuery();
        // A new query ignores the eccentric flag until one is set.
        Assert.Equal(QueryFlagState.IgnoreFlag, query.EccentricFlag);
        query.Domain = Domain.Duct;
        query.Type = Autodesk.Aec.Building.DatabaseServices.Type.Tee;
        query.ContentType = ContentType.Parametric;
        query.SetPortShape(1, BuiltInShape.Round);
        query.SetConnectionType(0, ConnectionType.Welded);
        query.EccentricFlag = QueryFlagState.FindOnlyTrue;
        query.PlaceholderFlag = QueryFlagState.FindOnlyFalse;
        query.AutoLayoutFlag = QueryFlagState.FindOnlyTrue;
        query.HiddenPartFlag = QueryFlagState.FindOnlyFalse;
        // Port shapes and connection types are tracked per slot: only the slot that was set
        // reports IsPortShapeSet or IsConnectionTypeSet.
        Assert.False(query.IsPortShapeSet(0));
        Assert.True(query.IsPortShapeSet(1));
        Assert.Equal(BuiltInShape.Round, query.GetPortShape(1));
        Assert.True(query.IsConnectionTypeSet(0));
        Assert.Equal(ConnectionType.Welded, query.GetConnectionType(0));

        var table = new DataRawTable();
        table.BasicTable.Add(Record(Field("D", Context.Diameter, 0, 2), Field("W", Context.Width, 0, 5)));
        var catalog = new CatalogManager();
        query.AddSizeParameter(Field("D", Context.Diameter, 0, 2));
        query.AddSizeParameter(Field("W", Context.Width, 0, 6));
        // The record holds D 2 and W 5, so the query's W 6 makes ExpandedSizeExists fail. With the
        // width parameter removed, only D 2 remains, and it matches.
        Assert.False(catalog.ExpandedSizeExists(query, table));
        query.RemoveSizeParameter(Context.Width, 0);
        Assert.True(catalog.ExpandedSizeExists(query, table));

        // Clear resets the domain, the port and connection slots and the flags to IgnoreFlag. The
        // clone taken before keeps them all, and it still finds the size through its D parameter.
        var clone = (DataQuery)query.Clone();
        query.Clear();
        Assert.Equal(Domain.Undefined, query.Domain);
        Assert.False(query.IsPortShapeSet(1) || query.IsConnectionTypeSet(0));
        Assert.Equal(QueryFlagState.IgnoreFlag, query.HiddenPartFlag);
        Assert.Equal(Domain.Duct, clone.Domain);
        Assert.Equal(Autodesk.Aec.Building.DatabaseServices.Type.Tee, clone.Type);
        Assert.Equal(ContentType.Parametric, clone.ContentType);
        Assert.Equal(QueryFlagState.FindOnlyFalse, clone.PlaceholderFlag);
        Assert.Equal(QueryFlagState.FindOnlyTrue, clone.AutoLayoutFlag);
        Assert.True(catalog.ExpandedSizeExists(clone, table));
    }

    [Fact]
    public void CatalogManager()
    {
        // Points the cable-tray catalog at a new temporary folder and marks paths as relative
        // through environment variables. The catalog assertions below depend on both, and both
        // stay set in the process.
        string folder = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("PART_CATALOG_CABLETRAY", folder);
        Environment.SetEnvironmentVariable("PART_CATALOG_CABLETRAY_RELATIVE", "true");
        var catalog = new CatalogManager();
        var table = new DataRawTable();
        // An empty table fails the wizard compatibility check, and the same table with two records
        // passes it.
        Assert.False(catalog.ValidateMvPartWizardCompatibility(table));
        table.BasicTable.Add(Record(new DataField("D", Context.Diameter, 0)));
        table.BasicTable.Add(Record(new DataField("D", Context.Diameter, 0)));
        Assert.True(catalog.ValidateMvPartWizardCompatibility(table));

        Assert.True(catalog.IsCatalogPathValidForRead(Domain.CableTray));
        Assert.True(catalog.IsCatalogPathValidForWrite(Domain.CableTray));
        Assert.True(catalog.IsPathPreferenceRelativeToCatalog(Domain.CableTray));
        // Adding the same part name a second time fails. A second CatalogManager instance then
        // validates the catalog, so the entry is visible beyond the first instance.
        Assert.True(catalog.AddRawPartTable(Domain.CableTray, Lookup("Tray"), table, true));
        Assert.False(catalog.AddRawPartTable(Domain.CableTray, Lookup("Tray"), table, true));
        Assert.True(new CatalogManager().ValidateCatalog(Domain.CableTray, false));

        // Adding an empty table makes the catalog fail validation until RegenerateCatalog rebuilds
        // it.
        Assert.True(catalog.AddRawPartTable(Domain.CableTray, Lookup("Empty"), new DataRawTable(), false));
        Assert.False(catalog.ValidateCatalog(Domain.CableTray, false));
        Assert.True(catalog.RegenerateCatalog(Domain.CableTray, false));
        Assert.True(catalog.ValidateCatalog(Domain.CableTray, false));
        // Removing an entry succeeds once and returns false when the entry is already gone.
        Assert.True(catalog.RemoveCatalogPartEntry(Domain.CableTray, Lookup("Tray")));
        Assert.False(catalog.RemoveCatalogPartEntry(Domain.CableTray, Lookup("Tray")));

        // Once the folder is deleted, the read check fails and regeneration returns false.
        Directory.Delete(folder);
        Assert.False(catalog.IsCatalogPathValidForRead(Domain.CableTray));
        Assert.False(catalog.RegenerateCatalog(Domain.CableTray, false));
    }

    [Fact]
    public void PartManager()
    {
        var member = new Member(Domain.Duct);
        // GetPartDomain returns the domain the member was built with. SetEngineeringData stores
        // the record's values under the field names, so D reads back as 4.0.
        Assert.Equal(Domain.Duct, Autodesk.Aec.Building.ApplicationServices.PartManager.GetPartDomain(member));
        Autodesk.Aec.Building.ApplicationServices.PartManager.SetEngineeringData(member, Record(Field("D", Context.Diameter, 0, 4)));
        Assert.Equal(4.0, member.EngineeringData["D"]);

        var fitting = new Fitting(Domain.Pipe, 2, 2, 3);
        // IsTransitioning is true for indices 2 and 0 of the fitting with three trailing
        // arguments. It is false for index 0 of the fitting with two, and false rather than
        // throwing for index 3.
        Assert.True(Autodesk.Aec.Building.ApplicationServices.PartManager.IsTransitioning(fitting, 2));
        Assert.True(Autodesk.Aec.Building.ApplicationServices.PartManager.IsTransitioning(fitting, 0));
        Assert.False(Autodesk.Aec.Building.ApplicationServices.PartManager.IsTransitioning(new Fitting(Domain.Pipe, 2, 2), 0));
        Assert.False(Autodesk.Aec.Building.ApplicationServices.PartManager.IsTransitioning(fitting, 3));
    }

    [Fact]
    public void InterferenceDetectionPreferences()
    {
        // The preferences read these variables on each access: "1" and "true" give true, "0" gives
        // false, and an unset variable gives false. Setting a variable afterwards changes the next
        // result.
        Environment.SetEnvironmentVariable("INTERFERENCE_AUTO_ZOOM_TO", "1");
        Environment.SetEnvironmentVariable("INTERFERENCE_PALETTE_VISIBLE", "0");
        Environment.SetEnvironmentVariable("INTERFERENCE_TAG_ENABLED", "true");
        Environment.SetEnvironmentVariable("INTERFERENCE_SYMBOL_ENABLED", null);
        Assert.True(InterferenceDetectionProperties.AutoZoomTo);
        Assert.False(InterferenceDetectionProperties.IsPaletteVisible);
        Assert.True(InterferenceDetectionProperties.IsTagEnabled);
        Assert.False(InterferenceDetectionProperties.IsSymbolEnabled);
        Environment.SetEnvironmentVariable("INTERFERENCE_SYMBOL_ENABLED", "1");
        Assert.True(InterferenceDetectionProperties.IsSymbolEnabled);
    }
}
