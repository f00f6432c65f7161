// Stand-in for the host's native part-catalog library: the entry points on Module1 that the
// wrappers call, over plain in-memory objects. Each native object is handed out under one pointer,
// a GCHandle made once, for its whole life. The catalog folder of a domain and its relative-path
// preference, and the interference-detection preferences, are read from the process environment
// at each call (see README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Aec.Building.DatabaseServices;
using QueryFlag = AecbDataQuery.QueryFlagState;
using PartType = Autodesk.Aec.Building.DatabaseServices.Type;

internal partial class Module1
{
    internal class NativeObject
    {
        private IntPtr m_handle;

        internal IntPtr Handle
        {
            get
            {
                if (m_handle == IntPtr.Zero)
                    m_handle = GCHandle.ToIntPtr(GCHandle.Alloc(this));
                return m_handle;
            }
        }

        /// <summary>
        /// A member-by-member copy that gets a pointer of its own.
        /// </summary>
        protected NativeObject CopyObject()
        {
            NativeObject copy = (NativeObject)MemberwiseClone();
            copy.m_handle = IntPtr.Zero;
            return copy;
        }
    }

    internal class NField : NativeObject
    {
        internal string Name;
        internal Context Context;
        internal int Index;
        internal object Value;
        internal bool AllowOverride;
        internal bool Visible = true;
        internal bool IsCalculationVBFunction;

        internal NField Copy() => (NField)CopyObject();

        internal (Context, int) Pair => (Context, Index);
    }

    internal class NRecord : NativeObject
    {
        internal List<NField> Fields = new List<NField>();

        internal NRecord Copy()
        {
            NRecord copy = (NRecord)CopyObject();
            copy.Fields = Fields.Select(f => f.Copy()).ToList();
            return copy;
        }
    }

    internal class NCommonTable : NativeObject
    {
        internal int ConnectionCount;
        internal bool CustomSizing, PathsRelativeToCatalog, ParameterSorting, FileMigrate;

        internal virtual NCommonTable Copy() => (NCommonTable)CopyObject();
    }

    internal class NExpandedTable : NCommonTable
    {
        internal List<NRecord> Records = new List<NRecord>();
        internal int MaxRecords, FullyExpandedCount;

        internal override NCommonTable Copy()
        {
            NExpandedTable copy = (NExpandedTable)CopyObject();
            copy.Records = Records.Select(r => r.Copy()).ToList();
            return copy;
        }
    }

    internal class NRawTable : NCommonTable
    {
        internal List<NRecord> Records = new List<NRecord>();
        internal List<NField> ConstSet = new List<NField>(), CalcSet = new List<NField>();
        internal List<NList> Lists = new List<NList>();
        internal int DefaultPosition, CurrentPosition;

        internal override NCommonTable Copy()
        {
            NRawTable copy = (NRawTable)CopyObject();
            copy.Records = Records.Select(r => r.Copy()).ToList();
            copy.ConstSet = ConstSet.Select(f => f.Copy()).ToList();
            copy.CalcSet = CalcSet.Select(f => f.Copy()).ToList();
            copy.Lists = Lists.Select(l => l.Copy()).ToList();
            return copy;
        }

        /// <summary>
        /// The (context, index) pairs of the constant and calculated fields, the lists and the
        /// records' fields.
        /// </summary>
        internal IEnumerable<(Context, int)> Pairs() =>
            ConstSet.Concat(CalcSet).Select(f => f.Pair).Concat(Lists.Select(l => (l.Context, l.Index))).Concat(RecordPairs());

        internal IEnumerable<(Context, int)> RecordPairs() => Records.SelectMany(r => r.Fields).Select(f => f.Pair);
    }

    internal class NList : NativeObject
    {
        internal List<NField> Items = new List<NField>();
        internal Context Context;
        internal int Index, DefaultPosition, CurrentPosition;
        internal NField RangeMin, RangeMax, RangeDefault, RangeStep;

        internal NList Copy()
        {
            NList copy = (NList)CopyObject();
            copy.Items = Items.Select(f => f.Copy()).ToList();
            copy.RangeMin = RangeMin?.Copy();
            copy.RangeMax = RangeMax?.Copy();
            copy.RangeDefault = RangeDefault?.Copy();
            copy.RangeStep = RangeStep?.Copy();
            return copy;
        }
    }

    internal class NPartLookup : NativeObject
    {
        internal string Name;
        internal Domain Domain;
        internal PartType Type;
        internal bool AutoLayout, Placeholder, Eccentricity, Hidden;
        internal BuiltInShape[] Shapes = new BuiltInShape[4];

        internal NPartLookup Copy()
        {
            NPartLookup copy = (NPartLookup)CopyObject();
            copy.Shapes = (BuiltInShape[])Shapes.Clone();
            return copy;
        }
    }

    internal class NPartsList : NativeObject
    {
        internal List<NPartLookup> Parts = new List<NPartLookup>();
    }

    internal class NQuery : NativeObject
    {
        internal Domain Domain;
        internal PartType Type;
        internal ContentType ContentType;
        internal Dictionary<int, BuiltInShape> PortShapes = new Dictionary<int, BuiltInShape>();
        internal Dictionary<int, AecbEnums.ConnectionType> ConnectionTypes = new Dictionary<int, AecbEnums.ConnectionType>();
        internal QueryFlag Eccentric, Placeholder, AutoLayout, HiddenPart;
        internal List<NField> SizeParameters = new List<NField>();

        internal NQuery Copy()
        {
            NQuery copy = (NQuery)CopyObject();
            copy.PortShapes = new Dictionary<int, BuiltInShape>(PortShapes);
            copy.ConnectionTypes = new Dictionary<int, AecbEnums.ConnectionType>(ConnectionTypes);
            copy.SizeParameters = SizeParameters.Select(f => f.Copy()).ToList();
            return copy;
        }
    }

    /// <summary>
    /// The catalog of each domain is one for the whole process; its entries are copies.
    /// </summary>
    internal class NCatalog : NativeObject
    {
        internal static readonly Dictionary<Domain, List<(NPartLookup Lookup, NRawTable Table)>> Entries =
            new Dictionary<Domain, List<(NPartLookup, NRawTable)>>();

        internal static List<(NPartLookup Lookup, NRawTable Table)> Of(Domain domain)
        {
            if (!Entries.TryGetValue(domain, out var entries))
                Entries[domain] = entries = new List<(NPartLookup, NRawTable)>();
            return entries;
        }

        internal static string Folder(Domain domain) =>
            Environment.GetEnvironmentVariable("PART_CATALOG_" + domain.ToString().ToUpperInvariant());

        internal static bool Relative(Domain domain) =>
            Flag("PART_CATALOG_" + domain.ToString().ToUpperInvariant() + "_RELATIVE");

        internal static bool ValidForRead(Domain domain) => Directory.Exists(Folder(domain) ?? "");

        internal static bool ValidForWrite(Domain domain)
        {
            if (!ValidForRead(domain))
                return false;
            try
            {
                using (File.Create(Path.Combine(Folder(domain), Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                    return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static bool Valid((NPartLookup Lookup, NRawTable Table) entry) =>
            entry.Lookup.Name != null && entry.Table != null && entry.Table.Records.Count > 0;
    }

    internal static bool Flag(string name)
    {
        string value = Environment.GetEnvironmentVariable(name);
        return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
    }

    private static unsafe T N<T>(void* p) where T : class =>
        p == null ? null : (T)GCHandle.FromIntPtr(new IntPtr(p)).Target;

    private static unsafe P* Ptr<P>(NativeObject o) where P : unmanaged =>
        o == null ? null : (P*)o.Handle.ToPointer();

    private static T At<T>(List<T> items, int index) where T : class =>
        index >= 0 && index < items.Count ? items[index] : null;

    // Fields
    internal static unsafe AecbDataField* kq(string name, Context context, int parameterIndex) =>
        Ptr<AecbDataField>(new NField { Name = name, Context = context, Index = parameterIndex });
    internal static unsafe AecbDataField* kr(AecbDataField* p) => Ptr<AecbDataField>(N<NField>(p).Copy());
    internal static unsafe void vo(AecbDataField* p) => N<NField>(p).Value = null;
    internal static unsafe bool ks(AecbDataField* p) => N<NField>(p).IsCalculationVBFunction;
    internal static unsafe void kp(AecbDataField* p, double value, bool option) => N<NField>(p).Value = value;
    internal static unsafe void kp(AecbDataField* p, int value) => N<NField>(p).Value = value;
    internal static unsafe void kp(AecbDataField* p, bool value) => N<NField>(p).Value = value;
    internal static unsafe void kn(AecbDataField* p, bool value) => N<NField>(p).AllowOverride = value;
    internal static unsafe bool km(AecbDataField* p) => N<NField>(p).Visible;

    // Records
    internal static unsafe AecbDataRecord* abk() => Ptr<AecbDataRecord>(new NRecord());
    internal static unsafe AecbDataRecord* abj(AecbDataRecord* p) => Ptr<AecbDataRecord>(N<NRecord>(p).Copy());
    internal static unsafe void tk(AecbDataRecord* p, AecbDataField* field) => N<NRecord>(p).Fields.Add(N<NField>(field));
    internal static unsafe void abn(AecbDataRecord* p, int index, AecbDataField* field) => N<NRecord>(p).Fields.Insert(index, N<NField>(field));
    internal static unsafe void abm(AecbDataRecord* p) => N<NRecord>(p).Fields.Clear();
    internal static unsafe void abl(AecbDataRecord* p, int index) => N<NRecord>(p).Fields.RemoveAt(index);
    internal static unsafe AecbDataField* tw(AecbDataRecord* p, int index) => Ptr<AecbDataField>(At(N<NRecord>(p).Fields, index));
    internal static unsafe int tx(AecbDataRecord* p) => N<NRecord>(p).Fields.Count;
    internal static unsafe AecbDataField* ty(AecbDataRecord* p, string name, bool caseSensitive) =>
        Ptr<AecbDataField>(N<NRecord>(p).Fields.FirstOrDefault(f => string.Equals(f.Name, name, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)));
    internal static unsafe AecbDataField* tz(AecbDataRecord* p, Context context) =>
        Ptr<AecbDataField>(N<NRecord>(p).Fields.FirstOrDefault(f => f.Context == context));
    internal static unsafe AecbDataField* ua(AecbDataRecord* p, Context context, int index) =>
        Ptr<AecbDataField>(N<NRecord>(p).Fields.FirstOrDefault(f => f.Pair == (context, index)));

    // Common table settings
    internal static unsafe AecbDataCommonTable* uw(AecbDataCommonTable* p) => Ptr<AecbDataCommonTable>(N<NCommonTable>(p).Copy());
    internal static unsafe int uu(AecbDataCommonTable* p) => N<NCommonTable>(p).ConnectionCount;
    internal static unsafe void uv(AecbDataCommonTable* p, int value) => N<NCommonTable>(p).ConnectionCount = value;
    internal static unsafe bool us(AecbDataCommonTable* p) => N<NCommonTable>(p).CustomSizing;
    internal static unsafe void ut(AecbDataCommonTable* p, bool value) => N<NCommonTable>(p).CustomSizing = value;
    internal static unsafe bool uo(AecbDataCommonTable* p) => N<NCommonTable>(p).PathsRelativeToCatalog;
    internal static unsafe void up(AecbDataCommonTable* p, bool value) => N<NCommonTable>(p).PathsRelativeToCatalog = value;
    internal static unsafe bool un(AecbDataCommonTable* p) => N<NCommonTable>(p).ParameterSorting;
    internal static unsafe void tm(AecbDataCommonTable* p, bool value) => N<NCommonTable>(p).ParameterSorting = value;
    internal static unsafe bool uq(AecbDataCommonTable* p) => N<NCommonTable>(p).FileMigrate;
    internal static unsafe void ur(AecbDataCommonTable* p, bool value) => N<NCommonTable>(p).FileMigrate = value;

    // Expanded table
    internal static unsafe AecbDataExpandedTable* vk() => Ptr<AecbDataExpandedTable>(new NExpandedTable());
    internal static unsafe void vj(AecbDataExpandedTable* p, AecbDataRecord* record) => N<NExpandedTable>(p).Records.Add(N<NRecord>(record));
    internal static unsafe void vi(AecbDataExpandedTable* p, int index) => N<NExpandedTable>(p).Records.RemoveAt(index);
    internal static unsafe AecbDataRecord* vh(AecbDataExpandedTable* p, int index) => Ptr<AecbDataRecord>(At(N<NExpandedTable>(p).Records, index));
    internal static unsafe int vg(AecbDataExpandedTable* p) => N<NExpandedTable>(p).Records.Count;
    internal static unsafe int vf(AecbDataExpandedTable* p) => N<NExpandedTable>(p).MaxRecords;
    internal static unsafe void ve(AecbDataExpandedTable* p, int number) => N<NExpandedTable>(p).MaxRecords = number;
    internal static unsafe long vd(AecbDataExpandedTable* p) => N<NExpandedTable>(p).FullyExpandedCount;
    internal static unsafe void vc(AecbDataExpandedTable* p, int count) => N<NExpandedTable>(p).FullyExpandedCount = count;

    // Raw table
    internal static unsafe AecbDataRawTable* abi() => Ptr<AecbDataRawTable>(new NRawTable());
    internal static unsafe void abh(AecbDataRawTable* p, AecbDataRecord* record) => N<NRawTable>(p).Records.Add(N<NRecord>(record));
    internal static unsafe void abg(AecbDataRawTable* p, int index, AecbDataRecord* record) => N<NRawTable>(p).Records.Insert(index, N<NRecord>(record));
    internal static unsafe int abf(AecbDataRawTable* p) => N<NRawTable>(p).Records.Count;
    internal static unsafe void abe(AecbDataRawTable* p, int index) => N<NRawTable>(p).Records.RemoveAt(index);
    internal static unsafe AecbDataRecord* abd(AecbDataRawTable* p, int index) => Ptr<AecbDataRecord>(At(N<NRawTable>(p).Records, index));
    internal static unsafe void abc(AecbDataRawTable* p, AecbDataField* field) => N<NRawTable>(p).ConstSet.Add(N<NField>(field));
    internal static unsafe void abb(AecbDataRawTable* p, AecbDataField* field) => N<NRawTable>(p).CalcSet.Add(N<NField>(field));
    internal static unsafe void aba(AecbDataRawTable* p, int index, AecbDataField* field) => N<NRawTable>(p).ConstSet.Insert(index, N<NField>(field));
    internal static unsafe void aaz(AecbDataRawTable* p, int index, AecbDataField* field) => N<NRawTable>(p).CalcSet.Insert(index, N<NField>(field));
    internal static unsafe void aay(AecbDataRawTable* p, int index) => N<NRawTable>(p).ConstSet.RemoveAt(index);
    internal static unsafe void aax(AecbDataRawTable* p, int index) => N<NRawTable>(p).CalcSet.RemoveAt(index);
    internal static unsafe AecbDataField* aaw(AecbDataRawTable* p, int index) => Ptr<AecbDataField>(At(N<NRawTable>(p).ConstSet, index));
    internal static unsafe AecbDataField* aav(AecbDataRawTable* p, int index) => Ptr<AecbDataField>(At(N<NRawTable>(p).CalcSet, index));
    internal static unsafe int aau(AecbDataRawTable* p) => N<NRawTable>(p).ConstSet.Count;
    internal static unsafe int aat(AecbDataRawTable* p) => N<NRawTable>(p).CalcSet.Count;
    internal static unsafe void aas(AecbDataRawTable* p, AecbDataList* list) => N<NRawTable>(p).Lists.Add(N<NList>(list));
    internal static unsafe void aar(AecbDataRawTable* p, int index, AecbDataList* list) => N<NRawTable>(p).Lists.Insert(index, N<NList>(list));
    internal static unsafe int aaq(AecbDataRawTable* p) => N<NRawTable>(p).Lists.Count;
    internal static unsafe void aap(AecbDataRawTable* p, int index) => N<NRawTable>(p).Lists.RemoveAt(index);
    internal static unsafe AecbDataList* aao(AecbDataRawTable* p, int index) => Ptr<AecbDataList>(At(N<NRawTable>(p).Lists, index));
    internal static unsafe int aan(AecbDataRawTable* p) => N<NRawTable>(p).Pairs().Distinct().Count();
    internal static unsafe int aam(AecbDataRawTable* p) => N<NRawTable>(p).RecordPairs().Distinct().Count();
    internal static unsafe int aaj(AecbDataRawTable* p) => N<NRawTable>(p).DefaultPosition;
    internal static unsafe void aal(AecbDataRawTable* p, int value) => N<NRawTable>(p).DefaultPosition = value;
    internal static unsafe int aai(AecbDataRawTable* p) => N<NRawTable>(p).CurrentPosition;
    internal static unsafe void aak(AecbDataRawTable* p, int value) => N<NRawTable>(p).CurrentPosition = value;

    internal static unsafe void aah(AecbDataRawTable* p)
    {
        NRawTable table = N<NRawTable>(p);
        table.DefaultPosition = table.CurrentPosition = 0;
        foreach (NList list in table.Lists)
            list.DefaultPosition = list.CurrentPosition = 0;
    }

    internal static unsafe bool aag(AecbDataRawTable* p, int position)
    {
        NRawTable table = N<NRawTable>(p);
        NRecord record = At(table.Records, position);
        if (record != null)
            table.Records.Add(record.Copy());
        return record != null;
    }

    internal static unsafe bool aaf(AecbDataRawTable* p, AecbDataField* field)
    {
        NRawTable table = N<NRawTable>(p);
        foreach (NRecord record in table.Records)
            record.Fields.Add(N<NField>(field).Copy());
        return table.Records.Count > 0;
    }

    internal static unsafe bool aad(AecbDataRawTable* p, Context context, int index)
    {
        NRawTable table = N<NRawTable>(p);
        Predicate<NField> fits = f => f.Pair == (context, index);
        int removed = table.ConstSet.RemoveAll(fits) + table.CalcSet.RemoveAll(fits)
            + table.Records.Sum(r => r.Fields.RemoveAll(fits)) + table.Lists.Sum(l => l.Items.RemoveAll(fits))
            + table.Lists.RemoveAll(l => l.Context == context && l.Index == index);
        return removed > 0;
    }

    internal static unsafe int zs(AecbDataRawTable* p, Context context) =>
        N<NRawTable>(p).Pairs().Where(pair => pair.Item1 == context).Select(pair => pair.Item2 + 1).DefaultIfEmpty(0).Max();
    internal static unsafe int zr(AecbDataRawTable* p) =>
        N<NRawTable>(p).Pairs().Select(pair => pair.Item2 + 1).DefaultIfEmpty(0).Max();
    internal static unsafe bool zq(AecbDataRawTable* p, Context context, int index) =>
        !N<NRawTable>(p).Pairs().Contains((context, index));

    // Lists
    internal static unsafe AecbDataList* wg(Context context, int parameterIndex) =>
        Ptr<AecbDataList>(new NList { Context = context, Index = parameterIndex });
    internal static unsafe AecbDataList* wj(AecbDataList* p) => Ptr<AecbDataList>(N<NList>(p).Copy());
    internal static unsafe void kx(AecbDataList* p, AecbDataField* field) => N<NList>(p).Items.Add(N<NField>(field));
    internal static unsafe void kz(AecbDataList* p, int index, AecbDataField* field) => N<NList>(p).Items.Insert(index, N<NField>(field));
    internal static unsafe void wi(AecbDataList* p, bool deleteItems) => N<NList>(p).Items.Clear();
    internal static unsafe void ky(AecbDataList* p, int index) => N<NList>(p).Items.RemoveAt(index);
    internal static unsafe AecbDataField* kw(AecbDataList* p, int index) => Ptr<AecbDataField>(At(N<NList>(p).Items, index));
    internal static unsafe int wh(AecbDataList* p) => N<NList>(p).Items.Count;
    internal static unsafe Context wf(AecbDataList* p) => N<NList>(p).Context;
    internal static unsafe int we(AecbDataList* p) => N<NList>(p).Index;
    internal static unsafe int wc(AecbDataList* p) => N<NList>(p).DefaultPosition;
    internal static unsafe void wd(AecbDataList* p, int position) => N<NList>(p).DefaultPosition = position;
    internal static unsafe AecbDataField* wb(AecbDataList* p) => Ptr<AecbDataField>(At(N<NList>(p).Items, N<NList>(p).DefaultPosition));

    internal static unsafe void wd(AecbDataList* p, AecbDataField* field)
    {
        NList list = N<NList>(p);
        int position = list.Items.FindIndex(f => Equals(f.Value, N<NField>(field).Value));
        if (position >= 0)
            list.DefaultPosition = position;
    }

    internal static unsafe int vz(AecbDataList* p) => N<NList>(p).CurrentPosition;
    internal static unsafe void wa(AecbDataList* p, int position) => N<NList>(p).CurrentPosition = position;
    internal static unsafe bool vy(AecbDataList* p) => N<NList>(p).RangeMin != null && N<NList>(p).RangeMax != null;
    internal static unsafe bool vx(AecbDataList* p) => vy(p) && N<NList>(p).RangeStep != null;
    internal static unsafe void vw(AecbDataList* p, AecbDataField* field) => N<NList>(p).RangeMax = N<NField>(field);
    internal static unsafe void vv(AecbDataList* p, AecbDataField* field) => N<NList>(p).RangeMin = N<NField>(field);
    internal static unsafe void vu(AecbDataList* p, AecbDataField* field) => N<NList>(p).RangeDefault = N<NField>(field);
    internal static unsafe void vt(AecbDataList* p, AecbDataField* field) => N<NList>(p).RangeStep = N<NField>(field);

    /// <summary>
    /// Makes the items min, min + step, ... up to max, with the default position on the item
    /// nearest the default value.
    /// </summary>
    internal static unsafe bool vs(AecbDataList* p)
    {
        NList list = N<NList>(p);
        if (!vx(p) || !(list.RangeMin.Value is IConvertible) || !(list.RangeMax.Value is IConvertible) || !(list.RangeStep.Value is IConvertible))
            return false;
        double min = Convert.ToDouble(list.RangeMin.Value), max = Convert.ToDouble(list.RangeMax.Value);
        double step = Convert.ToDouble(list.RangeStep.Value);
        if (!(step > 0))
            return false;
        list.Items.Clear();
        for (int i = 0; min + i * step <= max + step * 1e-9; i++)
        {
            NField item = list.RangeMin.Copy();
            item.Value = min + i * step;
            list.Items.Add(item);
        }
        list.DefaultPosition = 0;
        if (list.RangeDefault?.Value is IConvertible value)
        {
            double defaultValue = Convert.ToDouble(value);
            list.DefaultPosition = list.Items.FindIndex(f => Math.Abs((double)f.Value - defaultValue) < step / 2);
            if (list.DefaultPosition < 0)
                list.DefaultPosition = 0;
        }
        return true;
    }

    // Part lookups and parts lists
    internal static unsafe AecbDataPartLookup* wy() => Ptr<AecbDataPartLookup>(new NPartLookup());
    internal static unsafe AecbDataPartLookup* wz(AecbDataPartLookup* p) => Ptr<AecbDataPartLookup>(N<NPartLookup>(p).Copy());
    internal static unsafe string xi(AecbDataPartLookup* p) => N<NPartLookup>(p).Name;
    internal static unsafe void xj(AecbDataPartLookup* p, string value) => N<NPartLookup>(p).Name = value;
    internal static unsafe Domain xm(AecbDataPartLookup* p) => N<NPartLookup>(p).Domain;
    internal static unsafe void xn(AecbDataPartLookup* p, Domain value) => N<NPartLookup>(p).Domain = value;
    internal static unsafe PartType xk(AecbDataPartLookup* p) => N<NPartLookup>(p).Type;
    internal static unsafe void xl(AecbDataPartLookup* p, PartType value) => N<NPartLookup>(p).Type = value;
    internal static unsafe bool xg(AecbDataPartLookup* p) => N<NPartLookup>(p).AutoLayout;
    internal static unsafe void xh(AecbDataPartLookup* p, bool value) => N<NPartLookup>(p).AutoLayout = value;
    internal static unsafe bool xe(AecbDataPartLookup* p) => N<NPartLookup>(p).Placeholder;
    internal static unsafe void xf(AecbDataPartLookup* p, bool value) => N<NPartLookup>(p).Placeholder = value;
    internal static unsafe bool xc(AecbDataPartLookup* p) => N<NPartLookup>(p).Eccentricity;
    internal static unsafe void xd(AecbDataPartLookup* p, bool value) => N<NPartLookup>(p).Eccentricity = value;
    internal static unsafe bool xa(AecbDataPartLookup* p) => N<NPartLookup>(p).Hidden;
    internal static unsafe void xb(AecbDataPartLookup* p, bool value) => N<NPartLookup>(p).Hidden = value;
    internal static unsafe void wk(AecbDataPartLookup* p, int index, BuiltInShape shape) => N<NPartLookup>(p).Shapes[index] = shape;
    internal static unsafe BuiltInShape wp(AecbDataPartLookup* p, int index) => N<NPartLookup>(p).Shapes[index];

    internal static unsafe void wx(AecbDataPartLookup* p)
    {
        NPartLookup lookup = N<NPartLookup>(p);
        lookup.Name = null;
        lookup.Domain = default;
        lookup.Type = default;
        lookup.AutoLayout = lookup.Placeholder = lookup.Eccentricity = lookup.Hidden = false;
        lookup.Shapes = new BuiltInShape[4];
    }

    internal static unsafe AecbDataPartsList* ye() => Ptr<AecbDataPartsList>(new NPartsList());
    internal static unsafe void yc(AecbDataPartsList* p, AecbDataPartLookup* lookup) => N<NPartsList>(p).Parts.Add(N<NPartLookup>(lookup));
    internal static unsafe void yb(AecbDataPartsList* p, AecbDataPartLookup* lookup, int index) => N<NPartsList>(p).Parts.Insert(index, N<NPartLookup>(lookup));
    internal static unsafe void ya(AecbDataPartsList* p) => N<NPartsList>(p).Parts.Clear();
    internal static unsafe void xz(AecbDataPartsList* p, int index, bool deleteItem) => N<NPartsList>(p).Parts.RemoveAt(index);
    internal static unsafe AecbDataPartLookup* xy(AecbDataPartsList* p, int index) => Ptr<AecbDataPartLookup>(At(N<NPartsList>(p).Parts, index));
    internal static unsafe int xx(AecbDataPartsList* p) => N<NPartsList>(p).Parts.Count;
    internal static unsafe AecbDataPartLookup* yd(AecbDataPartsList* p, string name) =>
        Ptr<AecbDataPartLookup>(N<NPartsList>(p).Parts.FirstOrDefault(l => l.Name == name));

    // Queries
    internal static unsafe AecbDataQuery* zp() => Ptr<AecbDataQuery>(new NQuery());
    internal static unsafe AecbDataQuery* zn(AecbDataQuery* p) => Ptr<AecbDataQuery>(N<NQuery>(p).Copy());

    internal static unsafe void zo(AecbDataQuery* p)
    {
        NQuery query = N<NQuery>(p);
        query.Domain = default;
        query.Type = default;
        query.ContentType = default;
        query.PortShapes.Clear();
        query.ConnectionTypes.Clear();
        query.Eccentric = query.Placeholder = query.AutoLayout = query.HiddenPart = QueryFlag.IgnoreFlag;
        query.SizeParameters.Clear();
    }

    internal static unsafe Domain ue(AecbDataQuery* p) => N<NQuery>(p).Domain;
    internal static unsafe void zk(AecbDataQuery* p, Domain value) => N<NQuery>(p).Domain = value;
    internal static unsafe PartType zj(AecbDataQuery* p) => N<NQuery>(p).Type;
    internal static unsafe void zi(AecbDataQuery* p, PartType value) => N<NQuery>(p).Type = value;
    internal static unsafe ContentType zh(AecbDataQuery* p) => N<NQuery>(p).ContentType;
    internal static unsafe void zg(AecbDataQuery* p, ContentType value) => N<NQuery>(p).ContentType = value;
    internal static unsafe bool zd(AecbDataQuery* p, int index) => N<NQuery>(p).PortShapes.ContainsKey(index);
    internal static unsafe BuiltInShape zc(AecbDataQuery* p, int index) => N<NQuery>(p).PortShapes.GetValueOrDefault(index);
    internal static unsafe void zb(AecbDataQuery* p, int index, BuiltInShape shape) => N<NQuery>(p).PortShapes[index] = shape;
    internal static unsafe bool za(AecbDataQuery* p, int index) => N<NQuery>(p).ConnectionTypes.ContainsKey(index);
    internal static unsafe AecbEnums.ConnectionType yz(AecbDataQuery* p, int index) => N<NQuery>(p).ConnectionTypes.GetValueOrDefault(index);
    internal static unsafe void yy(AecbDataQuery* p, int index, AecbEnums.ConnectionType type) => N<NQuery>(p).ConnectionTypes[index] = type;
    internal static unsafe QueryFlag yx(AecbDataQuery* p) => N<NQuery>(p).Eccentric;
    internal static unsafe void yw(AecbDataQuery* p, QueryFlag value) => N<NQuery>(p).Eccentric = value;
    internal static unsafe QueryFlag yv(AecbDataQuery* p) => N<NQuery>(p).Placeholder;
    internal static unsafe void yu(AecbDataQuery* p, QueryFlag value) => N<NQuery>(p).Placeholder = value;
    internal static unsafe QueryFlag yt(AecbDataQuery* p) => N<NQuery>(p).AutoLayout;
    internal static unsafe void ys(AecbDataQuery* p, QueryFlag value) => N<NQuery>(p).AutoLayout = value;
    internal static unsafe QueryFlag yr(AecbDataQuery* p) => N<NQuery>(p).HiddenPart;
    internal static unsafe void yq(AecbDataQuery* p, QueryFlag value) => N<NQuery>(p).HiddenPart = value;
    internal static unsafe void yo(AecbDataQuery* p, AecbDataField* field) => N<NQuery>(p).SizeParameters.Add(N<NField>(field));
    internal static unsafe void yp(AecbDataQuery* p, Context context, int index) =>
        N<NQuery>(p).SizeParameters.RemoveAll(f => f.Pair == (context, index));

    // Catalog
    internal static unsafe AecbCatalog* acc() => Ptr<AecbCatalog>(new NCatalog());
    internal static unsafe bool abx(AecbCatalog* p, Domain domain) => NCatalog.Relative(domain);
    internal static unsafe bool abs(AecbCatalog* p, Domain domain, bool bShowWarnings) => NCatalog.ValidForRead(domain);
    internal static unsafe bool abr(AecbCatalog* p, Domain domain, bool bShowWarnings) => NCatalog.ValidForWrite(domain);

    internal static unsafe bool abw(AecbCatalog* p, Domain domain, AecbDataPartLookup* lookup, AecbDataRawTable* table, bool bUseCatPathMgmt)
    {
        var entries = NCatalog.Of(domain);
        NPartLookup entry = N<NPartLookup>(lookup).Copy();
        if (entries.Any(e => e.Lookup.Name == entry.Name))
            return false;
        NRawTable stored = (NRawTable)N<NRawTable>(table).Copy();
        if (bUseCatPathMgmt)
            stored.PathsRelativeToCatalog = NCatalog.Relative(domain);
        entries.Add((entry, stored));
        return true;
    }

    internal static unsafe bool abu(AecbCatalog* p, Domain domain, AecbDataPartLookup* lookup) =>
        NCatalog.Of(domain).RemoveAll(e => e.Lookup.Name == N<NPartLookup>(lookup).Name) > 0;

    internal static unsafe bool acg(AecbCatalog* p, Domain domain, bool showSummaryDialog) =>
        NCatalog.ValidForRead(domain) && NCatalog.Of(domain).All(NCatalog.Valid);

    internal static unsafe bool abt(AecbCatalog* p, Domain domain, bool showSummaryDialog)
    {
        if (!NCatalog.ValidForWrite(domain))
            return false;
        NCatalog.Of(domain).RemoveAll(e => !NCatalog.Valid(e));
        return true;
    }

    internal static unsafe bool acb(AecbCatalog* p, AecbDataQuery* query, AecbDataRawTable* table) =>
        N<NRawTable>(table).Records.Any(r => N<NQuery>(query).SizeParameters.All(s => r.Fields.Any(f => f.Pair == s.Pair && Equals(f.Value, s.Value))));

    internal static unsafe bool ach(AecbCatalog* p, AecbDataRawTable* table)
    {
        List<NRecord> records = N<NRawTable>(table).Records;
        if (records.Count == 0)
            return false;
        var first = records[0].Fields.Select(f => f.Pair).ToHashSet();
        return records.All(r => first.SetEquals(r.Fields.Select(f => f.Pair)));
    }

    // Part manager: the member's native object is the host's member itself.
    internal static unsafe Domain rm(AecbDbBuildingServiceMember* p) => N<Member>(p).Domain;

    internal static unsafe bool rd(AecbDbBuildingServiceMember* p, uint node)
    {
        double[] sizes = N<Fitting>(p).ConnectorSizes;
        return node < sizes.Length && sizes.Any(size => size != sizes[node]);
    }

    internal static unsafe Acad.ErrorStatus tc(AecbDbBuildingServiceMember* p, bool bInheritFromArchetype, bool bPerformCatalogLookup, AecbDataRecord* record)
    {
        Member member = N<Member>(p);
        foreach (NField field in N<NRecord>(record).Fields)
            member.EngineeringData[field.Name] = field.Value;
        return Acad.ErrorStatus.eOk;
    }

    // Interference-detection preferences of the current profile.
    internal class NInterferenceDetectionProps : NativeObject
    {
        internal static readonly NInterferenceDetectionProps Current = new NInterferenceDetectionProps();
    }

    internal static unsafe void* adl() => NInterferenceDetectionProps.Current.Handle.ToPointer();
    internal static unsafe bool adm(void* p) => Flag("INTERFERENCE_AUTO_ZOOM_TO");
    internal static unsafe bool adj(void* p) => Flag("INTERFERENCE_PALETTE_VISIBLE");
    internal static unsafe bool adh(void* p) => Flag("INTERFERENCE_TAG_ENABLED");
    internal static unsafe bool adf(void* p) => Flag("INTERFERENCE_SYMBOL_ENABLED");
}
