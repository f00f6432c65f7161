/*
 * Wraps a native data query and exposes its settings as properties and indexed get/set pairs, each
 * forwarding to one Module1 call with the native query pointer. Enum values cross between the
 * managed and native enum types by plain casts, so both must keep the same numeric values. A size
 * parameter added to the query passes from its managed wrapper's ownership to the native query.
 */
using Acad;
using Autodesk.Aec.Building.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Autodesk.Aec.Building.ApplicationServices
{
	[Wrapper("AecbDataQuery")]
	public partial class DataQuery : DisposableWrapper, ICloneable
	{
		internal unsafe AecbDataQuery* GetImpObj()
		{
			return (AecbDataQuery*)this.UnmanagedObject.ToPointer();
		}

		internal static DataQuery Create(IntPtr unmanagedPointer, bool bAutoDelete)
		{
			return new DataQuery(unmanagedPointer, bAutoDelete);
		}

		protected internal DataQuery(IntPtr unmanagedPointer, bool autoDelete)
			: base(unmanagedPointer, autoDelete)
		{
		}

		/// <summary>
		/// The new native query is owned by this wrapper, since autoDelete is true.
		/// </summary>
		public unsafe DataQuery()
			: this(new IntPtr(Module1.zp()), true)
		{
		}

		public unsafe object Clone()
		{
			// The pointer from Module1.zn gets its own owning wrapper, so the clone and this query
			// are disposed separately.
			return new DataQuery(new IntPtr(Module1.zn(this.GetImpObj())), true);
		}

		public unsafe void Clear()
		{
			Module1.zo(this.GetImpObj());
		}

		[Category("DataQuery")]
		public unsafe Autodesk.Aec.Building.DatabaseServices.Domain Domain
		{
			get
			{
				return Module1.ue(this.GetImpObj());
			}
			set
			{
				Module1.zk(this.GetImpObj(), value);
			}
		}

		[Category("DataQuery")]
		public unsafe Autodesk.Aec.Building.DatabaseServices.Type Type
		{
			get
			{
				return Module1.zj(this.GetImpObj());
			}
			set
			{
				Module1.zi(this.GetImpObj(), value);
			}
		}

		[Category("DataQuery")]
		public unsafe Autodesk.Aec.Building.DatabaseServices.ContentType ContentType
		{
			get
			{
				return Module1.zh(this.GetImpObj());
			}
			set
			{
				Module1.zg(this.GetImpObj(), value);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsPortShapeSet(int index)
		{
			return Module1.zd(this.GetImpObj(), index);
		}

		public unsafe Autodesk.Aec.Building.DatabaseServices.BuiltInShape GetPortShape(int portIndex)
		{
			return Module1.zc(this.GetImpObj(), portIndex);
		}

		public unsafe void SetPortShape(int portIndex, Autodesk.Aec.Building.DatabaseServices.BuiltInShape shape)
		{
			Module1.zb(this.GetImpObj(), portIndex, shape);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsConnectionTypeSet(int index)
		{
			return Module1.za(this.GetImpObj(), index);
		}

		public unsafe void SetConnectionType(int index, Autodesk.Aec.Building.DatabaseServices.ConnectionType type)
		{
			// ConnectionType becomes AecbEnums.ConnectionType here, and GetConnectionType casts it
			// back, matching by numeric value only.
			Module1.yy(this.GetImpObj(), index, (AecbEnums.ConnectionType)type);
		}

		public unsafe Autodesk.Aec.Building.DatabaseServices.ConnectionType GetConnectionType(int index)
		{
			return (Autodesk.Aec.Building.DatabaseServices.ConnectionType)Module1.yz(this.GetImpObj(), index);
		}

		/// <summary>
		/// Each of the four flag properties casts between the managed QueryFlagState and
		/// AecbDataQuery.QueryFlagState by numeric value.
		/// </summary>
		[Category("DataQuery")]
		public unsafe QueryFlagState EccentricFlag
		{
			get
			{
				return (QueryFlagState)Module1.yx(this.GetImpObj());
			}
			set
			{
				Module1.yw(this.GetImpObj(), (AecbDataQuery.QueryFlagState)value);
			}
		}

		[Category("DataQuery")]
		public unsafe QueryFlagState PlaceholderFlag
		{
			get
			{
				return (QueryFlagState)Module1.yv(this.GetImpObj());
			}
			set
			{
				Module1.yu(this.GetImpObj(), (AecbDataQuery.QueryFlagState)value);
			}
		}

		[Category("DataQuery")]
		public unsafe QueryFlagState AutoLayoutFlag
		{
			get
			{
				return (QueryFlagState)Module1.yt(this.GetImpObj());
			}
			set
			{
				Module1.ys(this.GetImpObj(), (AecbDataQuery.QueryFlagState)value);
			}
		}

		[Category("DataQuery")]
		public unsafe QueryFlagState HiddenPartFlag
		{
			get
			{
				return (QueryFlagState)Module1.yr(this.GetImpObj());
			}
			set
			{
				Module1.yq(this.GetImpObj(), (AecbDataQuery.QueryFlagState)value);
			}
		}

		/// <summary>
		/// The query takes the field, keyed by its context and parameter index.
		/// </summary>
		public unsafe void AddSizeParameter(DataField sizeParameter)
		{
			// sizeParameter must not be null, because GetImpObj is called on it before the native
			// call.
			Module1.yo(this.GetImpObj(), sizeParameter.GetImpObj());
			// With auto-delete off, disposing the managed DataField no longer deletes its native
			// object, which the query now holds.
			Interop.SetAutoDelete(sizeParameter, false);
		}

		public unsafe void RemoveSizeParameter(Context context, int parameterIndex)
		{
			// Removal takes the key rather than the DataField, so the caller needs only the
			// context and index used when adding.
			Module1.yp(this.GetImpObj(), context, parameterIndex);
		}
	}
}
