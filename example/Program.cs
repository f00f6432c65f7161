// Does each operation once, as a host add-in would, and prints what came back.
using System;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.Building.ApplicationServices;
using Autodesk.Aec.Building.ApplicationServices.Utilities;
using Autodesk.Aec.Building.DatabaseServices;
using Autodesk.Aec.Ifc.Interop;

static class Program
{
    /// <summary>
    /// Gives a new field its number through ValueDouble, because the constructor takes only a name,
    /// a context and a parameter index. Main uses this for every field whose value it later prints,
    /// compares or queries.
    /// </summary>
    static DataField Field(string name, Context context, int index, double value)
    {
        var field = new DataField(name, context, index);
        field.ValueDouble = value;
        return field;
    }

    /// <summary>
    /// Adds the fields in argument order. Called with no arguments, it gives an empty record, which
    /// is how the expanded-table step makes its two records.
    /// </summary>
    static DataRecord Record(params DataField[] fields)
    {
        var record = new DataRecord();
        foreach (var field in fields)
            record.DataFields.Add(field);
        return record;
    }

    static void Main()
    {
        // Raw part table records.
        var table = new DataRawTable();
        table.BasicTable.Add(Record(Field("Diameter", Context.Diameter, 0, 50)));
        // Inserting at index 0 puts the 25 record ahead of the 50 record that was added first.
        // From here on, position 0 holds 25 and position 1 holds 50, and both the copy call and
        // the part-manager step further down rely on this order.
        table.BasicTable.Insert(0, Record(Field("Diameter", Context.Diameter, 0, 25)));
        table.CopyAndAppendRecordToBasicTable(1);
        table.DefaultBasicTableRecordPosition = 2;
        Console.WriteLine($"records: {table.BasicTable.Count}, default position: {table.DefaultBasicTableRecordPosition}");

        // Raw part table fields.
        table.ConstSet.Add(new DataField("Material", Context.Length, 0));
        table.CalculateSet.Add(new DataField("Area", Context.Width, 0));
        // The field carries parameter index 1 and value 100. The (Length, 1) pair it brings into
        // the records is the pair that the next printout checks for uniqueness and then deletes.
        table.CopyAndAppendFieldToAllBasicTableRecords(Field("Length", Context.Length, 1, 100));
        Console.WriteLine($"constant: {table.ConstSet.Count}, calculated: {table.CalculateSet.Count}, parameters: {table.ParameterCount}, from basic table: {table.ParameterCountFromBasicTable}");

        // Raw part table parameters.
        Console.WriteLine($"next free diameter index: {table.GetNextFreeParameterIndex(Context.Diameter)}, next free view index: {table.NextFreeViewIndex}, (Length, 1) ok to add: {table.IsParameterUniqueOkToAdd(Context.Length, 1)}, deleted (Length, 1): {table.DeleteFieldsByContextAndIndex(Context.Length, 1)}");
        // The holes of the interpolated string above are evaluated left to right, so the
        // uniqueness check of (Length, 1) runs before the deletion. This reset then runs on the
        // table without those fields.
        table.ResetDefaultCurrentParameterPositions();

        // Raw part table constant lists.
        table.ConstListSet.Add(new DataList(Context.Height, 0));
        // Inserted at 0, the Width list with index 1 comes before the Height list, so the printout
        // gives Width 1 as the first list.
        table.ConstListSet.Insert(0, new DataList(Context.Width, 1));
        Console.WriteLine($"lists: {table.ConstListSet.Count}, first: {table.ConstListSet[0].ParameterContext} {table.ConstListSet[0].ParameterIndex}");

        // Expanded table.
        var expanded = new DataExpandedTable();
        expanded.DataRecords.Add(Record());
        expanded.DataRecords.Add(Record());
        // The limit is set while the table holds two records, and it is printed back apart from
        // the record count.
        expanded.DataRecords.MaximumNumberRecords = 100;
        // Removing index 0 of the two records leaves one, which is the count printed next.
        expanded.DataRecords.RemoveAt(0);
        Console.WriteLine($"expanded records: {expanded.DataRecords.Count}, maximum: {expanded.DataRecords.MaximumNumberRecords}");

        // Common table settings and clone.
        table.ConnectionCount = 2;
        table.ParameterSortingEnabled = true;
        // Clone returns object, so the result is cast back, and the cast throws
        // InvalidCastException if the clone is of another type.
        var tableClone = (DataRawTable)table.Clone();
        Console.WriteLine($"clone: {tableClone.GetType().Name}, connections: {tableClone.ConnectionCount}, sorting: {tableClone.ParameterSortingEnabled}, records: {tableClone.BasicTable.Count}");

        // Record fields.
        var record = Record(new DataField("Width", Context.Width, 0), new DataField("Height", Context.Height, 0));
        // The name 'height' differs from the field's name 'Height' only in letter case. The index
        // printed for it therefore shows what the false argument does to name matching.
        var found = record.DataFields.FindByName("height", false);
        Console.WriteLine($"fields: {record.DataFields.Count}, 'height' at: {record.DataFields.IndexOf(found)}, (Width, 0) at: {record.DataFields.IndexOf(record.DataFields.FindByContextAndIndex(Context.Width, 0))}, clone fields: {((DataRecord)record.Clone()).DataFields.Count}");

        // Field values.
        var list = new DataList(Context.Diameter, 0);
        list.DataFields.Add(Field("Diameter", Context.Diameter, 0, 25));
        list.DataFields.Add(Field("Diameter", Context.Diameter, 0, 50));
        var probe = Field("Diameter", Context.Diameter, 0, 50);
        // The probe is a separate field whose value, 50, equals the second item's value; it is not
        // one of the list's own items. The printed default position therefore shows whether
        // setting DefaultItem matches items by value.
        list.DefaultItem = probe;
        Console.WriteLine($"default position of 50: {list.DefaultPosition}, visible: {probe.Visible}, VB function: {probe.IsCalculationVBFunction}");

        // Data list ranges.
        var range = new DataList(Context.Diameter, 1);
        // A minimum of 10, a maximum of 30 and a step of 5 span the five values 10, 15, 20, 25 and
        // 30. The default, 20, is the third of them, at position 2.
        range.RangeDifferenceMin = Field("Min", Context.Diameter, 1, 10);
        range.RangeDifferenceMax = Field("Max", Context.Diameter, 1, 30);
        range.RangeDifferenceStep = Field("Step", Context.Diameter, 1, 5);
        range.RangeDifferenceDefault = Field("Default", Context.Diameter, 1, 20);
        Console.WriteLine($"range step list: {range.IsRangeStepList}, repopulated: {range.RePopulateRangeList()}, items: {range.DataFields.Count}, default position: {range.DefaultPosition}");

        // Parts list.
        var parts = new DataPartsList();
        // The names go in in this order, so index 0 of DataParts is the Elbow lookup that is taken
        // further down.
        foreach (var name in new[] { "Elbow", "Tee" })
        {
            var lookup = new DataPartLookup();
            lookup.Name = name;
            parts.DataParts.Add(lookup);
        }
        Console.Write("parts:");
        // Declaring the loop variable as DataPartLookup makes C# cast each element to that type.
        foreach (DataPartLookup part in parts.DataParts)
            Console.Write(" " + part.Name);
        Console.WriteLine($", found Tee: {parts.DataParts.Find("Tee") != null}");

        // Part lookup, and a mistake that the code checks for.
        var elbow = parts.DataParts[0];
        elbow.Domain = Domain.Pipe;
        elbow.SetShape(0, BuiltInShape.Round);
        Console.WriteLine($"lookup: {elbow.Name}, {elbow.Domain}, shape 0: {elbow.GetShape(0)}");
        // Only Autodesk.AutoCAD.Runtime.Exception is caught here, and its ErrorStatus holds the
        // error code that gets printed. Any other exception type ends the program.
        try
        {
            elbow.SetShape(4, BuiltInShape.Round);
        }
        catch (Autodesk.AutoCAD.Runtime.Exception error)
        {
            Console.WriteLine($"shape slot 4 refused: {error.ErrorStatus}");
        }

        // Data query.
        var query = new DataQuery();
        query.Domain = Domain.Pipe;
        // Port index 0 gets both a shape and a connection type, and both are read back by index 0
        // in the printout.
        query.SetPortShape(0, BuiltInShape.Round);
        query.SetConnectionType(0, ConnectionType.Flanged);
        query.EccentricFlag = QueryFlagState.FindOnlyTrue;
        // The size parameter is Diameter index 0 with value 50. That is the same pair and value as
        // in the raw table's record at position 1, which the catalog's size check below is asked
        // about.
        query.AddSizeParameter(Field("Diameter", Context.Diameter, 0, 50));
        Console.WriteLine($"query: {query.Domain}, port 0: {query.GetPortShape(0)} {query.GetConnectionType(0)}, eccentric: {query.EccentricFlag}");

        // Catalog manager.
        string folder = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("PART_CATALOG_PIPE", folder);
        var catalog = new CatalogManager();
        // The interpolation holes are evaluated left to right, so the part table is added before
        // the catalog is validated and before the size lookup runs.
        Console.WriteLine($"added: {catalog.AddRawPartTable(Domain.Pipe, elbow, table, true)}, valid: {catalog.ValidateCatalog(Domain.Pipe, false)}, size 50 exists: {catalog.ExpandedSizeExists(query, table)}, wizard compatible: {catalog.ValidateMvPartWizardCompatibility(table)}, writable: {catalog.IsCatalogPathValidForWrite(Domain.Pipe)}");
        // Directory.Delete without the recursive flag throws IOException if any file remains in
        // the folder. The run then ends with an error if a call above left a file behind.
        Directory.Delete(folder);

        // Part manager.
        var fitting = new Fitting(Domain.Pipe, 50, 25);
        // After the insert at the top of Main, position 1 is the 50 record, so its Diameter field
        // carries 50.
        PartManager.SetEngineeringData(fitting, table.BasicTable[1]);
        // EngineeringData is a Dictionary, so reading "Diameter" throws KeyNotFoundException if
        // setting the engineering data put no field of that name into it.
        Console.WriteLine($"domain: {PartManager.GetPartDomain(fitting)}, transitioning: {PartManager.IsTransitioning(fitting, 0)}, diameter: {fitting.EngineeringData["Diameter"]}");

        // Interference-detection preferences.
        Console.WriteLine($"auto zoom: {InterferenceDetectionProperties.AutoZoomTo}, palette: {InterferenceDetectionProperties.IsPaletteVisible}, tag: {InterferenceDetectionProperties.IsTagEnabled}, symbol: {InterferenceDetectionProperties.IsSymbolEnabled}");

        // IFC type object of a multi-view part, then of one without a style.
        var typeObject = MvPartExport.CreateTypeObject(ObjectId.Add(new MultiViewPart("Pump", new DictionaryRecord("Inline Pump"))), new Matrix3d());
        Console.WriteLine($"type object: {typeObject.Name}, element type: {typeObject.ElementType}");
        // The base export operation returns null for a part whose style is null, so the result is
        // tested before its Name is read.
        var none = MvPartExport.CreateTypeObject(ObjectId.Add(new MultiViewPart("Pump", null)), new Matrix3d());
        Console.WriteLine($"without a style: {(none == null ? "no type object" : none.Name)}");
    }
}
