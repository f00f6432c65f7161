internal partial class Module1
{
    /// <summary>
    /// Reads the first eight bytes at m as a 64-bit value and hands m to jp only when that value is
    /// nonzero, so a zeroed record is skipped.
    /// </summary>
    internal unsafe static void ReleaseNativeHandle(NativeRecord16A* m)
    {
        if (*(long*)m != 0)
        {
            jp((NativeRecord16B*)m);
        }
    }
    /// <summary>
    /// Each GetImpPtr overload maps a null wrapper to a null pointer and otherwise returns the
    /// native pointer the wrapper holds.
    /// </summary>
    internal unsafe static AecbDataRawTable* GetImpPtr(global::Autodesk.Aec.Building.ApplicationServices.DataRawTable value)
    {
        return value != null ? value.GetImpObj() : null;
    }
    internal unsafe static AecbDataQuery* GetImpPtr(global::Autodesk.Aec.Building.ApplicationServices.DataQuery value)
    {
        return value != null ? value.GetImpObj() : null;
    }
    internal unsafe static AecbDataPartLookup* GetImpPtr(global::Autodesk.Aec.Building.ApplicationServices.DataPartLookup value)
    {
        return value != null ? value.GetImpObj() : null;
    }
    internal unsafe static AecbDataRecord* GetImpPtr(global::Autodesk.Aec.Building.ApplicationServices.DataRecord value)
    {
        return value != null ? value.GetImpObj() : null;
    }
    /// <summary>
    /// Member and Fitting have their pointer cast straight from UnmanagedObject rather than through
    /// a GetImpObj method.
    /// </summary>
    internal unsafe static AecbDbBuildingServiceMember* GetImpPtr(global::Autodesk.Aec.Building.DatabaseServices.Member value)
    {
        return value != null ? (AecbDbBuildingServiceMember*)value.UnmanagedObject.ToPointer() : null;
    }
    internal unsafe static AecbDbFitting* GetImpPtr(global::Autodesk.Aec.Building.DatabaseServices.Fitting value)
    {
        return value != null ? (AecbDbFitting*)value.UnmanagedObject.ToPointer() : null;
    }
    internal unsafe static string WcharToString(char* value)
    {
        // new string(char*) copies characters up to the first null character.
        return new string(value);
    }
    /// <summary>
    /// After jx gets the nonzero value the slot is zeroed, so a second call on the same object
    /// finds 0 and does nothing.
    /// </summary>
    internal unsafe static void FreeBstrString(_bstr_t* m)
    {
        ulong p = (ulong)(*(long*)m);
        if (p != 0)
        {
            jx(p);
            *(long*)m = 0;
        }
    }
    internal unsafe static void ClearVariant(_variant_t* m)
    {
        VariantClear((tagVARIANT*)m);
    }
    internal unsafe static void ZeroNativeBuffer(NativeRecord24A* m)
    {
        kd(m, 0);
    }
    /// <summary>
    /// A null pointer is skipped, so a never-allocated block can be passed without a separate
    /// check.
    /// </summary>
    internal unsafe static void FreeAcHeapBlock(void* p)
    {
        if (p != null)
        {
            acHeapFree(0, p);
        }
    }
    internal unsafe static void ReleaseRmString(AecRmCString* m)
    {
        uf((NativeHandle*)m);
    }
    /// <summary>
    /// Checks run in order: a zero source size returns 0 before any pointer is examined, even if
    /// both are null; a null destination or source sets errno to 22 and returns 22; a destination
    /// smaller than the source sets errno to 34 and returns 34. Only then does memmove copy, which
    /// allows overlapping ranges. Example: 16 source bytes into an 8-byte destination returns 34
    /// and leaves the destination untouched.
    /// </summary>
    internal unsafe static int CopySafeMemory(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        if (_SourceSize == 0)
        {
            return 0;
        }
        if (_Destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_DestinationSize < _SourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }
    internal unsafe static void ClearConnectionTypeContainer(NativeBlock24C* m)
    {
        lj(m);
    }
    internal unsafe static void DeallocateConnectionTypes(ConnectionTypeAllocator* m, AecbEnums.ConnectionType* _Ptr, ulong _Count)
    {
        // The byte size is the count times 4, the same rule AllocateConnectionTypes uses, so
        // passing the count used at allocation gives lp the same byte size.
        lp(_Ptr, _Count * 4);
    }
    internal unsafe static ulong GetMaxConnectionTypeCount(NativeBlock24C* m)
    {
        // 4611686018427387903 is the largest count whose 4-bytes-per-element size still fits in a
        // ulong (4611686018427387903 × 4 = 18446744073709551612).
        return 4611686018427387903;
    }
    /// <summary>
    /// Counts above that limit get ulong.MaxValue as the size instead of a wrapped product. Sizes
    /// of 4096 bytes or more go to lt, smaller nonzero sizes to AllocateMemory, and a count of 0
    /// returns null without allocating; for example 10 elements need 40 bytes and take the
    /// AllocateMemory path.
    /// </summary>
    internal unsafe static AecbEnums.ConnectionType* AllocateConnectionTypes(ConnectionTypeAllocator* m, ulong _Count)
    {
        ulong p = _Count * 4;
        if (4611686018427387903 < _Count)
        {
            p = ulong.MaxValue;
        }
        void* result;
        if (p >= 4096)
        {
            result = lt(p);
        }
        else if (p != 0)
        {
            result = AllocateMemory(p);
        }
        else
        {
            result = null;
        }
        return (AecbEnums.ConnectionType*)result;
    }
    internal unsafe static void ConstructConnectionTypeRange(NativeBlock24C* m, AecbEnums.ConnectionType* _First, AecbEnums.ConnectionType* _Last)
    {
    }
    internal unsafe static void ReleaseStringBuffer(NativeRecord16B* m)
    {
        lp(*(long*)m, 24);
    }
    internal unsafe static void ReleaseTrackedBuffer(NativeRecord16A* m)
    {
        lp(*(long*)m, 24);
    }
    internal unsafe static void ReleaseRmStringArray(AecRmCStringArray* m)
    {
        mi((NativeRecord24B*)m);
    }
    internal static int _AfxInitManaged()
    {
        return 0;
    }
    internal unsafe static void RegisterShutdownHandler()
    {
        _atexit_m(&nu);
    }
    internal unsafe static PostDllMain* CallDllMainAttach(PostDllMain* m)
    {
        RawDllMain(0, 1, 0);
        return m;
    }
    /// <summary>
    /// Runs the attach call, then registers CallDllMainDetach through _atexit_m so the matching
    /// call with arguments (0, 0, 0) is on record for exit.
    /// </summary>
    internal unsafe static void AttachAndRegisterDetach()
    {
        RawDllMain(0, 1, 0);
        _atexit_m(&CallDllMainDetach);
    }
    internal unsafe static void CallDllMainDetach()
    {
        RawDllMain(0, 0, 0);
    }
    internal static void ThrowNestedLoadFailure(global::System.Exception innerException, global::System.Exception nestedException)
    {
        throw new global::CrtImplementationDetails.ModuleLoadExceptionHandlerException(global::CrtImplementationDetails.ModuleLoadException.Nested, innerException, nestedException);
    }
    internal static void ThrowModuleLoadFailure(string errorMessage)
    {
        throw new global::CrtImplementationDetails.ModuleLoadException(errorMessage);
    }
    internal static void ThrowModuleLoadFailure(string errorMessage, global::System.Exception innerException)
    {
        throw new global::CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }
    internal static void AddUninitializeHandler(global::System.EventHandler handler)
    {
        global::CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }
    internal static bool __scrt_is_safe_for_managed_code()
    {
        // The cast to uint turns any negative reason into a very large value, so only 0 and 1 give
        // false.
        return (uint)__scrt_native_dllmain_reason > 1;
    }
    [global::System.Security.SecuritySafeCritical]
    internal unsafe static int KeepModuleAlive(void* cookie)
    {
        global::System.GC.KeepAlive(int.MaxValue);
        return 0;
    }
    [global::System.Security.SecuritySafeCritical]
    internal static bool ShouldRunNativeExit()
    {
        // True in either of two cases: om() holds and ij is clear, or oo() holds, iq is clear and
        // native startup has not begun.
        return (om() && !ij) || (oo() && !iq && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_not_started);
    }
    internal static bool GetNativeInitFlag()
    {
        return ih;
    }
    internal static void ResetEnteredFlag()
    {
        // OnModuleUnloading acts only while Entered is nonzero, so resetting it makes later unload
        // events return without work.
        Entered = 0;
    }
    internal static void ResetUnloadGuard()
    {
        // With UnloadGuard back at 0, the next unload event can win the Interlocked.Exchange in
        // OnModuleUnloading and run its exit steps again.
        UnloadGuard = 0;
    }
    internal static void ClearInitializedFlag()
    {
        IsInitialized = false;
    }
    internal static void ResetLoadProgress()
    {
        LoadProgress = default(global::CrtImplementationDetails.Progress);
    }
    internal static void ResetCleanupProgress()
    {
        CleanupProgress = default(global::CrtImplementationDetails.Progress);
    }
    internal static void ResetUnloadProgress()
    {
        UnloadProgress = default(global::CrtImplementationDetails.Progress);
    }
    internal static void ResetRegistrationProgress()
    {
        RegistrationProgress = default(global::CrtImplementationDetails.Progress);
    }
    [global::System.Security.SecuritySafeCritical]
    internal unsafe static void ReportAppDomainInitFailure(global::CrtImplementationDetails.LanguageSupport* m)
    {
        // The failure text is stored in the error handle at m, where GetErrorMessage can read it,
        // before os() runs.
        SetErrorMessage((NativeRecord8A*)m, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        os();
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static void ReportUnloadRegistrationFailure(global::CrtImplementationDetails.LanguageSupport* m)
    {
        SetErrorMessage((NativeRecord8A*)m, "The C++ module failed to load during registration for the unload events.\n");
        // Besides recording the failure text, this registers OnModuleUnloading with the module
        // uninitializer.
        AddUninitializeHandler(new global::System.EventHandler(OnModuleUnloading));
    }
    [global::System.Security.SecurityCritical]
    internal static void InvokeAppExitCallback()
    {
        _app_exit_callback();
    }
    [global::System.Security.SecurityCritical]
    internal unsafe static int RunNativeExitCallbacks(void* cookie)
    {
        // The exit callback runs first; _cexit runs, and the native startup state returns to not
        // started, only when im was set, and im is cleared with it, so a repeated call skips
        // _cexit.
        _exit_callback();
        ij = false;
        if (im)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_not_started;
            im = false;
        }
        iq = false;
        return 0;
    }
    [global::System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Security.SecurityCritical]
    internal static void OnModuleUnloading(object source, global::System.EventArgs arguments)
    {
        // Interlocked.Exchange lets only the first unload event through while Entered is
        // nonzero. Later events see UnloadGuard 1 and return.
        if (Entered != 0 && global::System.Threading.Interlocked.Exchange(ref UnloadGuard, 1) == 0)
        {
            // Whichever decrement brings ik to 0 marks the last instance, and only then does pj
            // run, after the exit callback.
            bool lastInstance = global::System.Threading.Interlocked.Decrement(ref ik) == 0;
            InvokeAppExitCallback();
            if (lastInstance)
            {
                pj();
            }
        }
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Security.SecurityCritical]
    internal unsafe static void CleanupFailedLoad(global::CrtImplementationDetails.LanguageSupport* m, global::System.Exception innerException)
    {
        // Mirrors the unload path: decrement ik, run the exit callback, call pj at zero. A failure
        // here is rethrown as a nested ModuleLoadException carrying both the original load error
        // and the new one; the parameterless catch covers thrown objects that are not
        // System.Exception.
        try
        {
            bool lastInstance = global::System.Threading.Interlocked.Decrement(ref ik) == 0;
            InvokeAppExitCallback();
            if (lastInstance)
            {
                pj();
            }
        }
        catch (global::System.Exception ex)
        {
            ThrowNestedLoadFailure(innerException, ex);
        }
        catch
        {
            ThrowNestedLoadFailure(innerException, null);
        }
    }
    [global::System.Security.SecurityCritical]
    internal unsafe static global::CrtImplementationDetails.LanguageSupport* CreateErrorHandle(global::CrtImplementationDetails.LanguageSupport* m)
    {
        AllocateErrorHandle((NativeRecord8A*)m);
        return m;
    }
    [global::System.Security.SecurityCritical]
    internal unsafe static void ReleaseErrorHandle(global::CrtImplementationDetails.LanguageSupport* m)
    {
        FreeErrorHandle((NativeRecord8A*)m);
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Security.SecurityCritical]
    internal unsafe static void LoadNativeModule(global::CrtImplementationDetails.LanguageSupport* m)
    {
        // countRaised records whether ik was incremented, so the catch blocks undo the count only
        // when it was raised.
        bool countRaised = false;
        // In a constrained region the empty try with its work in finally keeps a thread abort from
        // separating the increment from setting countRaised.
        global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Set before any load work, so a later failure reports this text unless a later step
            // replaces it.
            SetErrorMessage((NativeRecord8A*)m, "The C++ module failed to load.\n");
            global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                global::System.Threading.Interlocked.Increment(ref ik);
                countRaised = true;
            }
            pg(m);
        }
        catch (global::System.Exception ex)
        {
            if (countRaised)
            {
                CleanupFailedLoad(m, ex);
            }
            // The cleanup runs before the throw, so the count is lowered even though the method
            // exits by exception.
            ThrowModuleLoadFailure(GetErrorMessage((NativeRecord8A*)m), ex);
        }
        catch
        {
            if (countRaised)
            {
                CleanupFailedLoad(m, null);
            }
            ThrowModuleLoadFailure(GetErrorMessage((NativeRecord8A*)m), null);
        }
    }
    [global::System.Security.SecuritySafeCritical]
    internal unsafe static string GetErrorMessage(NativeRecord8A* m)
    {
        // The slot at m holds a GCHandle as a 64-bit value, and the message is that handle's
        // target; AllocateErrorHandle must have run first, since after FreeErrorHandle the slot is
        // 0 and FromIntPtr throws.
        return (string)global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(*(long*)m)).Target;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static NativeRecord8A* SetErrorMessage(NativeRecord8A* m, string t)
    {
        // Changes the target of the existing handle; the value stored in the slot stays the same.
        global::System.Runtime.InteropServices.GCHandle handle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(*(long*)m));
        handle.Target = t;
        return m;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static void FreeErrorHandle(NativeRecord8A* m)
    {
        // Zeroing the slot after Free means a later lookup on m gets 0 and fails rather than
        // reaching a freed handle.
        global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(*(long*)m)).Free();
        *(long*)m = 0;
    }
    /// <summary>
    /// Allocates a GCHandle with a null target and writes it into the first eight bytes at m; this
    /// must come before SetErrorMessage, GetErrorMessage and FreeErrorHandle on the same m.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecuritySafeCritical]
    internal unsafe static NativeRecord8A* AllocateErrorHandle(NativeRecord8A* m)
    {
        *(long*)m = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(null)).ToInt64();
        return m;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static global::System.ValueType GetLockObjectHandle()
    {
        // With no lock object handle this yields null instead of a handle.
        if (LockObjectHandle != null)
        {
            return global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(LockObjectHandle));
        }
        return null;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static void SetLockObject(object value)
    {
        // LockObjectHandle is cleared before pw receives the new object.
        LockObjectHandle = null;
        pw(value);
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static bool HasLockObject()
    {
        return px() != null;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void EnterLockScope()
    {
        // The first entry with no lock object creates one and restarts the count at 0; each entry
        // then adds 1, so two entries from scratch leave the count at 2.
        if (!HasLockObject())
        {
            SetLockObject(new object());
            LockScopeCount = 0;
        }
        LockScopeCount++;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void DecrementLockScope()
    {
        // Each leave subtracts 1, and the call that brings the count to 0 invokes py; two enters
        // need two leaves before that happens.
        LockScopeCount--;
        if (LockScopeCount == 0)
        {
            py();
        }
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void AcquireLock()
    {
        // Locks the object px returns; callers not sure a lock object exists use TryAcquireLock,
        // which checks first.
        global::System.Threading.Monitor.Enter(px());
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void ReleaseLock()
    {
        global::System.Threading.Monitor.Exit(px());
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static bool TryAcquireLock()
    {
        // Returns false without locking when no lock object exists; a true result holds a Monitor
        // lock that needs a matching ReleaseLock.
        bool result = false;
        if (HasLockObject())
        {
            AcquireLock();
            result = true;
        }
        return result;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static bool TryReleaseLock()
    {
        bool result = false;
        if (HasLockObject())
        {
            ReleaseLock();
            result = true;
        }
        return result;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static bool EnsureLockInitialized()
    {
        // Entering a scope creates the lock object when missing, so the result reports whether one
        // is present after the call.
        EnterLockScope();
        return HasLockObject();
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void LeaveLockScope()
    {
        DecrementLockScope();
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static int _initatexit_m()
    {
        // Returns 0 when no lock object is present, leaving jd, jh and je unchanged.
        int result = 0;
        if (EnsureLockInitialized())
        {
            // A 256-byte unmanaged block is allocated and its address stored encoded by
            // EncodePointer; jd and jh both start at that encoded address, and je is set to 32,
            // the number of eight-byte entries that fill 256 bytes.
            jd = (delegate*<void>*)EncodePointer(global::System.Runtime.InteropServices.Marshal.AllocHGlobal(256).ToPointer());
            jh = jd;
            je = 32;
            result = 1;
        }
        return result;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static int _initatexit_app_domain()
    {
        // Same setup as _initatexit_m for the app-domain fields, except that the result is 1 even
        // when the lock check fails and nothing is allocated.
        if (EnsureLockInitialized())
        {
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(global::System.Runtime.InteropServices.Marshal.AllocHGlobal(256).ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return 1;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static global::System.ModuleHandle GetThisModuleHandle()
    {
        return typeof(global::CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        // The pointer's numeric value is used as a metadata method token, resolved in this module,
        // and the method's entry address is returned as a callable pointer.
        global::System.RuntimeMethodHandle runtimeMethodHandle = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken);
        return (delegate*<void*>)runtimeMethodHandle.GetFunctionPointer().ToPointer();
    }
}
