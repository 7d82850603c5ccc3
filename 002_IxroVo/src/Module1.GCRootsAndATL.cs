/*
 * Bridges native structures to managed objects and to ATL, MFC, COM and standard-library helpers
 * by treating each native struct as raw memory whose first 8 bytes hold a single value. For the
 * handle types, that value is a GCHandle converted to a 64-bit integer. Alloc and AllocNull create
 * the handle, Get and Read cast its target, Set and Assign retarget it in place, Duplicate makes
 * an independent second handle to the same object, and Free releases it and zeroes the slot. A
 * slot must therefore be allocated before it is read or retargeted, and each Alloc, AllocNull or
 * Duplicate needs its own Free. The remaining methods are thin wrappers: placement allocation that
 * returns the given address, checked arithmetic that reports overflow as an error code, HRESULT
 * conversion and throwing, critical section, BSTR and VARIANT handling, handle ownership moves,
 * and a vector iterator that is a bare element pointer stepped 8 bytes at a time.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using IxroVo;

internal partial class Module1
{
    [SpecialName]
    internal static unsafe HelperServiceBrokerHandle* DuplicateHandle(HelperServiceBrokerHandle* @this, HelperServiceBrokerHandle* r)
    {
        // A zero slot in r makes handle.Target throw InvalidOperationException, so r must already
        // hold an allocated handle.
        var handle = (GCHandle)new IntPtr(*(long*)r);
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target)).ToInt64();
        return @this;
    }

    internal static unsafe HelperServiceBrokerHandle* AllocHandle(HelperServiceBrokerHandle* @this, HelperServiceBrokerManaged t)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt64();
        return @this;
    }

    /// <summary>
    /// Placement form: no memory is obtained and size and tag are ignored, so the caller's address
    /// comes back unchanged and the object is built in storage the caller already owns.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, CompilationUnit01.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Counterpart to the placement form above; it releases nothing, since the storage was never
    /// allocated here.
    /// </summary>
    internal static unsafe void PlacementDelete(void* A_0, void* A_1, CompilationUnit01.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Turns the 64-bit value in the slot back into a GCHandle and casts its target. A null target
    /// comes back as null, a target of another type throws InvalidCastException, and a zeroed slot
    /// throws InvalidOperationException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe PMConferenceHostManaged GetConferenceHost(ConferenceHostHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PMConferenceHostManaged)handle.Target;
    }

    /// <summary>
    /// Changes what the existing handle points to instead of allocating a new one, so the slot
    /// value stays the same and no extra Free is needed. The slot must already hold an allocated
    /// handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ConferenceHostHandle* SetConferenceHost(ConferenceHostHandle* @this, PMConferenceHostManaged t)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = t;
        return @this;
    }

    /// <summary>
    /// Releases the handle and then writes zero into the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeConferenceHost(ConferenceHostHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        // Zeroing after Free leaves a recognizable empty slot, so a later Get, Set or Free on it
        // throws InvalidOperationException instead of touching a released handle.
        handle.Free();
        *(long*)@this = 0L;
    }

    [SpecialName]
    internal static unsafe ConferenceHostHandle* DuplicateConferenceHost(ConferenceHostHandle* @this, ConferenceHostHandle* r)
    {
        var handle = (GCHandle)new IntPtr(*(long*)r);
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target)).ToInt64();
        return @this;
    }

    /// <summary>
    /// Allocates a new handle for t; calling it on a slot that already holds a live handle
    /// overwrites that value without freeing it.
    /// </summary>
    internal static unsafe ConferenceHostHandle* AllocConferenceHost(ConferenceHostHandle* @this, PMConferenceHostManaged t)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt64();
        return @this;
    }

    /// <summary>
    /// Same lookup and cast as GetConferenceHost, applied to return-call objects.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ConferenceHostReturnCallManaged GetConferenceHostReturnCall(ConferenceHostReturnCallHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (ConferenceHostReturnCallManaged)handle.Target;
    }

    internal static unsafe ConferenceHostReturnCallHandle* AssignConferenceHostReturnCall(ConferenceHostReturnCallHandle* @this, ConferenceHostReturnCallHandle* r)
    {
        // The source target is read before @this is touched, so assigning a slot to itself just
        // sets the same target back.
        var target = ReadConferenceHostReturnCall(r);
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = target;
        return @this;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ConferenceHostReturnCallHandle* SetConferenceHostReturnCall(ConferenceHostReturnCallHandle* @this, ConferenceHostReturnCallManaged t)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = t;
        return @this;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeConferenceHostReturnCall(ConferenceHostReturnCallHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Free();
        *(long*)@this = 0L;
    }

    [SpecialName]
    internal static unsafe ConferenceHostReturnCallHandle* DuplicateConferenceHostReturnCall(ConferenceHostReturnCallHandle* @this, ConferenceHostReturnCallHandle* r)
    {
        var handle = (GCHandle)new IntPtr(*(long*)r);
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target)).ToInt64();
        return @this;
    }

    internal static unsafe ConferenceHostReturnCallHandle* AllocConferenceHostReturnCall(ConferenceHostReturnCallHandle* @this, ConferenceHostReturnCallManaged t)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt64();
        return @this;
    }

    /// <summary>
    /// Allocates a handle whose target is null, giving the slot a live handle that Set or Assign
    /// can later retarget; Get returns null until then.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe ConferenceHostReturnCallHandle* AllocNullConferenceHostReturnCall(ConferenceHostReturnCallHandle* @this)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return @this;
    }

    /// <summary>
    /// GetConferenceObserver and ReadConferenceObserver below perform the same lookup and cast;
    /// AssignConferenceObserver goes through the Read form.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe PMConferenceObserverManaged GetConferenceObserver(ConferenceObserverHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PMConferenceObserverManaged)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe PMConferenceObserverManaged ReadConferenceObserver(ConferenceObserverHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PMConferenceObserverManaged)handle.Target;
    }

    internal static unsafe ConferenceObserverHandle* AssignConferenceObserver(ConferenceObserverHandle* @this, ConferenceObserverHandle* r)
    {
        var target = ReadConferenceObserver(r);
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = target;
        return @this;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ConferenceObserverHandle* SetConferenceObserver(ConferenceObserverHandle* @this, PMConferenceObserverManaged t)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = t;
        return @this;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeConferenceObserver(ConferenceObserverHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Free();
        *(long*)@this = 0L;
    }

    [SpecialName]
    internal static unsafe ConferenceObserverHandle* DuplicateConferenceObserver(ConferenceObserverHandle* @this, ConferenceObserverHandle* r)
    {
        var handle = (GCHandle)new IntPtr(*(long*)r);
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target)).ToInt64();
        return @this;
    }

    internal static unsafe ConferenceObserverHandle* AllocConferenceObserver(ConferenceObserverHandle* @this, PMConferenceObserverManaged t)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt64();
        return @this;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe ConferenceObserverHandle* AllocNullConferenceObserver(ConferenceObserverHandle* @this)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return @this;
    }

    /// <summary>
    /// Same lookup for GUI delegate handles; ReadGuiDelegate further down does the identical cast
    /// and is the one AssignGuiDelegate uses.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe PMPBCGUIDelegateManaged GetGuiDelegate(GuiDelegateHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PMPBCGUIDelegateManaged)handle.Target;
    }

    internal static unsafe GuiDelegateHandle* AssignGuiDelegate(GuiDelegateHandle* @this, GuiDelegateHandle* r)
    {
        var target = ReadGuiDelegate(r);
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = target;
        return @this;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe GuiDelegateHandle* SetGuiDelegate(GuiDelegateHandle* @this, PMPBCGUIDelegateManaged t)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = t;
        return @this;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeGuiDelegate(GuiDelegateHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Free();
        *(long*)@this = 0L;
    }

    [SpecialName]
    internal static unsafe GuiDelegateHandle* DuplicateGuiDelegate(GuiDelegateHandle* @this, GuiDelegateHandle* r)
    {
        var handle = (GCHandle)new IntPtr(*(long*)r);
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target)).ToInt64();
        return @this;
    }

    internal static unsafe GuiDelegateHandle* AllocGuiDelegate(GuiDelegateHandle* @this, PMPBCGUIDelegateManaged t)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt64();
        return @this;
    }

    /// <summary>
    /// Gives the slot a live null-target handle so AssignGuiDelegate and SetGuiDelegate have a
    /// handle to retarget.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe GuiDelegateHandle* AllocNullGuiDelegate(GuiDelegateHandle* @this)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return @this;
    }

    /// <summary>
    /// Read counterpart used by AssignConferenceHostReturnCall, with the same cast and the same
    /// failures as the Get form.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ConferenceHostReturnCallManaged ReadConferenceHostReturnCall(ConferenceHostReturnCallHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (ConferenceHostReturnCallManaged)handle.Target;
    }

    /// <summary>
    /// Read counterpart used by AssignGuiDelegate.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe PMPBCGUIDelegateManaged ReadGuiDelegate(GuiDelegateHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PMPBCGUIDelegateManaged)handle.Target;
    }

    /// <summary>
    /// Another placement overload, selected by the tag type; like the first it returns _Where
    /// untouched.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, CompilationUnit02.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void PlacementDelete(void* A_0, void* A_1, CompilationUnit02.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Same slot layout as the others: the stored value is turned back into a GCHandle and its
    /// target cast to PMDisplayViewManagerManaged, and an unallocated slot throws.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe PMDisplayViewManagerManaged GetDisplayViewManager(DisplayViewManagerHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PMDisplayViewManagerManaged)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe DisplayViewManagerHandle* SetDisplayViewManager(DisplayViewManagerHandle* @this, PMDisplayViewManagerManaged t)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = t;
        return @this;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeDisplayViewManager(DisplayViewManagerHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Free();
        *(long*)@this = 0L;
    }

    /// <summary>
    /// Duplicating a display view manager slot yields a second handle; freeing one leaves the other
    /// still keeping the target reachable.
    /// </summary>
    [SpecialName]
    internal static unsafe DisplayViewManagerHandle* DuplicateDisplayViewManager(DisplayViewManagerHandle* @this, DisplayViewManagerHandle* r)
    {
        var handle = (GCHandle)new IntPtr(*(long*)r);
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target)).ToInt64();
        return @this;
    }

    internal static unsafe DisplayViewManagerHandle* AllocDisplayViewManager(DisplayViewManagerHandle* @this, PMDisplayViewManagerManaged t)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt64();
        return @this;
    }

    /// <summary>
    /// Retargeting this slot goes through AssignGuiDisplayViewController, which copies the target
    /// from another slot of the same kind.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe PMGUIDisplayViewControllerManaged GetGuiDisplayViewController(GuiDisplayViewControllerHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PMGUIDisplayViewControllerManaged)handle.Target;
    }

    internal static unsafe GuiDisplayViewControllerHandle* AssignGuiDisplayViewController(GuiDisplayViewControllerHandle* @this, GuiDisplayViewControllerHandle* r)
    {
        var target = ReadGuiDisplayViewController(r);
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = target;
        return @this;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeGuiDisplayViewController(GuiDisplayViewControllerHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Free();
        *(long*)@this = 0L;
    }

    [SpecialName]
    internal static unsafe GuiDisplayViewControllerHandle* DuplicateGuiDisplayViewController(GuiDisplayViewControllerHandle* @this, GuiDisplayViewControllerHandle* r)
    {
        var handle = (GCHandle)new IntPtr(*(long*)r);
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target)).ToInt64();
        return @this;
    }

    internal static unsafe GuiDisplayViewControllerHandle* AllocGuiDisplayViewController(GuiDisplayViewControllerHandle* @this, PMGUIDisplayViewControllerManaged t)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt64();
        return @this;
    }

    /// <summary>
    /// Null-target handle so the Assign form has a live handle to retarget.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe GuiDisplayViewControllerHandle* AllocNullGuiDisplayViewController(GuiDisplayViewControllerHandle* @this)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return @this;
    }

    [SecuritySafeCritical]
    internal static unsafe PMGUIDisplayViewControllerManaged ReadGuiDisplayViewController(GuiDisplayViewControllerHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PMGUIDisplayViewControllerManaged)handle.Target;
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, CompilationUnit03.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void PlacementDelete(void* A_0, void* A_1, CompilationUnit03.__clr_placement_new_t A_2)
    {
    }

    [SecuritySafeCritical]
    internal static unsafe PMJobDelegateManaged GetJobDelegate(JobDelegateHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PMJobDelegateManaged)handle.Target;
    }

    internal static unsafe JobDelegateHandle* AssignJobDelegate(JobDelegateHandle* @this, JobDelegateHandle* r)
    {
        var target = ReadJobDelegate(r);
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = target;
        return @this;
    }

    /// <summary>
    /// After this the slot reads zero, and DuplicateJobDelegate or AllocJobDelegate can fill it
    /// again.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeJobDelegate(JobDelegateHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Free();
        *(long*)@this = 0L;
    }

    [SpecialName]
    internal static unsafe JobDelegateHandle* DuplicateJobDelegate(JobDelegateHandle* @this, JobDelegateHandle* r)
    {
        var handle = (GCHandle)new IntPtr(*(long*)r);
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target)).ToInt64();
        return @this;
    }

    internal static unsafe JobDelegateHandle* AllocJobDelegate(JobDelegateHandle* @this, PMJobDelegateManaged t)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt64();
        return @this;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe JobDelegateHandle* AllocNullJobDelegate(JobDelegateHandle* @this)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return @this;
    }

    [SecuritySafeCritical]
    internal static unsafe PMJobDelegateManaged ReadJobDelegate(JobDelegateHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PMJobDelegateManaged)handle.Target;
    }

    /// <summary>
    /// Placement overload for the CompilationUnit04 tag; it returns _Where without allocating.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, CompilationUnit04.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, CompilationUnit05.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void PlacementDelete(void* A_0, void* A_1, CompilationUnit05.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Return-call slot for PBCReturnCallManaged objects, following the same Get, Set, Assign,
    /// Free, Duplicate, Alloc and AllocNull rules as the other slots.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe PBCReturnCallManaged GetPbcReturnCall(PbcReturnCallHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PBCReturnCallManaged)handle.Target;
    }

    internal static unsafe PbcReturnCallHandle* AssignPbcReturnCall(PbcReturnCallHandle* @this, PbcReturnCallHandle* r)
    {
        var target = ReadPbcReturnCall(r);
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = target;
        return @this;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe PbcReturnCallHandle* SetPbcReturnCall(PbcReturnCallHandle* @this, PBCReturnCallManaged t)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Target = t;
        return @this;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreePbcReturnCall(PbcReturnCallHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        handle.Free();
        *(long*)@this = 0L;
    }

    [SpecialName]
    internal static unsafe PbcReturnCallHandle* DuplicatePbcReturnCall(PbcReturnCallHandle* @this, PbcReturnCallHandle* r)
    {
        var handle = (GCHandle)new IntPtr(*(long*)r);
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target)).ToInt64();
        return @this;
    }

    internal static unsafe PbcReturnCallHandle* AllocPbcReturnCall(PbcReturnCallHandle* @this, PBCReturnCallManaged t)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt64();
        return @this;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe PbcReturnCallHandle* AllocNullPbcReturnCall(PbcReturnCallHandle* @this)
    {
        *(long*)@this = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return @this;
    }

    [SecuritySafeCritical]
    internal static unsafe PBCReturnCallManaged ReadPbcReturnCall(PbcReturnCallHandle* @this)
    {
        var handle = (GCHandle)new IntPtr(*(long*)@this);
        return (PBCReturnCallManaged)handle.Target;
    }

    /// <summary>
    /// Delegates entirely to CompareNarrowStrings; the U1 attribute marshals the result as a single
    /// byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNarrowStringEqual(std.NarrowString* _Left, sbyte* _Right)
    {
        return CompareNarrowStrings(_Left, _Right);
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, CompilationUnit06.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void PlacementDelete(void* A_0, void* A_1, CompilationUnit06.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Maps a positive Win32 code to a negative HRESULT by keeping its low 16 bits and OR-ing in a
    /// fixed high-bit pattern. Zero and any value whose top bit is already set are returned
    /// unchanged.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        // Example: x = 5 gives 5 | 2147942400 = 2147942405, which as int is -2147024891; x = 0
        // stays 0, so success maps to success.
        return (int)(0 < (int)x
            ? x & 65535u | 2147942400u
            : x);
    }

    /// <summary>
    /// Multiplies in 64 bits so the true product is always representable, then rejects anything
    /// above uint.MaxValue with a fixed negative code. On overflow *piResult is left untouched; on
    /// success it receives the product and 0 is returned.
    /// </summary>
    internal static unsafe int MultiplyUInt32Checked(uint* piResult, uint iLeft, uint iRight)
    {
        var u = (ulong)iLeft * iRight;
        // Example: 65536 * 65536 = 4294967296 exceeds 4294967295 and fails, while 65535 * 65537 =
        // 4294967295 fits exactly and succeeds.
        if (u > uint.MaxValue)
        {
            return -2147024362;
        }
        *piResult = (uint)u;
        return 0;
    }

    /// <summary>
    /// One specific code is routed to AfxThrowMemoryException, and every other value reaches
    /// AfxThrowOleException. Non-negative values are not filtered out here.
    /// </summary>
    internal static void ThrowHResult(int hr)
    {
        if (hr == -2147024882)
            AfxThrowMemoryException();
        AfxThrowOleException(hr);
    }

    internal static unsafe void InitCriticalSectionSlot(ATL.CComCriticalSection* @this)
    {
    }

    internal static unsafe int InitCriticalSectionHr(ATL.CComCriticalSection* @this)
    {
        int hr = 0;
        // InitializeCriticalSectionEx reports failure with a zero return, which is the only case
        // that reads the last error.
        if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)@this, 0u, 0u) == 0)
        {
            var lastError = GetLastError();
            uint errorCode;
            // Same conversion as HRESULT_FROM_WIN32: a positive error keeps its low 16 bits under
            // the fixed high-bit pattern, while zero or an already negative value is used as is.
            if ((int)lastError <= 0)
                errorCode = lastError;
            else
                errorCode = lastError & 65535u | 2147942400u;
            hr = (int)errorCode;
        }
        return hr;
    }

    internal static unsafe int DisposeCriticalSection(ATL.CComCriticalSection* @this)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)@this);
        return 0;
    }

    internal static unsafe char* CopyBstrString(ATL.CComBSTR* @this)
    {
        var m_str = (ulong)*(long*)@this;
        if (m_str == 0ul)
            return null;

        var n = SysStringByteLen(m_str);
        return SysAllocStringByteLen(*(long*)@this, n);
    }

    /// <summary>
    /// Only a null pointer counts, so an allocated empty string returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBstrNull(ATL.CComBSTR* @this)
    {
        return *(long*)@this == 0L;
    }

    /// <summary>
    /// Returns the HRESULT from VariantCopy as is, without throwing; CopyComVariant, by contrast,
    /// initializes the destination first and throws on failure.
    /// </summary>
    internal static unsafe int CopyVariant(ATL.CComVariant* @this, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)@this, pSrc);
    }

    internal static unsafe void SetStringManager(ATL.CNilStringData* @this, ATL.IAtlStringMgr* pMgr)
    {
        *(long*)@this = (long)pMgr;
    }

    [SpecialName]
    internal static unsafe ATL.CFileTimeSpan* CopyFileTimeSpan(ATL.CFileTimeSpan* @this, ATL.CFileTimeSpan* span)
    {
        *(long*)@this = *(long*)span;
        return @this;
    }

    /// <summary>
    /// Reports success with 0 and does no work.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    internal static unsafe CObject* ObjectSelf(CObject* @this)
    {
        return @this;
    }

    /// <summary>
    /// Leaves the object unchanged; SerializeObject, AssertValidObject and DumpObject below are
    /// likewise empty.
    /// </summary>
    internal static unsafe void ResetObject(CObject* @this)
    {
    }

    internal static unsafe void SerializeObject(CObject* @this, CArchive* ar)
    {
    }

    /// <summary>
    /// Passes p straight to delete.
    /// </summary>
    internal static unsafe void FreeMemory(void* p)
    {
        delete(p);
    }

    internal static unsafe void AssertValidObject(CObject* @this)
    {
    }

    internal static unsafe void DumpObject(CObject* @this, CDumpContext* dc)
    {
    }

    /// <summary>
    /// Throws an archive exception with a fixed cause code whenever ReadArchive returns a count
    /// other than nCount. Callers therefore either get the full buffer or an exception.
    /// </summary>
    internal static unsafe void ReadExactly(CArchive* @this, void* lpBuf, uint nCount)
    {
        if (ReadArchive(@this, lpBuf, nCount) != nCount)
            AfxThrowArchiveException(3, null);
    }

    [SpecialName]
    internal static unsafe CDumpContext* CopyDumpContext(CDumpContext* @this, CDumpContext* dcSrc)
    {
        return @this;
    }

    [SpecialName]
    internal static unsafe ATL.CHandle* MoveHandle(ATL.CHandle* @this, ATL.CHandle* h)
    {
        long retval = *(long*)h;
        *(long*)h = 0;
        *(long*)@this = retval;
        return @this;
    }

    internal static unsafe void SetHandleValue(ATL.CHandle* @this, void* h)
    {
        *(long*)@this = (long)h;
    }

    internal static unsafe void* DetachHandle(ATL.CHandle* @this)
    {
        long retval = *(long*)@this;
        *(long*)@this = 0L;
        return (void*)retval;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* GetClassFactoryReleaser(ATL.CAtlReleaseManagedClassFactories* @this)
    {
        return @this;
    }

    /// <summary>
    /// Passes the address of ReleaseManagedClassFactories to _atexit_m as a managed function
    /// pointer taking no arguments.
    /// </summary>
    internal static unsafe void RegisterAtExitCleanup()
    {
        _atexit_m((delegate*<void>)&ReleaseManagedClassFactories);
    }

    /// <summary>
    /// Returns the same address reinterpreted as IAtlStringMgr*, with no offset applied.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* AsStringManager(ATL.CAtlStringMgr* @this)
    {
        return (ATL.IAtlStringMgr*)@this;
    }

    /// <summary>
    /// Runs InitializeStringManager and returns the initializer object unchanged;
    /// InitStringManagerStaticsOnce below calls the same routine without an object.
    /// </summary>
    internal static unsafe ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* InitStringManagerStatics(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* @this)
    {
        InitializeStringManager();
        return @this;
    }

    internal static unsafe void* GetStringManagerInitializerPointer(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* @this)
    {
        return (void*)@this;
    }

    internal static unsafe void InitStringManagerStaticsOnce()
    {
        InitializeStringManager();
    }

    /// <summary>
    /// Stores the native path pointer in the first 8 bytes of the GraphicsPath, replacing any
    /// earlier pointer without releasing it.
    /// </summary>
    internal static unsafe void SetNativePath(Gdiplus.GraphicsPath* g, Gdiplus.GpPath* nativePathArg)
    {
        *(long*)g = (long)nativePathArg;
    }

    internal static unsafe ATL.ATLImplementationDetails.CImageStaticInitializer* InitImageStatics(ATL.ATLImplementationDetails.CImageStaticInitializer* @this)
    {
        InitImageStaticsPart1();
        InitImageStaticsPart2();
        return @this;
    }

    internal static unsafe void InitGdiPlusInstance(ATL.CImage.CInitGDIPlus* @this)
    {
        InitGdiPlusCore(@this);
    }

    /// <summary>
    /// Only negative HRESULTs are errors; zero and positive status codes return normally.
    /// </summary>
    internal static void ThrowOnComError(int hr)
    {
        if (hr < 0)
            _com_issue_error(hr);
    }

    [SpecialName]
    internal static unsafe _variant_t* CopyComVariant(_variant_t* @this, _variant_t* varSrc)
    {
        // VariantCopy clears its destination before copying, so @this must first hold a valid
        // empty VARIANT rather than uninitialized memory.
        VariantInit((tagVARIANT*)@this);
        var hr = VariantCopy((tagVARIANT*)@this, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return @this;
    }

    /// <summary>
    /// Reinterprets the wrapper as the vector it starts with and tidies it through TidyVector, the
    /// same call ClearVector makes.
    /// </summary>
    internal static unsafe void DisposeVectorWrapper(IxroVoVectorWrapper* @this)
    {
        TidyVector((std.ExportVector*)@this);
    }

    /// <summary>
    /// An iterator is a single element pointer in its first 8 bytes, so equality is plain address
    /// comparison; IsIteratorEqual below is the exact inverse.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(std.ExportIterator* _Left, std.ExportIterator* _Right)
    {
        return *(long*)_Left != *(long*)_Right;
    }

    /// <summary>
    /// Steps the pointer by 8 bytes, the size of one PMPBCWin_Export* element; for example, an
    /// iterator at address 1000 moves to 1008.
    /// </summary>
    internal static unsafe std.ExportIterator* AdvanceIterator(std.ExportIterator* @this)
    {
        *(long*)@this = *(long*)@this + 8L;
        return @this;
    }

    /// <summary>
    /// Returns the current element address itself, not the element; dereference it once to get the
    /// PMPBCWin_Export pointer.
    /// </summary>
    internal static unsafe PMPBCWin_Export** GetIteratorTarget(std.ExportIterator* @this)
    {
        return (PMPBCWin_Export**)*(long*)@this;
    }

    /// <summary>
    /// Copies the first 8-byte field of the vector into m and returns m.
    /// </summary>
    internal static unsafe std.ExportVectorPointer* CopyVectorBase(std.ExportVector* s, std.ExportVectorPointer* m)
    {
        *(long*)m = *(long*)s;
        return m;
    }

    internal static unsafe void ClearVector(std.ExportVector* @this)
    {
        TidyVector(@this);
    }

    /// <summary>
    /// Only the element pointer is stored; the container argument is ignored.
    /// </summary>
    internal static unsafe std.ExportVectorPointer* InitVectorIterator(std.ExportVectorPointer* @this, PMPBCWin_Export** A_0, std._Container_base0* A_1)
    {
        *(long*)@this = (long)A_0;
        return @this;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorEqual(std.ExportIterator* _Left, std.ExportIterator* _Right)
    {
        return *(long*)_Left == *(long*)_Right;
    }

    /// <summary>
    /// Same as InitVectorIterator for the export iterator type: _Pvector is not recorded.
    /// </summary>
    internal static unsafe std.ExportIterator* InitIteratorFromPointer(std.ExportIterator* @this, PMPBCWin_Export** _Parg, std._Container_base0* _Pvector)
    {
        *(long*)@this = (long)_Parg;
        return @this;
    }

    internal static unsafe void CopyIteratorState(std.ExportIterator* @this, std.ExportIterator* _Right)
    {
    }

    /// <summary>
    /// This cast and the one in AsIteratorBase return the same address under another pointer type;
    /// no offset is applied.
    /// </summary>
    internal static unsafe std.ExportVectorBase* AsVectorBase(std.ExportVector* @this)
    {
        return (std.ExportVectorBase*)@this;
    }

    internal static unsafe std.ExportVectorBase* AsIteratorBase(std.ExportIteratorBase* @this)
    {
        return (std.ExportVectorBase*)@this;
    }

    /// <summary>
    /// Tests for overflow before adding: tLeft + tRight fits only if tRight is at most
    /// ulong.MaxValue - tLeft. With tLeft = ulong.MaxValue - 1 and tRight = 2, the test is 1 &lt;
    /// 2, so the fixed error code is returned and *ptResult is untouched; tRight = 1 fits and
    /// stores ulong.MaxValue.
    /// </summary>
    internal static unsafe int AddUInt64Checked(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        if (ulong.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *(long*)ptResult = (long)(tLeft + tRight);
        return 0;
    }

    internal static unsafe ATL.TraceCategory01* ConstructTraceCategory01(ATL.TraceCategory01* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal static unsafe ATL.TraceCategory02* ConstructTraceCategory02(ATL.TraceCategory02* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal static unsafe ATL.TraceCategory03* ConstructTraceCategory03(ATL.TraceCategory03* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal static unsafe ATL.TraceCategory04* ConstructTraceCategory04(ATL.TraceCategory04* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal static unsafe ATL.TraceCategory05* ConstructTraceCategory05(ATL.TraceCategory05* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal static unsafe ATL.TraceCategory06* ConstructTraceCategory06(ATL.TraceCategory06* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal static unsafe ATL.TraceCategory07* ConstructTraceCategory07(ATL.TraceCategory07* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal static unsafe ATL.TraceCategory08* ConstructTraceCategory08(ATL.TraceCategory08* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal static unsafe ATL.TraceCategory09* ConstructTraceCategory09(ATL.TraceCategory09* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal static unsafe ATL.TraceCategory10* ConstructTraceCategory10(ATL.TraceCategory10* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal static unsafe ATL.TraceCategory11* ConstructTraceCategory11(ATL.TraceCategory11* @this, char* pszCategoryName)
    {
        return @this;
    }

    internal static unsafe ATL.TraceCategory12* ConstructTraceCategory12(ATL.TraceCategory12* @this, char* pszCategoryName)
    {
        return @this;
    }
}
