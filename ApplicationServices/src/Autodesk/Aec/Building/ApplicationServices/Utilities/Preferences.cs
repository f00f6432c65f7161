/*
 * Exposes four read-only interference-detection flags to managed callers; each one is read by
 * passing the result of Module1.adl() to a second Module1 function and returning that bool.
 * Alongside these are the exceptions and the unload-handler stack used while the module loads and
 * unloads, and fixed-size value types that give native classes a size in managed code. It also
 * defines enums whose integer values mirror native ones, and interfaces for editing data-field,
 * data-list and part-lookup collections. ModuleUninitializer is the only part with shared state: a
 * static lock and one static instance whose stacked handlers run newest first when the domain
 * unloads or the process exits.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Autodesk.Aec.Building.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Aec.Building.ApplicationServices.Utilities
{
   /// <summary>
   /// The wrapper attribute ties this class to the named native properties type. The class holds no
   /// fields, and all four members are static getters, so there is nothing to construct or
   /// initialise before reading them.
   /// </summary>
   [WrapperAttribute("AecbInterferenceDetectionProps")]
   public class InterferenceDetectionProperties
   {

      /// <summary>
      /// Category groups the property under Miscellaneous in a property grid. The getter calls
      /// Module1.adl() again on every read and passes its result straight to Module1.adm, so
      /// nothing is cached and each read reflects what the native side holds at that moment.
      /// </summary>
      [Category("Miscellaneous")]
      public static unsafe bool AutoZoomTo
      {
         // U1 marshals the returned bool as a single byte wherever it crosses a native boundary,
         // rather than as a four-byte integer.
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return Module1.adm(Module1.adl());
         }
      }

      /// <summary>
      /// Same pattern as AutoZoomTo: Module1.adl() is called on each read and its result is handed
      /// to Module1.adj, whose bool is returned unchanged.
      /// </summary>
      [Category("Miscellaneous")]
      public static unsafe bool IsPaletteVisible
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return Module1.adj(Module1.adl());
         }
      }
      /// <summary>
      /// Same pattern, reading through Module1.adh with a fresh Module1.adl() result on every
      /// access.
      /// </summary>
      [Category("Miscellaneous")]
      public static unsafe bool IsTagEnabled
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return Module1.adh(Module1.adl());
         }
      }
      /// <summary>
      /// Same pattern, reading through Module1.adf; like the other three, it has no setter, so the
      /// flag cannot be changed through this class.
      /// </summary>
      [Category("Miscellaneous")]
      public static unsafe bool IsSymbolEnabled
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return Module1.adf(Module1.adl());
         }
      }
   }
}

namespace CrtImplementationDetails
{
   using Exception = System.Exception;

   /// <summary>
   /// Serializable, with the protected (info, context) constructor that runtime serialization
   /// calls. Without that constructor, deserializing an instance would throw.
   /// </summary>
   [Serializable]
   internal class ModuleLoadException : Exception
   {
      /// <summary>
      /// Message text for a second failure that occurs while a first module-load failure is being
      /// handled; it ends in a newline so it can be joined to further text.
      /// </summary>
      public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

      /// <summary>
      /// Deserialization constructor; it adds nothing beyond what the base exception restores.
      /// </summary>
      protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
         : base(info, context)
      {
      }

      public ModuleLoadException(string message, Exception innerException)
         : base(message, innerException)
      {
      }

      public ModuleLoadException(string message)
         : base(message)
      {
      }
   }

   /// <summary>
   /// Carries two exceptions: the primary one, held as InnerException, and a nested one raised
   /// while that primary failure was being handled.
   /// </summary>
   [Serializable]
   internal class ModuleLoadExceptionHandlerException : ModuleLoadException
   {
      /// <summary>
      /// Backing field for NestedException; it may be null, and ToString and GetObjectData both
      /// handle that case.
      /// </summary>
      private System.Exception nestedException;

      /// <summary>
      /// Placeholder {0} takes the exception type, {1} the message, {2} the primary (inner)
      /// exception text and {3} the nested exception text. Each section is fenced by start and end
      /// marker lines so the two traces stay apart in a log.
      /// </summary>
      private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

      /// <summary>
      /// Restores the nested exception under the same "NestedException" key that GetObjectData
      /// writes. If the two keys differ, GetValue throws and deserialization fails.
      /// </summary>
      protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
         : base(info, context)
      {
         // GetValue returns object, so the cast back to Exception is needed; a null stored value
         // comes back as null.
         NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
      }

      /// <summary>
      /// The message and primary exception go to the base class; only the nested exception is kept
      /// here.
      /// </summary>
      public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
         : base(message, innerException)
      {
         NestedException = nestedException;
      }

      public System.Exception NestedException
      {
         get
         {
            return nestedException;
         }
         set
         {
            nestedException = value;
         }
      }

      /// <summary>
      /// Builds the report from the format string, substituting an empty string for any missing
      /// part. For example, with Message "load failed", no inner exception and a nested exception
      /// present, the primary section is empty between its markers and the nested section holds the
      /// nested exception's full ToString text.
      /// </summary>
      public override string ToString()
      {
         var textExceptionSafe = string.Empty;
         // InnerException may be null when only a message was given; calling ToString on it
         // without this check would throw.
         if (InnerException != null)
            textExceptionSafe = InnerException.ToString();
         var textNestedExceptionSafe = string.Empty;
         if (NestedException != null)
            textNestedExceptionSafe = NestedException.ToString();

         // A null Message is turned into an empty string so the format call gets a value for every
         // placeholder.
         return string.Format(ModuleLoadExceptionHandlerException.formatString, GetType(), (Message == null) ? string.Empty : Message, textExceptionSafe, textNestedExceptionSafe);
      }

      /// <summary>
      /// Base data is written first so the standard exception fields are stored. The nested
      /// exception is then added under the key the deserialization constructor reads back.
      /// </summary>
      [System.Security.SecurityCritical]
      public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      {
         base.GetObjectData(info, context);
         info.AddValue("NestedException", NestedException, typeof(System.Exception));
      }
   }

   /// <summary>
   /// A Stack of EventHandler delegates. Pushed handlers run when the domain unloads or the process
   /// exits, in reverse order of registration, because a Stack enumerates from the top.
   /// </summary>
   internal class ModuleUninitializer : System.Collections.Stack
   {
      /// <summary>
      /// One lock object shared by AddHandler and SingletonDomainUnload, so a push from another
      /// thread cannot interleave with the run over the stack.
      /// </summary>
      private static object @lock = new object();
      /// <summary>
      /// The single instance. Creating it in the private constructor is what subscribes the unload
      /// and exit events, so handlers only run if this field has been initialised.
      /// </summary>
      internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

      [System.Security.SecuritySafeCritical]
      internal void AddHandler(EventHandler handler)
      {
         // lockTaken records whether Monitor.Enter actually acquired the lock, so the finally
         // block only releases a lock that is held.
         var lockTaken = false;
         try
         {
            // Marks the following try block as a constrained execution region, which lets the
            // runtime prepare the finally block ahead of time so the lock release can still run
            // under resource pressure.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            System.Threading.Monitor.Enter(@lock, ref lockTaken);
            // Prepares the handler's target method now, while the process is healthy, so invoking
            // it later during unload does not first need it compiled.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
            Push(handler);
         }
         finally
         {
            if (lockTaken)
               System.Threading.Monitor.Exit(@lock);
         }
      }

      /// <summary>
      /// An explicit static constructor means the type is not marked beforefieldinit. Its static
      /// fields are therefore initialised in textual order when the type is first used: the lock
      /// first, then the instance.
      /// </summary>
      [System.Security.SecurityCritical]
      static ModuleUninitializer() { }

      [System.Security.SecuritySafeCritical]
      private ModuleUninitializer()
      {
         // One delegate is attached to both DomainUnload and ProcessExit, so either event walks
         // the same stack of handlers.
         EventHandler handler = SingletonDomainUnload;
         AppDomain.CurrentDomain.DomainUnload += handler;
         AppDomain.CurrentDomain.ProcessExit += handler;
      }

      /// <summary>
      /// PrePrepareMethod has the method prepared in advance, so it can run at shutdown. It takes
      /// the lock, then invokes every stacked handler with the event's own source and arguments,
      /// newest first. If a handler throws, the loop stops and later handlers are skipped, but both
      /// finally blocks still dispose the enumerator and release the lock.
      /// </summary>
      [System.Security.SecurityCritical]
      [System.Runtime.ConstrainedExecution.PrePrepareMethod]
      private void SingletonDomainUnload(object source, EventArgs arguments)
      {
         var lockTaken = false;
         try
         {
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            System.Threading.Monitor.Enter(@lock, ref lockTaken);
            // The Stack enumerator starts at the top, so the handler passed to the most recent
            // AddHandler call runs first.
            System.Collections.IEnumerator enumerator = GetEnumerator();
            try
            {
               while (enumerator.MoveNext())
               {
                  ((System.EventHandler)enumerator.Current).Invoke(source, arguments);
               }
            }
            finally
            {
               (enumerator as IDisposable)?.Dispose();
            }
         }
         finally
         {
            if (lockTaken)
               System.Threading.Monitor.Exit(@lock);
         }
      }
   }
}

/// <summary>
/// Each of these value types gives a native class a fixed byte size in managed code. The Size in
/// StructLayout sets the block size, and the one private field is never read, since the struct has
/// no members that use it. UnsafeValueType tells the runtime the type holds an unmanaged buffer, so
/// code that keeps one on the stack gets overrun checks.
/// </summary>
[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 33)]
internal struct NativeRecord33 // sizeof = 33
{
   private long storage;
};

/// <summary>
/// Same form as the block above: a fixed 36-byte block whose contents are handled only on the
/// native side.
/// </summary>
[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
internal struct NativeRecord36 // sizeof = 36
{
   private long storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 38)]
internal struct NativeRecord38 // sizeof = 38
{
   private long storage;
};

/// <summary>
/// Only the declared Size matters here; the single long field does not describe the native layout.
/// </summary>
[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
internal struct NativeRecord40A // sizeof = 40
{
   private long storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 41)]
internal struct NativeRecord41 // sizeof = 41
{
   private long storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 42)]
internal struct NativeRecord42 // sizeof = 42
{
   private long storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 44)]
internal struct NativeRecord44 // sizeof = 44
{
   private long storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 45)]
internal struct NativeRecord45 // sizeof = 45
{
   private long storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 46)]
internal struct NativeRecord46 // sizeof = 46
{
   private long storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 47)]
internal struct NativeRecord47 // sizeof = 47
{
   private long storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
internal struct NativeRecord48 // sizeof = 48
{
   private long storage;
};

/// <summary>
/// A 22-byte block; the long field still sits inside the size that StructLayout sets.
/// </summary>
[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 22)]
internal struct NativeRecord22 // sizeof = 22
{
   private long storage;
};

/// <summary>
/// An int field instead of a long, and no UnsafeValueType attribute, so there is no buffer-overrun
/// marking for this 20-byte block.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 20)]
internal struct NativeRecord20 // sizeof = 20
{
   private int storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
internal struct NativeRecord12 // sizeof = 12
{
   private int storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct NativeRecord24A // sizeof = 24
{
   private long storage;
};

/// <summary>
/// Named after a native database class. Managed code only reserves its 16 bytes and never reads its
/// members; all access goes through native functions.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct AcDbDatabase // sizeof = 16
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct AcDbEntity // sizeof = 24
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
internal struct AcDbHostApplicationServices // sizeof = 72
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct AcDbObject // sizeof = 24
{
   private long storage;
};

/// <summary>
/// An 8-byte block, the same size as the long field, so here the field covers the whole struct.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct AcDbObjectId // sizeof = 8
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct NativeRecord16A // sizeof = 16
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct NativeRecord16B // sizeof = 16
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct AcDbTransactionManager // sizeof = 8
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct AcMgObjectFactoryBase // sizeof = 8
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct AcRxClass // sizeof = 16
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct AcRxDynamicLinker // sizeof = 8
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct AcRxObject // sizeof = 8
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
internal struct AecDbLayoutTool // sizeof = 112
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
internal struct AecDict // sizeof = 56
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct AecRmCString // sizeof = 8
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct AecRmCStringArray // sizeof = 24
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct AecRmCStringList // sizeof = 16
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
internal struct AecStrObjIdList // sizeof = 40
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct AecbCatalog // sizeof = 16
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 144)]
internal struct AecbDataCommonTable // sizeof = 144
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 192)]
internal struct AecbDataExpandedTable // sizeof = 192
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
internal struct AecbDataField // sizeof = 56
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 88)]
internal struct AecbDataFieldHeader // sizeof = 88
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 88)]
internal struct AecbDataList // sizeof = 88
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 192)]
internal struct AecbDataPartLookup // sizeof = 192
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
internal struct AecbDataPartsList // sizeof = 48
{
   private long storage;
};

/// <summary>
/// A 224-byte block that also scopes the QueryFlagState enum, so that name is written
/// AecbDataQuery.QueryFlagState in this code.
/// </summary>
[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 224)]
internal struct AecbDataQuery // sizeof = 224
{
   private long storage;

   /// <summary>
   /// Values match the managed QueryFlagState.
   /// </summary>
   internal enum QueryFlagState // : int
   {
      /// <summary>
      /// The integer values 0, 1 and 2 are what must match the managed QueryFlagState; renumbering
      /// or reordering either side breaks that match.
      /// </summary>
      IgnoreFlag = 0,
      FindOnlyTrue = 1,
      FindOnlyFalse = 2,
   };
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 504)]
internal struct AecbDataRawTable // sizeof = 504
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
internal struct AecbDataRecord // sizeof = 72
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
internal struct AecbDbBuildingServiceMember // sizeof = 112
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
internal struct AecbDbDevice // sizeof = 112
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
internal struct AecbDbDictRecord // sizeof = 72
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
internal struct AecbDbFitting // sizeof = 112
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
internal struct AecbDbPanel // sizeof = 112
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
internal struct AecbDbProfileDef // sizeof = 72
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
internal struct AecbDbSchematicPipeFitting // sizeof = 112
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
internal struct AecbDbSchematicSymbol // sizeof = 112
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
internal struct AecbDictDeviceStyle // sizeof = 56
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
internal struct AecbDictPanelStyle // sizeof = 56
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
internal struct AecbDictSchematicPipeFittingStyle // sizeof = 56
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
internal struct AecbDictSchematicSymbolStyle // sizeof = 56
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
internal struct AecbEnumData // sizeof = 40
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct AecbEnumDataList // sizeof = 24
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct NativeRecord24B // sizeof = 24
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct NativeHandle // sizeof = 8
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct NativeBlock24C // sizeof = 24
{
   private long storage;
};

/// <summary>
/// A one-byte block, the smallest size a value type can take, held in a single byte field.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
internal struct ConnectionTypeAllocator // sizeof = 1
{
   private byte storage;
};

/// <summary>
/// A one-byte block that scopes the ConnectionType enum below.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
internal struct AecbEnums // sizeof = 1
{
   private byte storage;

   /// <summary>
   /// Values match the managed ConnectionType.
   /// </summary>
   internal enum ConnectionType // : int
   {
      /// <summary>
      /// Undefined takes 0, so a zero-initialised value reads as Undefined. The numbers 1 to 3 must
      /// stay equal to those in the managed ConnectionType.
      /// </summary>
      Undefined = 0,
      Flanged = 1,
      Welded = 2,
      Threaded = 3,
   };
};

/// <summary>
/// A four-byte block held in one int, matching the size of a 32-bit code.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
internal struct AecbErrorCode // sizeof = 4
{
   private int storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
internal struct AecbMapTagToEnum // sizeof = 40
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 144)]
internal struct AecbRgGraphIterator // sizeof = 144
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct AecbRgGraphServices // sizeof = 24
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
internal struct AecbUiBldSrvPartFactory // sizeof = 40
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
internal struct NativeRecord40B // sizeof = 40
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
internal struct CFileFind // sizeof = 56
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
internal struct HINSTANCE__ // sizeof = 4
{
   private int storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct ICLRRuntimeHost // sizeof = 8
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct ICorRuntimeHost // sizeof = 8
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct IUnknown // sizeof = 8
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct PostDllMain // sizeof = 16
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct StringToWchar // sizeof = 16
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct _EXCEPTION_POINTERS // sizeof = 16
{
   private long storage;
};

/// <summary>
/// Sixteen bytes, like a standard GUID, but held through a single int field. As with the other
/// blocks, only the declared Size reflects the native layout.
/// </summary>
[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct _GUID // sizeof = 16
{
   private int storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
internal struct _IMAGE_DOS_HEADER // sizeof = 64
{
   /// <summary>
   /// A short field inside a 64-byte block; only the Size value gives the block its length.
   /// </summary>
   private short storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
internal struct _RTL_CRITICAL_SECTION // sizeof = 40
{
   private long storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct __s_GUID // sizeof = 16
{
   private int storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct __std_exception_data // sizeof = 16
{
   private long storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct __std_type_info_data // sizeof = 16
{
   private long storage;
};

/// <summary>
/// An 8-byte block that scopes the 24-byte Data_t block below, so Data_t is named through _bstr_t.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct _bstr_t // sizeof = 8
{
   private long storage;

   [System.Runtime.CompilerServices.NativeCppClassAttribute]
   [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
   internal struct Data_t // sizeof = 24
   {
      private long storage;
   };
};

/// <summary>
/// A 32-byte block; like the others, it has no members readable from managed code.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
internal struct _com_error // sizeof = 32
{
   private long storage;
};

[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
internal struct _s__CatchableType // sizeof = 36
{
   private int storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
internal struct _s__RTTIBaseClassDescriptor2 // sizeof = 36
{
   private int storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 20)]
internal struct _s__RTTIClassHierarchyDescriptor // sizeof = 20
{
   private int storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
internal struct _s__RTTICompleteObjectLocator2 // sizeof = 36
{
   private int storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
internal struct _s__ThrowInfo // sizeof = 28
{
   private int storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct _variant_t // sizeof = 24
{
   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct NativeRecord8A // sizeof = 8
{

   private long storage;
};

[System.Runtime.CompilerServices.NativeCppClassAttribute]
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct tagVARIANT // sizeof = 24
{
   private long storage;
};

namespace CrtImplementationDetails
{
   /// <summary>
   /// Eight bytes in the CrtImplementationDetails namespace, next to the types that drive module
   /// load and unload.
   /// </summary>
   [System.Runtime.CompilerServices.NativeCppClassAttribute]
   [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
   internal struct LanguageSupport // sizeof = 8
   {
      private long storage;
   };

   /// <summary>
   /// How far a step of loading or unloading the module has gone.
   /// </summary>
   internal enum Progress // : int
   {
      NotStarted = 0,
      Started = 1,
      Finished = 2,
   };

   /// <summary>
   /// Marks this module, so that its handle can be found from a type.
   /// </summary>
   internal class ThisModule
   {
   }
}

/// <summary>
/// Startup moves through three states, 0 then 1 then 2. A zero-initialised value therefore reads as
/// not started.
/// </summary>
internal enum __scrt_native_startup_state // : int
{
   __scrt_native_startup_not_started = 0,
   __scrt_native_startup_initializing = 1,
   __scrt_native_startup_initialized = 2,
};

namespace ATL
{
   /// <summary>
   /// The ATL native types follow the same fixed-size pattern; this one also carries
   /// UnsafeValueType.
   /// </summary>
   [System.Runtime.CompilerServices.UnsafeValueTypeAttribute]
   [System.Runtime.CompilerServices.NativeCppClassAttribute]
   [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 96)]
   internal struct CAtlBaseModule // sizeof = 96
   {
      private long storage;
   };

   [System.Runtime.CompilerServices.NativeCppClassAttribute]
   [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
   internal struct CAtlComModule // sizeof = 72
   {
      private long storage;
   };

   [System.Runtime.CompilerServices.NativeCppClassAttribute]
   [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
   internal struct NativeRecord8B // sizeof = 8
   {
      private long storage;
   };

   [System.Runtime.CompilerServices.NativeCppClassAttribute]
   [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
   internal struct IAtlStringMgr // sizeof = 8
   {
      private long storage;
   };

   /// <summary>
   /// A 64-byte block with no managed members, like the others in this namespace.
   /// </summary>
   [System.Runtime.CompilerServices.NativeCppClassAttribute]
   [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
   internal struct _ATL_OBJMAP_ENTRY110 // sizeof = 64
   {
      private long storage;
   };
}

namespace Autodesk.Aec.Building.ApplicationServices
{
   /// <summary>
   /// NotDefinedType takes -1, so that both 0 and 1 can name real field sets; a zero-initialised
   /// value is ConstSetType, not undefined.
   /// </summary>
   public enum DataFieldCollectionType // : int
   {
      NotDefinedType = -1,
      ConstSetType = 0,
      CalculateSetType = 1,
   };

   /// <summary>
   /// The contract for editing data fields held in separately addressed sets. Each index-based
   /// member takes a DataFieldCollectionType next to the index, with no default, so every call
   /// names the set it means.
   /// </summary>
   public interface IDataFieldOperation
   {
      /// <summary>
      /// Returns an int; the interface does not say what that value stands for, so implementations
      /// define it.
      /// </summary>
      int Add(DataField dataField, DataFieldCollectionType collectionType);
      void Insert(int index, DataField dataField, DataFieldCollectionType collectionType);
      void RemoveAll(DataFieldCollectionType collectionType);
      void RemoveAt(int index, DataFieldCollectionType collectionType);
      DataField GetAt(int index, DataFieldCollectionType collectionType);
      int GetCount(DataFieldCollectionType collectionType);
      /// <summary>
      /// U1 makes caseSensitive cross a native boundary as a single byte. This lookup, and the two
      /// context lookups after it, take no collection type.
      /// </summary>
      DataField FindByName(string name, [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)] bool caseSensitive);
      /// <summary>
      /// Looks a field up by Context alone; FindByContextAndIndex adds an index for the same kind
      /// of search.
      /// </summary>
      DataField FindByContext(Autodesk.Aec.Building.DatabaseServices.Context context);
      DataField FindByContextAndIndex(Autodesk.Aec.Building.DatabaseServices.Context context, int index);
   };

   /// <summary>
   /// The same add, insert, remove, get and count shape as the data-field interface, but over one
   /// list of DataList items, so no collection type is passed.
   /// </summary>
   public interface IDataListOperation
   {
      int Add(DataList dataList);
      void Insert(int index, DataList dataList);
      void RemoveAll();
      void RemoveAt(int index);
      DataList GetAt(int index);
      int GetCount();
   };

   /// <summary>
   /// The same editing shape for DataPartLookup items, plus Find, which looks up an entry by a
   /// single string value.
   /// </summary>
   public interface IDataPartLookupOperation
   {
      int Add(DataPartLookup partLookup);
      void Insert(int index, DataPartLookup partLookup);
      void RemoveAll();
      void RemoveAt(int index);
      DataPartLookup GetAt(int index);
      int GetCount();
      /// <summary>
      /// Returns a DataPartLookup; the interface leaves the no-match result to each implementation.
      /// </summary>
      DataPartLookup Find(string value);
   };
}
