// Stand-in for the C and C++ runtime pieces that Module1.cs calls: memory allocation and release,
// memmove, errno, the invalid-parameter handler, the exit lists and the module's start and exit
// state. Plain working versions over the process heap; nothing here is called at load time.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // Module start and exit state.
    internal static bool ih, ij, im, iq, IsInitialized;
    internal static int ik, Entered, UnloadGuard, LockScopeCount, __scrt_native_dllmain_reason;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal static global::CrtImplementationDetails.Progress LoadProgress, CleanupProgress, UnloadProgress, RegistrationProgress;
    internal static unsafe void* LockObjectHandle;

    // The managed exit list and the app-domain exit list: begin, end and capacity.
    internal static unsafe delegate*<void>* jd, jh, __onexitbegin_app_domain, __onexitend_app_domain;
    internal static ulong je, __exit_list_size_app_domain;

    private static unsafe int* s_errno;

    internal static unsafe void* AllocateMemory(ulong size) => Marshal.AllocHGlobal((nint)size).ToPointer();
    internal static unsafe void* lt(ulong size) => Marshal.AllocHGlobal(checked((nint)size)).ToPointer();
    internal static unsafe void lp(void* p, ulong size) => Marshal.FreeHGlobal(new IntPtr(p));
    internal static unsafe void lp(long p, ulong size) => lp((void*)p, size);
    internal static unsafe void acHeapFree(int heap, void* p) => Marshal.FreeHGlobal(new IntPtr(p));
    internal static unsafe void memmove(void* destination, void* source, ulong size) => Buffer.MemoryCopy(source, destination, size, size);
    internal static unsafe void kd(NativeRecord24A* p, int value) => new Span<byte>(p, 24).Fill((byte)value);

    internal static unsafe int* _errno()
    {
        if (s_errno == null)
            s_errno = (int*)AllocateMemory(4);
        return s_errno;
    }

    /// <summary>
    /// The handler returns, so that the caller reports the error code.
    /// </summary>
    internal static void _invalid_parameter_noinfo()
    {
    }

    /// <summary>
    /// Frees the block whose pointer is the first word, and zeroes that word.
    /// </summary>
    private static unsafe void FreeFirstWord(void* p)
    {
        if (*(long*)p != 0)
            lp(*(long*)p, 0);
        *(long*)p = 0;
    }

    internal static unsafe void jp(NativeRecord16B* p) => FreeFirstWord(p);
    internal static unsafe void jx(ulong p) => lp((long)p, 0);
    internal static unsafe void uf(NativeHandle* p) => FreeFirstWord(p);
    internal static unsafe void mi(NativeRecord24B* p) => FreeFirstWord(p);

    /// <summary>
    /// Empties a connection-type vector: first, last and end pointers.
    /// </summary>
    internal static unsafe void lj(NativeBlock24C* p)
    {
        FreeFirstWord(p);
        ((long*)p)[1] = ((long*)p)[2] = 0;
    }

    internal static unsafe int VariantClear(tagVARIANT* p)
    {
        new Span<byte>(p, 24).Clear();
        return 0;
    }

    internal static unsafe void* EncodePointer(void* p) => p;
    internal static unsafe void* DecodePointer(void* p) => p;

    /// <summary>
    /// Adds a function to the managed exit list, setting the list up or doubling it as needed.
    /// </summary>
    internal static unsafe int _atexit_m(delegate*<void> function)
    {
        if (jd == null && _initatexit_m() == 0)
            return -1;
        ulong count = (ulong)(jh - jd);
        if (count == je)
        {
            jd = (delegate*<void>*)Marshal.ReAllocHGlobal(new IntPtr(jd), (nint)(je * 2 * 8)).ToPointer();
            jh = jd + count;
            je *= 2;
        }
        *jh++ = function;
        return 0;
    }

    /// <summary>
    /// Runs a list's functions, last added first, and frees it.
    /// </summary>
    private static unsafe void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end)
    {
        if (begin == null)
            return;
        delegate*<void>* first = begin;
        delegate*<void>* last = end;
        begin = end = null;
        while (last > first)
            (*--last)();
        Marshal.FreeHGlobal(new IntPtr(first));
    }

    internal static unsafe void _exit_callback() => RunExitList(ref jd, ref jh);
    internal static unsafe void _app_exit_callback() => RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
    internal static void _cexit() => _exit_callback();
    internal static unsafe bool om() => jd != null;
    internal static unsafe bool oo() => __onexitbegin_app_domain != null;

    internal static int RawDllMain(int instance, int reason, int reserved)
    {
        __scrt_native_dllmain_reason = reason;
        return 1;
    }

    internal static void nu() => ih = false;
    internal static void os() => _initatexit_app_domain();
    internal static void pj() => _cexit();

    internal static unsafe void pg(global::CrtImplementationDetails.LanguageSupport* m)
    {
        _initatexit_m();
        _initatexit_app_domain();
        ih = true;
    }

    // The lock object of the exit lists, kept under a GCHandle in LockObjectHandle.
    internal static unsafe void pw(object value) => LockObjectHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    internal static unsafe object px() => LockObjectHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(LockObjectHandle)).Target;

    internal static unsafe void py()
    {
        if (LockObjectHandle != null)
            GCHandle.FromIntPtr(new IntPtr(LockObjectHandle)).Free();
        LockObjectHandle = null;
    }
}
