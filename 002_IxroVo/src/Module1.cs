/*
 * Gathers the native side of Module1: static fields pinned at fixed addresses so unmanaged code
 * can keep pointers to them, and extern declarations through which managed code reaches native
 * functions. The bindings form groups: getter and setter pairs over a BelongingsRecordWin_Export
 * passed first, functions that set up or hand out *_Export objects, an Obj family with
 * constructors, assignment, comparison and conversions, and runtime support for heaps, critical
 * sections, OLE variants and strings, archives, GDI+, C++ exceptions and module startup. Warning
 * 109, for a new modifier that hides nothing, is switched off for the file.
 */
#pragma warning disable 109

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using std;
using IxroVo;
using ATL;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps this static at one address for the life of the app domain, so a
    /// pointer to it given to native code stays valid; without the attribute such a pointer could
    /// go stale if the runtime relocated the field's storage. The same holds for every field below.
    /// </summary>
    [FixedAddressValueType]
    internal static int PendingCount;

    /// <summary>
    /// One of four statics of type CrtImplementationDetails.Progress, each pinned so native code
    /// can read or update it through an address.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress PrimaryProgress;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress SecondaryProgress;

    /// <summary>
    /// A pinned int; as a plain static it is not guarded by any lock here, so threads that touch it
    /// need their own ordering.
    /// </summary>
    [FixedAddressValueType]
    internal static int ActiveCount;

    /// <summary>
    /// A pinned bool; readers on other threads see a write only as ordered by whatever
    /// synchronisation the callers use.
    /// </summary>
    [FixedAddressValueType]
    internal static bool IsActive;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress TertiaryProgress;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress QuaternaryProgress;

    /// <summary>
    /// Together with __onexitbegin_app_domain this bounds a range of delegate*&lt;void&gt; slots,
    /// each holding a function pointer that takes and returns nothing. Pointer subtraction gives
    /// the slot count: if end lies 32 bytes past begin on a 64-bit process, end minus begin is 4.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// An untyped native pointer kept at a fixed address, so native code may store into it and
    /// managed code read it back.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void* ExportHandle;

    /// <summary>
    /// An int kept beside ExportHandle at a fixed address; its bits are read and written by
    /// whatever code shares it.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExportFlags;

    /// <summary>
    /// A 64-bit size stored with the begin and end pointers of the slot range above; it is kept
    /// pinned like them.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the slot range whose other bound is __onexitend_app_domain; both must point into
    /// the same block for their difference to mean anything.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// DecodePointer reverses EncodePointer within the same process, so only values produced by
    /// EncodePointer should be passed here. The reliability contract tells the runtime the call
    /// neither corrupts state nor fails, which lets it run inside a constrained execution region;
    /// SuppressUnmanagedCodeSecurity skips the per-call security stack walk. With SetLastError
    /// false, Marshal.GetLastWin32Error does not reflect this call.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall)]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// EncodePointer turns a pointer into a process-specific value that is useless until passed
    /// back through DecodePointer; storing encoded pointers means a raw read of the stored value
    /// does not yield a callable address.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall)]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Reports an invalid parameter and does not return, so code after a call to it is never
    /// reached.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// Raises a C++ exception from the object at p0 described by the throw information at p1;
    /// control does not come back to the caller, and both pointers must stay valid while the
    /// exception is in flight.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Ends the life of an exception pointer object held in the storage at p0; it pairs with
    /// __ExceptionPtrCopy, and each initialised slot is destroyed once.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, ulong p1);

    /// <summary>
    /// Releases the resources of the Obj at p0; after it the storage may be reused but the object
    /// must not be read or destroyed again.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyObj(Obj* p0);

    /// <summary>
    /// Takes record storage and returns a record pointer; the returned pointer is what the
    /// accessors below expect as their first argument, and the caller must keep that storage alive
    /// until the record is done with.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe BelongingsRecordWin_Export* ConstructRecord(BelongingsRecordWin_Export* p0);

    /// <summary>
    /// Copies one record into another through two pointers; both must refer to records set up by
    /// ConstructRecord.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyRecord(BelongingsRecordWin_Export* p0, BelongingsRecordWin_Export* p1);

    /// <summary>
    /// Returns a single-byte bool about the record. MarshalAs U1 reads one byte, where 0 is false
    /// and any other value true; without it the marshaller would treat the result as a four-byte
    /// BOOL and include bytes the native side never set.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool RecordCheck(BelongingsRecordWin_Export* p0);

    /// <summary>
    /// First of three flag getters; each returns one byte marshalled as bool, matching its setter's
    /// one-byte argument.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GetRecordFlag1(BelongingsRecordWin_Export* p0);

    /// <summary>
    /// The U1 attribute on the parameter sends true as one byte of 1 and false as 0, so the native
    /// side reads exactly the width it expects.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordFlag1(
        BelongingsRecordWin_Export* p0,
        [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Fifteen numbered uint getters and setters follow the same shape: the record pointer first,
    /// then for setters the value. Values cross as unsigned 32-bit with no conversion, so
    /// 3000000000 arrives intact rather than as a negative int.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt1(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt1(BelongingsRecordWin_Export* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt2(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt2(
        BelongingsRecordWin_Export* p0,
        uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt3(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt3(
        BelongingsRecordWin_Export* p0,
        uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt4(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt4(BelongingsRecordWin_Export* p0, uint p1);

    /// <summary>
    /// The getters named String take a second argument of type bn* beside the record and return a
    /// bn*, so the caller supplies a bn location for each call and must keep it valid until the
    /// result has been used.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString1(
        BelongingsRecordWin_Export* p0,
        bn* p1);

    /// <summary>
    /// The setters named String pass the new value by pointer; the bn at p1 must stay valid for the
    /// whole call.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString1(
        BelongingsRecordWin_Export* p0,
        bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString2(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString2(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString3(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString3(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString4(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString4(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString5(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString5(
        BelongingsRecordWin_Export* p0,
        bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString6(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString6(BelongingsRecordWin_Export* p0, bn* p1);

    /// <summary>
    /// Signed int fields 1 through 5 each have a matching setter; negative values cross unchanged
    /// because both sides use a 32-bit signed type.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetRecordInt1(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordInt1(BelongingsRecordWin_Export* p0, int p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetRecordInt2(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordInt2(BelongingsRecordWin_Export* p0, int p1);

    /// <summary>
    /// The enum crosses as its underlying integer, so a native value outside the named
    /// BelongingsState members still arrives unchanged, and a switch over the result should keep a
    /// default branch.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe BelongingsState GetRecordState(BelongingsRecordWin_Export* p0);

    /// <summary>
    /// The state is passed as its integer value with no range check on the managed side, so casting
    /// an arbitrary number to BelongingsState reaches the native setter as is.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordState(
        BelongingsRecordWin_Export* p0,
        BelongingsState p1);

    /// <summary>
    /// Like the state getter, DiscoveryWay travels as its underlying integer; callers should not
    /// assume only named members come back.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DiscoveryWay GetRecordDiscoveryWay(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordDiscoveryWay(
        BelongingsRecordWin_Export* p0,
        DiscoveryWay p1);

    /// <summary>
    /// Returns a raw byte pointer with no length beside it, so the signature alone does not tell
    /// how many bytes may be read; the caller must learn the size elsewhere before reading.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte* GetRecordBytes1(BelongingsRecordWin_Export* p0);

    /// <summary>
    /// Passes only an address; the native side decides how many bytes to read from it, so the
    /// buffer must be at least that long and stay valid for the call.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordBytes1(
        BelongingsRecordWin_Export* p0,
        byte* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetRecordInt3(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordInt3(BelongingsRecordWin_Export* p0, int p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte* GetRecordBytes2(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordBytes2(
        BelongingsRecordWin_Export* p0,
        byte* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetRecordInt4(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordInt4(BelongingsRecordWin_Export* p0, int p1);

    /// <summary>
    /// A single unsigned byte, 0 to 255, read straight from the record without conversion.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte GetRecordByte(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordByte(
        BelongingsRecordWin_Export* p0,
        byte p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString7(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString7(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString8(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString8(BelongingsRecordWin_Export* p0, bn* p1);

    /// <summary>
    /// Second flag pair, marshalled as one byte in both directions like the first.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GetRecordFlag2(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordFlag2(
        BelongingsRecordWin_Export* p0,
        [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetRecordInt5(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordInt5(BelongingsRecordWin_Export* p0, int p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt5(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt5(
        BelongingsRecordWin_Export* p0,
        uint p1);

    /// <summary>
    /// Three ushort fields, each limited to 0 through 65535; a C# int must be cast explicitly
    /// before it can be passed to the setter, and values above that range lose their high bits in
    /// the cast.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort GetRecordUShort1(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUShort1(
        BelongingsRecordWin_Export* p0,
        ushort p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort GetRecordUShort2(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUShort2(
        BelongingsRecordWin_Export* p0,
        ushort p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort GetRecordUShort3(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUShort3(
        BelongingsRecordWin_Export* p0,
        ushort p1);

    /// <summary>
    /// An untyped pointer field; the record getter returns it as stored, and the setter stores any
    /// address handed to it, including null.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetRecordPointer(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordPointer(
        BelongingsRecordWin_Export* p0,
        void* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt6(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt6(
        BelongingsRecordWin_Export* p0,
        uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt7(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt7(
        BelongingsRecordWin_Export* p0,
        uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt8(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt8(BelongingsRecordWin_Export* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt9(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt9(BelongingsRecordWin_Export* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt10(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt10(BelongingsRecordWin_Export* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt11(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt11(BelongingsRecordWin_Export* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt12(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt12(
        BelongingsRecordWin_Export* p0,
        uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt13(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt13(
        BelongingsRecordWin_Export* p0,
        uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt14(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt14(
        BelongingsRecordWin_Export* p0,
        uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetRecordUInt15(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordUInt15(BelongingsRecordWin_Export* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString9(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString9(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString10(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString10(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString11(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString11(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString12(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString12(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bn* GetRecordString13(BelongingsRecordWin_Export* p0, bn* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordString13(BelongingsRecordWin_Export* p0, bn* p1);

    /// <summary>
    /// Third flag pair; U1 keeps each bool at one byte on return and on the parameter.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GetRecordFlag3(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordFlag3(
        BelongingsRecordWin_Export* p0,
        [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// The bq type is written with its IxroVo namespace so the name binds there even though the std
    /// namespace is also imported.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IxroVo.bq* GetRecordList(BelongingsRecordWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetRecordList(
        BelongingsRecordWin_Export* p0,
        IxroVo.bq* p1);

    /// <summary>
    /// Copies exception data from the block at p0 into the block at p1; whatever the copy allocates
    /// is released later by __std_exception_destroy on the destination.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    /// <summary>
    /// Receives a narrow character string; with no length passed, the text must end with a zero
    /// byte.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FailWithMessage(sbyte* p0);

    /// <summary>
    /// Copies an exception pointer into the storage at p0 from p1; the slot filled here is later
    /// released with __ExceptionPtrDestroy, once per copy.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(
        void* p0,
        void* p1);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as an identifier here. Blocks returned from it go
    /// back through delete, either unsized or with the same byte count requested.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(ulong p0);

    /// <summary>
    /// Takes a block address and a 64-bit size, the same shape as the sized delete above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBlock(void* p0, ulong p1);

    /// <summary>
    /// Releases what the exception data block holds; called once after __std_exception_copy has
    /// filled that block.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// The Construct functions each take a pointer of their own type and return one of the same
    /// type; the argument is used as the object's storage, so the caller provides memory of at
    /// least that type's size and keeps it alive while the object is in use.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe JobEventHandlerWin_Export* ConstructJobEventHandler(JobEventHandlerWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMJobImpl_Export* ConstructJobImpl(PMJobImpl_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CommandHandlerWin_Export* ConstructCommandHandler(CommandHandlerWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DataHandlerWin_Export* ConstructDataHandler(DataHandlerWin_Export* p0);

    /// <summary>
    /// The Get functions take no input and return a pointer obtained from native code; nothing in
    /// the signature rules out null, so callers check before dereferencing.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HelperServiceBrokerWin_Export* GetHelperServiceBroker_Export();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMPBCGUIDelegate_Export* ConstructPbcGuiDelegate(PMPBCGUIDelegate_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMConferenceObserver_Export* ConstructConferenceObserver(PMConferenceObserver_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ConferenceHostReturnHandlerWin_Export* ConstructConferenceHostReturnHandler(ConferenceHostReturnHandlerWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMConferenceHost_Export* GetConferenceHostWin_Export();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMGUIDisplayViewController_Export* ConstructGuiDisplayViewController(PMGUIDisplayViewController_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMDisplayViewManager_Export* GetDisplayViewManagerWin_Export();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMJobDelegate_Export* ConstructJobDelegate(PMJobDelegate_Export* p0);

    /// <summary>
    /// Returns a new job runner pointer from native code; as with the other no-argument calls, the
    /// result should be checked for null before use.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMJobRunner_Export* CreateJobRunner_Export();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PBCReturnHandlerWin_Export* ConstructPbcReturnHandler(PBCReturnHandlerWin_Export* p0);

    /// <summary>
    /// Default form of the Obj constructor; the other ConstructObj overloads differ only by a
    /// second argument, and C# picks among them by that argument's type.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(Obj* p0);

    /// <summary>
    /// Sets up the critical section at p0 using two uint settings and returns an int status; this
    /// must happen before any Enter, Leave or Delete on that section.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitCriticalSection(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    /// <summary>
    /// Sets up the CAtlComModule at p0 and returns a pointer to it; the cleanup and destroy calls
    /// below operate on the same pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CAtlComModule* ConstructAtlComModule(CAtlComModule* p0);

    /// <summary>
    /// Works on a module already set up by ConstructAtlComModule; calling it on uninitialised
    /// storage would read garbage.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CleanupAtlComModule(CAtlComModule* p0);

    /// <summary>
    /// Ends the module object's life; it must not be used after this returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAtlComModule(CAtlComModule* p0);

    /// <summary>
    /// Ends the lk object at p0; it is not to be used after this call.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAtlEntry(lk* p0);

    /// <summary>
    /// Two-pointer overload: besides the target it takes a second lk pointer, and C# chooses
    /// between this and the one-argument form purely by argument count.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe lk* ConstructAtlEntry(lk* p0, lk* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe lk* ConstructAtlEntry(lk* p0);

    /// <summary>
    /// Sets a VARIANT to the empty type without freeing anything it held, so it is the right first
    /// step for fresh storage but leaks if used on a VARIANT that owns data.
    /// </summary>
    [DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VariantInit(tagVARIANT* p0);

    /// <summary>
    /// Returns the default heap of the process; that handle must never be given to HeapDestroy.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetProcessHeap();

    /// <summary>
    /// Releases a critical section; only valid when no thread owns or waits on it, and the section
    /// must be set up again before any later Enter.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    /// <summary>
    /// Returns null when the memory is freed and hands back the same handle on failure, so a
    /// non-null result means the release did not happen.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LocalFree(void* p0);

    /// <summary>
    /// The class name crosses as UTF-16 because a C# char is 16 bits. Returns nonzero on success
    /// and fails while any window of that class still exists.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UnregisterClassW(char* p0, HINSTANCE__* p1);

    /// <summary>
    /// Frees every block allocated from that heap at once; pointers into it become invalid, and the
    /// process heap must not be passed.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int HeapDestroy(void* p0);

    /// <summary>
    /// Takes a heap handle, flags and a byte count. Flag 8 asks for zero-filled memory, so
    /// HeapAlloc(heap, 8, 64) yields 64 zero bytes. Without the exception-raising flag a failed
    /// request returns null instead of throwing.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* HeapAlloc(void* p0, uint p1, ulong p2);

    /// <summary>
    /// Throws an archive exception carrying the int cause and a UTF-16 file name; control does not
    /// return.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxThrowArchiveException(
        int p0,
        char* p1);

    /// <summary>
    /// Throws a memory exception and does not return, so callers use it in place of returning an
    /// error code.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    /// <summary>
    /// On failure returns null and leaves the original block untouched, so the result goes into a
    /// temporary first; assigning straight over the only copy of the old pointer would lose that
    /// block.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* HeapReAlloc(void* p0, uint p1, void* p2, ulong p3);

    /// <summary>
    /// Returns the byte length of a BSTR without its terminator, and 0 for null; a string of 5
    /// UTF-16 characters gives 10.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringByteLen(char* p0);

    /// <summary>
    /// Throws an OLE exception holding the given status and does not return.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    /// <summary>
    /// Builds a BSTR from the given byte count, adding a terminator; with a null source it
    /// allocates that many uninitialised bytes. The result is null when memory runs out and must be
    /// released with SysFreeString.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(
        sbyte* p0,
        uint p1);

    /// <summary>
    /// Throws an invalid-argument exception; no code after the call runs.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    /// <summary>
    /// Returns the calling thread's last error code, which only means something right after a call
    /// that reported failure, since later calls may overwrite it.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    /// <summary>
    /// Copies the second VARIANT into the first and clears the destination beforehand, so the
    /// destination must already be initialised, for example by VariantInit. The int result is an
    /// HRESULT: 0 for success, negative for failure.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// Returns the size of a heap block; on failure it returns the all-ones value, which here is
    /// ulong.MaxValue.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong HeapSize(void* p0, uint p1, void* p2);

    /// <summary>
    /// Deletes a device context; nonzero means success, and a context obtained from GetDC is
    /// released with ReleaseDC rather than this.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeleteDC(HDC__* p0);

    /// <summary>
    /// Copy form of the Obj constructor: chosen when the second argument is an Obj pointer,
    /// building the object at p0 from the one at p1.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(
        Obj* p0,
        Obj* p1);

    /// <summary>
    /// Returns a player pointer from native code; check for null before use.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMPlayerWin_Export* CreatePMPlayerWin_Export();

    /// <summary>
    /// Takes the token produced when GDI+ was started; every GDI+ object must be deleted before
    /// this, and none may be used afterwards.
    /// </summary>
    [DllImport("GDIPLUS.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void GdiplusShutdown(ulong p0);

    /// <summary>
    /// On success the new format is written through p1 and the result is Status Ok, which is 0; the
    /// caller owns that clone and releases it with GdipDeleteStringFormat.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipCloneStringFormat(
        Gdiplus.GpStringFormat* p0,
        Gdiplus.GpStringFormat** p1);

    /// <summary>
    /// Clones a path into the location at p1; an Ok status means the caller owns the new path and
    /// releases it with GdipDeletePath.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipClonePath(
        Gdiplus.GpPath* p0,
        Gdiplus.GpPath** p1);

    /// <summary>
    /// Reads up to p2 bytes into the buffer at p1 and returns the count actually read, which can be
    /// lower near the end of the data, so the result must be checked.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ArchiveRead(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// Writes p2 bytes from the buffer at p1 into the archive; nothing is returned, so failure can
    /// only surface as an exception.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ArchiveWrite(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// Reads back a count stored by ArchiveWriteCount; both sides of the stream must use this pair
    /// so the stored form matches.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong ArchiveReadCount(CArchive* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ArchiveWriteCount(
        CArchive* p0,
        ulong p1);

    /// <summary>
    /// Each EnterCriticalSection must be matched by one Leave on the same thread; a thread that
    /// entered twice must leave twice before others can enter.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Turns the HRESULT into a thrown COM error and does not return.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int p0);

    /// <summary>
    /// Chains a new block onto the list whose head pointer is at p0; p1 is an element count and p2
    /// an element size, so 10 and 24 ask for room for 240 bytes of elements.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPlex* CreatePlex(CPlex** p0, ulong p1, ulong p2);

    /// <summary>
    /// Frees the whole chain starting at the given block, so the head pointer used with CreatePlex
    /// must be reset afterwards.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreePlexChain(CPlex* p0);

    /// <summary>
    /// Blocks until the calling thread owns the section; a section must be set up before this and
    /// released with LeaveCriticalSection.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Returns nonzero on success; the block must come from the same heap handle passed here and
    /// must not be used afterwards.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int HeapFree(void* p0, uint p1, void* p2);

    /// <summary>
    /// Returns the byte size of the bookkeeping block that __CxxRegisterExceptionObject and
    /// __CxxUnregisterExceptionObject operate on, so that storage is sized from this call.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// Reports whether the exception in question is a rethrow; its int result is what the
    /// unregister call takes as its second argument.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// Ends the registration made by __CxxRegisterExceptionObject on the same storage; each
    /// register is matched by one unregister.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// Decides whether a C++ exception matches a handler; the int result is a filter code for the
    /// runtime's exception dispatch.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Overload taking a bq pointer as the second argument; like the other constructors, p0 is the
    /// object's storage.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(Obj* p0, IxroVo.bq* p1);

    /// <summary>
    /// Boolean overload; the U1 attribute sends true as a single byte 1.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(Obj* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Any pointer type converts implicitly to void* in C#, so a byte* argument selects this
    /// overload, while an sbyte* selects the sbyte* one below as the closer match.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(Obj* p0, void* p1);

    /// <summary>
    /// The sbyte* form takes a narrow character string; with no length, the text must end with a
    /// zero byte.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(Obj* p0, sbyte* p1);

    /// <summary>
    /// C# overload choice among the numeric forms follows the argument's type: 5.0 picks double,
    /// 5.0f picks float and 5L picks long.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(Obj* p0, double p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(Obj* p0, float p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(Obj* p0, ulong p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(Obj* p0, long p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(Obj* p0, uint p1);

    /// <summary>
    /// An int literal such as 5 lands here; a byte or ushort value also lands here rather than on
    /// uint, since C# prefers the signed target when both conversions exist.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* ConstructObj(Obj* p0, int p1);

    /// <summary>
    /// Assigns the Obj at p1 into the one at p0, both already constructed, and returns an Obj
    /// pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Obj* AssignObj(Obj* p0, Obj* p1);

    /// <summary>
    /// Compares two constructed Obj values; the result is read as one byte where nonzero means
    /// equal.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ObjEquals(Obj* p0, Obj* p1);

    /// <summary>
    /// Takes an int and a narrow string; managed text must be converted to zero-terminated bytes
    /// before it is passed.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OutputLogMessage(int p0, sbyte* p1);

    /// <summary>
    /// Registers an exception with the storage sized by __CxxQueryExceptionSize; the returned int
    /// records the outcome, and the registration must later be ended by the unregister call.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ExtendedDisplayControllerWin_Export* GetExtendedDisplayController_Export();

    /// <summary>
    /// Takes a std.bo pointer and a uint and returns a one-byte bool.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DeattachExtendedDisplay(std.bo* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NotificationListenerWin_Export* ConstructNotificationListener(NotificationListenerWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NotificationManagerWin_Export* GetNotificationManagerWin_Export();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMOperationDefsWin_Export* ConstructOperationDefs(PMOperationDefsWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OPExecutorWin_Export* ConstructOpExecutor(OPExecutorWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OperationManagerWin_Export* GetOperationManagerWin_Export();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMGUIEventHandlerWin_Export* ConstructGuiEventHandler(PMGUIEventHandlerWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMTaskObserverCallback_Export* ConstructTaskObserverCallback(PMTaskObserverCallback_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PMTaskObserverWin_Export* GetTaskObserverWin_Export();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PropertyObserverWin_Export* ConstructPropertyObserver(PropertyObserverWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PropertyManagerWin_Export* GetPropertyManagerWin_Export();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CTCConfigReaderWin_Export* CreateConfigReader_Export();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NSInformWall_Export* ConstructInformWall(NSInformWall_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NSIWReturnHandlerWin_Export* ConstructInformWallReturnHandler(NSIWReturnHandlerWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NSInformWallManager_Export* CreateInformWallManager_Export();

    /// <summary>
    /// Four narrow strings after the service pointer, each ending with a zero byte; the result is a
    /// one-byte bool.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool PairingRequest1(RtspPairingServiceWin_Export* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool PairingRequest2(RtspPairingServiceWin_Export* p0, sbyte* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool PairingRequest3(RtspPairingServiceWin_Export* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PairingAction1(RtspPairingServiceWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PairingAction2(RtspPairingServiceWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool PairingQuery(RtspPairingServiceWin_Export* p0);

    /// <summary>
    /// Two bn pointers and an int follow the service pointer; both pointers must stay valid for the
    /// call.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool PairingRequest4(RtspPairingServiceWin_Export* p0, bn* p1, bn* p2, int p3);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PairingAction3(RtspPairingServiceWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PairingAction4(RtspPairingServiceWin_Export* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe RtspPairingServiceWin_Export* GetRtspPairingServiceWin_Export();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe VirtualUVCNotificationListenerWin_Export* ConstructVirtualUvcNotificationListener(VirtualUVCNotificationListenerWin_Export* p0);

    /// <summary>
    /// Returns null on failure; a request for 0 bytes may give null or a unique pointer, and either
    /// result goes back to free.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* malloc(ulong p0);

    /// <summary>
    /// Converts a constructed Obj to uint; ObjToULong below gives the 64-bit form.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ObjToUInt(Obj* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong ObjToULong(Obj* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe VirtualUVCDeviceControllerWin_Export* GetVirtualUVCDeviceControllerWin_Export();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe VirtualUVCServiceBrokerWin_Export* GetVirtualUVCServiceBroker_Export();

    /// <summary>
    /// Examines exception information during unwinding and returns a filter code.
    /// </summary>
    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Returns the address of a slot rather than a value, so the caller dereferences it to reach
    /// the exception context.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception_context();

    /// <summary>
    /// Ends the process through the C++ terminate path; it does not return.
    /// </summary>
    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// Returns the address of the slot holding the current exception; dereferencing gives the
    /// exception object, if any.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception();

    /// <summary>
    /// Returns an untyped pointer used as an identifier; it is only compared, never dereferenced by
    /// design of its void* type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Runs exit-time cleanup without ending the process, so code after it still executes.
    /// </summary>
    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// Pauses the thread for the given milliseconds; 0 only gives up the rest of the time slice,
    /// and uint.MaxValue means wait forever.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Ends the process at once; no cleanup handlers run.
    /// </summary>
    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    /// <summary>
    /// Sets up the stack-protection cookie; it must run before any function that checks the cookie
    /// returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// With _Init_thread_notify, _Init_thread_lock and _Init_thread_unlock this supports one-time
    /// initialisation shared across threads; waiting happens while the lock is held.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_wait_v2();

    /// <summary>
    /// Wakes threads blocked in _Init_thread_wait_v2 once initialisation has finished.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    /// <summary>
    /// Releases the lock taken by _Init_thread_lock; each lock is followed by exactly one unlock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    /// <summary>
    /// Takes the lock that guards the initialisation state; a waiting thread holds it when it calls
    /// the wait function.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    /// <summary>
    /// Returns nonzero when the module is a DLL, as an int rather than a bool.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();

    /// <summary>
    /// Takes a module handle, a reason code and a reserved pointer. The Windows reason codes are 0
    /// for process detach, 1 for attach, 2 for thread attach and 3 for thread detach; on attach a
    /// zero result fails the load.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    /// <summary>
    /// Returns the instance handle of the module.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// Same signature as InternalDllMain: module handle, reason code from 0 to 3, reserved pointer,
    /// nonzero for success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);
}
