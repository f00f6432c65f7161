/*
 * Wraps native catalog and part operations for managed callers. CatalogManager holds one native
 * catalog pointer. Each of its methods hands that pointer to Module1, along with the native
 * pointers of any managed arguments, and returns the bool result unchanged. PartManager and
 * ConnectionManager keep no state. PartManager's static methods take the native pointer of the
 * member or fitting passed in on each call. The only argument check in this file is the null
 * member test in SetEngineeringData.
 */
using Autodesk.Aec.Building.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Aec.Building.ApplicationServices
{
	[Wrapper("AecbCatalog")]
	public class CatalogManager : DisposableWrapper
	{
		/// <summary>
		/// Reinterprets the wrapper's UnmanagedObject as the native catalog pointer, which every
		/// instance method passes first.
		/// </summary>
		internal unsafe AecbCatalog* GetImpObj()
		{
			return (AecbCatalog*)this.UnmanagedObject.ToPointer();
		}

		internal static CatalogManager Create(IntPtr unmanagedPointer, bool bAutoDelete)
		{
			return new CatalogManager(unmanagedPointer, bAutoDelete);
		}

		protected internal CatalogManager(IntPtr unmanagedPointer, bool autoDelete)
			: base(unmanagedPointer, autoDelete)
		{
		}

		/// <summary>
		/// Wraps the pointer from Module1.acc with autoDelete true, so this wrapper owns that
		/// native object. Create lets callers choose ownership instead.
		/// </summary>
		public unsafe CatalogManager()
			: this(new IntPtr(Module1.acc()), true)
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ValidateMvPartWizardCompatibility(DataRawTable rawTable)
		{
			return Module1.ach(this.GetImpObj(), Module1.GetImpPtr(rawTable));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ValidateCatalog(Domain domain, bool showSummaryDialog)
		{
			return Module1.acg(this.GetImpObj(), domain, showSummaryDialog);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ExpandedSizeExists(DataQuery sizeQuery, DataRawTable rawTable)
		{
			return Module1.acb(this.GetImpObj(), Module1.GetImpPtr(sizeQuery), Module1.GetImpPtr(rawTable));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsPathPreferenceRelativeToCatalog(Domain domain)
		{
			return Module1.abx(this.GetImpObj(), domain);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AddRawPartTable(Domain domain, DataPartLookup partLookup, DataRawTable rawTable, bool bUseCatPathMgmt)
		{
			return Module1.abw(this.GetImpObj(), domain, Module1.GetImpPtr(partLookup), Module1.GetImpPtr(rawTable), bUseCatPathMgmt);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RemoveCatalogPartEntry(Domain domain, DataPartLookup pPartLookup)
		{
			return Module1.abu(this.GetImpObj(), domain, Module1.GetImpPtr(pPartLookup));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RegenerateCatalog(Domain domain, bool showSummaryDialog)
		{
			return Module1.abt(this.GetImpObj(), domain, showSummaryDialog);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsCatalogPathValidForRead(Domain domain)
		{
			// The named argument sets bShowWarnings to false in both path checks; the caller only
			// gets the bool result.
			return Module1.abs(this.GetImpObj(), domain, bShowWarnings: false);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsCatalogPathValidForWrite(Domain domain)
		{
			return Module1.abr(this.GetImpObj(), domain, bShowWarnings: false);
		}
	}

	public sealed class PartManager
	{
		public static unsafe void SetEngineeringData(Member member, DataRecord record)
		{
			// The record pointer goes on without any null test; only the member pointer is tested.
			AecbDataRecord* pInDataRecord = Module1.GetImpPtr(record);
			AecbDbBuildingServiceMember* pInBuildingServiceMember = Module1.GetImpPtr(member);
			// A null member pointer skips the native call and yields eNullEntityPointer, which
			// Interop.Check receives like any native status. Both named flags are always passed as
			// true.
			Acad.ErrorStatus errorStatus = ((pInBuildingServiceMember != null)
				? Module1.tc(pInBuildingServiceMember, bInheritFromArchetype: true, bPerformCatalogLookup: true, pInDataRecord)
				: Acad.ErrorStatus.eNullEntityPointer);
			Interop.Check((int)errorStatus);
		}

		public static unsafe Autodesk.Aec.Building.DatabaseServices.Domain GetPartDomain(Member member)
		{
			return Module1.rm(Module1.GetImpPtr(member));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool IsTransitioning(Fitting fitting, int node)
		{
			// The fitting's pointer is cast to the building-service member type, and node is cast
			// to uint, so a negative node such as -1 arrives as 4294967295.
			return Module1.rd((AecbDbBuildingServiceMember*)Module1.GetImpPtr(fitting), (uint)node);
		}
	}

	public sealed class ConnectionManager
	{
	}
}
