internal partial class Module1 {
    /// <summary>
    /// Returns the incoming pointer untouched and never reads pszCategoryName. Each
    /// ConstructTraceCategory method from 13 through 23 has this same shape, so none of them writes
    /// anything into the object it is handed.
    /// </summary>
    internal static unsafe ATL.TraceCategory13* ConstructTraceCategory13(ATL.TraceCategory13* h, char* pszCategoryName) {
        return h;
    }
    internal static unsafe ATL.TraceCategory14* ConstructTraceCategory14(ATL.TraceCategory14* h, char* pszCategoryName) {
        return h;
    }
    internal static unsafe ATL.TraceCategory15* ConstructTraceCategory15(ATL.TraceCategory15* h, char* pszCategoryName) {
        return h;
    }
    internal static unsafe ATL.TraceCategory16* ConstructTraceCategory16(ATL.TraceCategory16* h, char* pszCategoryName) {
        return h;
    }
    internal static unsafe ATL.TraceCategory17* ConstructTraceCategory17(ATL.TraceCategory17* h, char* pszCategoryName) {
        return h;
    }
    internal static unsafe ATL.TraceCategory18* ConstructTraceCategory18(ATL.TraceCategory18* h, char* pszCategoryName) {
        return h;
    }
    internal static unsafe ATL.TraceCategory19* ConstructTraceCategory19(ATL.TraceCategory19* h, char* pszCategoryName) {
        return h;
    }
    internal static unsafe ATL.TraceCategory20* ConstructTraceCategory20(ATL.TraceCategory20* h, char* pszCategoryName) {
        return h;
    }
    internal static unsafe ATL.TraceCategory21* ConstructTraceCategory21(ATL.TraceCategory21* h, char* pszCategoryName) {
        return h;
    }
    internal static unsafe ATL.TraceCategory22* ConstructTraceCategory22(ATL.TraceCategory22* h, char* pszCategoryName) {
        return h;
    }
    internal static unsafe ATL.TraceCategory23* ConstructTraceCategory23(ATL.TraceCategory23* h, char* pszCategoryName) {
        return h;
    }
    /// <summary>
    /// Multiplies two 64-bit values and reports overflow through the return value. On success it
    /// returns 0 and writes the product through ptResult; on overflow it returns the negative error
    /// code and leaves ptResult unwritten.
    /// </summary>
    internal static unsafe int MultiplyUInt64Checked(ulong* ptResult, ulong tLeft, ulong tRight) {
        // Zero on the left is handled first because the overflow test below divides by tLeft. In
        // this case the product is zero whatever tRight is.
        if (tLeft == 0ul) {
            *ptResult = 0ul;
            return 0;
        }
        // Tests for overflow without doing the multiply: the product fits exactly when tRight is
        // at most ulong.MaxValue / tLeft. For tLeft = 3 the quotient is 6148914691236517205, so
        // tRight = 6148914691236517206 is rejected and one less is accepted.
        if (ulong.MaxValue / tLeft < tRight) {
            return -2147024362;
        }
        *ptResult = tLeft * tRight;
        return 0;
    }
    /// <summary>
    /// Adds two ints, returning 0 and writing the sum on success. Otherwise it returns the same
    /// error code as the other checked helpers and leaves ptResult unwritten.
    /// </summary>
    internal static unsafe int AddInt32Checked(int* ptResult, int tLeft, int tRight) {
        // The sum fits when tRight does not exceed the headroom between tLeft and int.MaxValue.
        // With tLeft = 2147483600 the headroom is 47, so tRight = 100 is refused and tRight = 47
        // yields exactly int.MaxValue.
        if (int.MaxValue - tLeft < tRight) {
            return -2147024362;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }
    /// <summary>
    /// Forwards the object to dvb unchanged and adds no logic of its own.
    /// </summary>
    internal static unsafe void DisposeOe(ATL.oe* h) {
        dvb(h);
    }
    /// <summary>
    /// Rounds n up to the next multiple of nAlign with a bit mask, which is correct only when
    /// nAlign is a power of two. Addition binds tighter than &amp;, so this is (n + nAlign - 1)
    /// &amp; ~(nAlign - 1). For example, n = 13 with nAlign = 8 gives 20 &amp; ~7 = 16, and n = 16
    /// stays 16.
    /// </summary>
    internal static int AlignUp(int n, uint nAlign) {
        return n + (int)nAlign - 1 & ~((int)nAlign - 1);
    }
    /// <summary>
    /// Unsigned counterpart of AddInt32Checked, returning the same codes. With tLeft = 4294967200
    /// the headroom below uint.MaxValue is 95, so tRight = 100 is rejected and ptResult is not
    /// written.
    /// </summary>
    internal static unsafe int AddUInt32Checked(uint* ptResult, uint tLeft, uint tRight) {
        if (uint.MaxValue - tLeft < tRight) {
            return -2147024362;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }
    internal static unsafe std.sl* ReturnSl(std.sl* _Val) {
        return _Val;
    }
    /// <summary>
    /// The body is empty, so the range and the allocator passed in are left as they are.
    /// </summary>
    internal static unsafe void ClearExportRange(IxroVo.PMPBCWin_Export** _First, IxroVo.PMPBCWin_Export** _Last, std.ot* _Al) {
    }
    internal static unsafe void ReleaseTabInfo(CMFCRestoredTabInfo* h) {
        // Reinterprets the tab info as ATL.lk and passes it to DestroyAtlEntry, which does all the
        // work.
        DestroyAtlEntry((ATL.lk*)h);
    }
    internal static unsafe std.ot* ReturnOt(std.ot* h) {
        return h;
    }
    /// <summary>
    /// Returns _Where as the object address without allocating or initializing anything. The size
    /// argument is ignored, so the memory at _Where must already be large enough for the object
    /// built there.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, CompilationUnit07.__clr_placement_new_t __unnamed002) {
        return _Where;
    }
    internal static unsafe void DestroyFf(IxroVo.ff* h) {
        // Treats the ff object as an ObjVector and hands it to dzk, the same routine
        // DestroyObjVector calls.
        dzk((std.ObjVector*)h);
    }
    internal static unsafe IxroVo.ff* AssignFf(IxroVo.ff* h, IxroVo.ff* A_0) {
        // Copies A_0 into h by passing both to dyh as ObjVector, then returns h, the left-hand
        // object.
        dyh((std.ObjVector*)h, (std.ObjVector*)A_0);
        return h;
    }
    internal static unsafe IxroVo.bq* AssignBq(IxroVo.bq* h, IxroVo.bq* A_0) {
        // Copies through dcx with both objects viewed as std.co and returns the destination h.
        dcx((std.co*)h, (std.co*)A_0);
        return h;
    }
    internal static unsafe void DestroyBp(IxroVo.bp* h) {
        // The same address is passed twice under two different types. No separate allocator object
        // is supplied.
        eba((std.abc*)h, (std.abi*)h);
    }
    internal static unsafe IxroVo.bp* AssignBp(IxroVo.bp* h, IxroVo.bp* A_0) {
        // Assignment goes through dzo with both sides viewed as std.aba; AssignAau uses the same
        // routine.
        dzo((std.aba*)h, (std.aba*)A_0);
        return h;
    }
    internal static unsafe void DestroyAau(std.aau* h) {
        eba((std.abc*)h, (std.abi*)h);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualAav(std.aav* h, std.aav* _Right) {
        // Iterators of this kind are a single pointer held in their first 8 bytes, so equality
        // compares only that 64-bit value. Two iterators are equal exactly when they hold the same
        // node address.
        return *(long*)h != *(long*)_Right;
    }
    internal static unsafe std.aav* IncrementAav(std.aav* h) {
        // Advancing is delegated to dzb, with the iterator viewed as std.abf. The iterator is
        // modified in place and returned.
        dzb((std.abf*)h);
        return h;
    }
    internal static unsafe std.aaw* GetAavDataPointer(std.aav* h) {
        // Returns the address 32 bytes past the start of the node the iterator refers to, and
        // hands that out as the element. The iterator itself does not move.
        return (std.aaw*)(*(byte**)h + 32);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualAax(std.aax* h, std.aax* _Right) {
        return *(long*)h != *(long*)_Right;
    }
    internal static unsafe std.aax* IncrementAax(std.aax* h) {
        dzf((std.abg*)h);
        return h;
    }
    internal static unsafe std.ee* GetAaxDataPointer(std.aax* h) {
        // Same 32-byte offset as GetAavDataPointer, applied to the node held by an aax iterator.
        return (std.ee*)(*(byte**)h + 32);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsObjIteratorNotEqual(std.ObjIterator* h, std.ObjIterator* _Right) {
        return *(long*)h != *(long*)_Right;
    }
    internal static unsafe std.ObjIterator* AdvanceObjIterator(std.ObjIterator* h) {
        *(long*)h = *(long*)h + 24L;
        return h;
    }
    internal static unsafe IxroVo.Obj* GetObjIteratorTarget(std.ObjIterator* h) {
        // Reads the stored element address. Combined with AdvanceObjIterator, this walks an Obj
        // array one element at a time.
        return *(IxroVo.Obj**)h;
    }
    internal static unsafe std.ObjIterator* CopyObjVectorToIterator(std.ObjVector* h, std.ObjIterator* m) {
        *(long*)m = *(long*)h;
        return m;
    }
    internal static unsafe void SetObjVectorValue(std.ObjVector* h, IxroVo.Obj* _Val) {
        // Forwards to eas with the vector and value unchanged.
        eas(h, _Val);
    }
    internal static unsafe void DestroyObjVector(std.ObjVector* h) {
        dzk(h);
    }
    internal static unsafe std.aau* AssignAau(std.aau* h, std.aau* _Right) {
        dzo((std.aba*)h, (std.aba*)_Right);
        return h;
    }
    internal static unsafe std.aav* CopyAbaToAav(std.aba* h, std.aav* m) {
        *(long*)m = *(long*)h;
        return m;
    }
    internal static unsafe void DestroyAba(std.aba* h) {
        eba((std.abc*)h, (std.abi*)h);
    }
    internal static unsafe std.cn* AssignCn(std.cn* h, std.cn* _Right) {
        dcx((std.co*)h, (std.co*)_Right);
        return h;
    }
    internal static unsafe std.aax* CopyCoToAax(std.co* h, std.aax* m) {
        *(long*)m = *(long*)h;
        return m;
    }
    internal static unsafe std.aav* InitAavFromNode(std.aav* h, std.abb* A_0, std.abc* A_1) {
        *(std.abb**)h = A_0;
        return h;
    }
    internal static unsafe std.aax* InitAaxFromNode(std.aax* h, std.dy* A_0, std.df* A_1) {
        *(std.dy**)h = A_0;
        return h;
    }
    internal static unsafe void DestroyCy(std.cy* h) {
    }
    internal static unsafe void DestroyDd(std.dd* h) {
    }
    internal static unsafe std.ee* ReturnEe(std.ee* _Val) {
        return _Val;
    }
    internal static unsafe std.aaw* ReturnAaw(std.aaw* _Val) {
        return _Val;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualAav(std.aav* h, std.aav* _Right) {
        // Compares the same 8 bytes that IsNotEqualAav compares, so the two functions always give
        // opposite results.
        return *(long*)h == *(long*)_Right;
    }
    internal static unsafe std.aaw* GetAavEndPointer(std.aav* h) {
        // Identical arithmetic to GetAavDataPointer: the node address plus 32 bytes.
        return (std.aaw*)(*(byte**)h + 32);
    }
    internal static unsafe std.abf* InitAbfFromNode(std.abf* h, std.abb* _Pnode, std.abc* _Plist) {
        *(std.abb**)h = _Pnode;
        return h;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualAax(std.aax* h, std.aax* _Right) {
        return *(long*)h == *(long*)_Right;
    }
    internal static unsafe std.ee* GetAaxEndPointer(std.aax* h) {
        return (std.ee*)(*(byte**)h + 32);
    }
    internal static unsafe std.abg* InitAbgFromNode(std.abg* h, std.dy* _Pnode, std.df* _Plist) {
        *(std.dy**)h = _Pnode;
        return h;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsObjIteratorEqual(std.ObjIterator* h, std.ObjIterator* _Right) {
        return *(long*)h == *(long*)_Right;
    }
    internal static unsafe std.ObjIterator* InitObjIterator(std.ObjIterator* h, IxroVo.Obj* _Parg, std._Container_base0* _Pvector) {
        *(IxroVo.Obj**)h = _Parg;
        return h;
    }
    internal static unsafe std.ObjAllocator* CastObjVectorToAllocator(std.ObjVector* h) {
        return (std.ObjAllocator*)h;
    }
    internal static unsafe void DestroyAbcNode(std.abc* h, std.abb* _Ptr) {
    }
    internal static unsafe std.abc* CastAbaToAbc(std.aba* h) {
        return (std.abc*)h;
    }
    internal static unsafe std.abc* CastAbaToAbcRef(std.aba* h) {
        return (std.abc*)h;
    }
    internal static unsafe std.abi* CastAbaToAbi(std.aba* h) {
        return (std.abi*)h;
    }
    internal static unsafe std.df* CastCoToDf(std.co* h) {
        return (std.df*)h;
    }
    internal static unsafe std.di* CastBoToDi(std.bo* h) {
        return (std.di*)h;
    }
    internal static unsafe void DestroyBxty(std.dd._Bxty* h) {
    }
    internal static unsafe void AssignObjIterator(std.ObjIterator* h, std.ObjIterator* _Right) {
    }
    internal static unsafe std.ObjAllocator* CastAbkToObjAllocator(std.abk* h) {
        return (std.ObjAllocator*)h;
    }
    internal static unsafe std.abi* CastAblToAbi(std.abl* h) {
        return (std.abi*)h;
    }
    internal static unsafe void InitAbaEmpty(std.aba* h) {
        *(void**)h = ebv((std.abi*)h);
    }
    internal static unsafe std.abj* GetAbjFromAba(std.aba* h, std.abj* m) {
        return m;
    }
    internal static unsafe std.dh* ReturnDh(std.co* h, std.dh* m) {
        return m;
    }
    internal static unsafe std.di* CastCyToDi(std.cy* h) {
        return (std.di*)h;
    }
    internal static unsafe void DestroyBoPair(std.bo* h, std.bo* _Right) {
    }
    internal static unsafe void DestroyDdOnly(std.dd* h) {
    }
    internal static unsafe void CopyChar16(char* _Left, char* _Right) {
        *(ushort*)_Left = *(ushort*)_Right;
    }
    internal static unsafe std.abj* CastAbaToAbj(std.aba* h) {
        return (std.abj*)h;
    }
    internal static unsafe std.dh* CastCoToDh(std.co* h) {
        return (std.dh*)h;
    }
    internal static unsafe std.abj* CastAbmToAbj(std.abm* h) {
        return (std.abj*)h;
    }
    internal static unsafe std.dh* CastDxToDh2(std.dx* h) {
        return (std.dh*)h;
    }
    internal static unsafe std.abn* ReturnAbn(std.abn* _Val) {
        return _Val;
    }
    internal static unsafe std.ObjAllocator* ReturnObjAllocator(std.ObjAllocator* _Arg) {
        return _Arg;
    }
    internal static unsafe IxroVo.Obj* ExchangeObjPointer(IxroVo.Obj** _Val, void** _New_val) {
        // Installs the new Obj pointer and returns the one it replaced. Whatever the old pointer
        // owned stays with the caller.
        IxroVo.Obj* h = *_Val;
        *_Val = (IxroVo.Obj*)*_New_val;
        return h;
    }
    internal static unsafe std.aau* ReturnAau(std.aau* _Arg) {
        return _Arg;
    }
    internal static unsafe std.di* ReturnDi(std.di* _Arg) {
        return _Arg;
    }
    internal static ulong ReturnLength(ulong _Len) {
        return _Len;
    }
    internal static unsafe std.ee* ReturnEeAlt(std.ee* _Val) {
        return _Val;
    }
    internal static unsafe std.aaw* ReturnAawAlt(std.aaw* _Val) {
        return _Val;
    }
    internal static unsafe std.abc* ReturnAbc(std.abc* _Val) {
        return _Val;
    }
    internal static unsafe std.abc* ReturnAbcAlt(std.abc* _Val) {
        return _Val;
    }
    internal static unsafe std.abi* ReturnAbi(std.abi* _Arg) {
        return _Arg;
    }
    internal static unsafe std.df* ReturnDf(std.df* _Val) {
        return _Val;
    }
    internal static unsafe void DestroyCharPtr(char** _Obj) {
    }
    internal static unsafe void AssignCharPtr(char** _Obj, char** h) {
        *(long*)_Obj = *(long*)h;
    }
    internal static unsafe char* ReturnChar(char* _Ptr) {
        return _Ptr;
    }
    internal static unsafe void SwapAbbPointers(std.abb** _Left, std.abb** _Right) {
        // Swaps through a temporary, so afterwards each slot holds the other's former pointer.
        // Passing the same slot twice leaves it unchanged.
        std.abb* h = *_Left;
        *_Left = *_Right;
        *_Right = h;
    }
    internal static unsafe std.dd* ReturnDd(std.dd* _Val) {
        return _Val;
    }
    internal static unsafe std.dd* ReturnDdAlt(std.dd* _Val) {
        return _Val;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ObjAllocator* AssignObjAllocator(std.ObjAllocator* h, std.ObjAllocator* A_0) {
        return h;
    }
    internal static unsafe std.ObjAllocator* ReturnObjAllocatorSelf(std.ObjAllocator* h) {
        return h;
    }
    /// <summary>
    /// Allocates raw, unconstructed storage for _Count nodes of 80 bytes each.
    /// </summary>
    internal static unsafe std.abb* AllocateAbbNodes(std.abi* h, ulong _Count) {
        // The limit is ulong.MaxValue / 80 rounded down. Any count that reaches the multiply
        // therefore gives at most 18446744073709551600 bytes without wrapping. Larger counts go to
        // dbu first.
        if (_Count > 230584300921369395ul) {
            dbu();
        }
        ulong bytes = _Count * 80ul;
        // Requests of 4096 bytes or more take the manually aligned path, and smaller ones use
        // plain new. For example, 51 nodes is 4080 bytes and uses new, while 52 nodes is 4160
        // bytes and goes aligned.
        if (bytes >= 4096ul) {
            return (std.abb*)_Allocate_manually_vector_aligned(bytes);
        }
        if (bytes != 0ul) {
            return (std.abb*)@new(bytes);
        }
        // A count of zero gives zero bytes and returns null without allocating.
        return null;
    }
    internal static unsafe ulong MaxSizeBo(std.bo* h) {
        // A fixed limit one below the value MaxSizeDi returns. The object itself is never
        // examined.
        return 9223372036854775806ul;
    }
    internal static unsafe std.di* ReturnDiSelf(std.di* h) {
        return h;
    }
    internal static unsafe std.dj* ReturnDj(std.dj* h) {
        return h;
    }
    internal static unsafe void DestroyAbuNode(std.abu* h) {
        // Hands the node, viewed as abr, to ecp.
        ecp((std.abr*)h);
    }
    internal static unsafe void DestroyAbvNode(std.abv* h) {
        ecq((std.abt*)h);
    }
    internal static unsafe ulong MaxSizeAba(std.aba* h) {
        // Same value as the count limit in AllocateAbbNodes, so a size check against it accepts
        // exactly what that allocator accepts.
        return 230584300921369395ul;
    }
    internal static unsafe ulong MaxSizeCo(std.co* h) {
        // Fixed count limit for std.co, independent of the object; MaxSizeDg returns the same
        // number.
        return 209622091746699450ul;
    }
    internal static unsafe std.di* CastBoToDiAlt(std.bo* h) {
        return (std.di*)h;
    }
    internal static unsafe ulong MaxSizeDi(std.di* A_0) {
        // Equals long.MaxValue and matches the count limit in AllocateCharArray and MaxBytesChar.
        return 9223372036854775807ul;
    }
    internal static unsafe std.abi* CastAbaToAbiAlt(std.aba* h) {
        return (std.abi*)h;
    }
    internal static unsafe ulong MaxSizeAbi(std.abi* A_0) {
        // Matches MaxSizeAba and the AllocateAbbNodes limit.
        return 230584300921369395ul;
    }
    internal static unsafe std.dg* CastCoToDg(std.co* h) {
        return (std.dg*)h;
    }
    internal static unsafe ulong MaxSizeDg(std.dg* A_0) {
        return 209622091746699450ul;
    }
    internal static unsafe std.di* CastCyToDiAlt(std.cy* h) {
        return (std.di*)h;
    }
    internal static unsafe std.abi* CastAblToAbiAlt(std.abl* h) {
        return (std.abi*)h;
    }
    internal static unsafe std.dg* CastDlToDg2(std.dl* h) {
        return (std.dg*)h;
    }
    internal static unsafe IxroVo.Obj* ReturnObj(IxroVo.Obj* _Ptr) {
        return _Ptr;
    }
    internal static unsafe void DeallocateObj(std.ObjAllocator* __unnamed000, IxroVo.Obj* _Ptr) {
        // Runs DestroyObj on the element only. The allocator argument is unused and no memory is
        // released here.
        DestroyObj(_Ptr);
    }
    internal static unsafe IxroVo.Obj* ReturnObjAlt(IxroVo.Obj* _Arg) {
        return _Arg;
    }
    internal static unsafe std.ObjAllocator* ReturnObjAllocatorAlt(std.ObjAllocator* _Arg) {
        return _Arg;
    }
    internal static unsafe IxroVo.Obj** ReturnObjPtrPtr(IxroVo.Obj** _Arg) {
        return _Arg;
    }
    internal static unsafe std.abz* AssignAbzObject(std.abz* h, IxroVo.Obj* m) {
        *(IxroVo.Obj**)h = m;
        return h;
    }
    internal static unsafe std.abb* ExchangeAbbPointer(std.abb** _Val, std.abb** _New_val) {
        std.abb* h = *_Val;
        *_Val = *_New_val;
        return h;
    }
    internal static unsafe void DeallocateAbbNode(std.abi* _Al, std.abb* _Ptr) {
        // Frees with size 80, the per-node size that AllocateAbbNodes multiplies by.
        @delete((void*)_Ptr, 80ul);
    }
    internal static unsafe std.bn* ReturnBn(std.bn* _Arg) {
        return _Arg;
    }
    internal static unsafe std.acb* AssignAcbBn(std.acb* h, std.bn* m) {
        *(std.bn**)h = m;
        return h;
    }
    internal static unsafe std.di* ReturnDiAlt(std.di* _Arg) {
        return _Arg;
    }
    internal static unsafe char* AllocateChars(std.di* _Al, ulong* _Capacity) {
        // Allocates one char more than the requested capacity, then restores *_Capacity. The
        // caller's count is unchanged while the buffer has a spare slot. For example, capacity 7
        // allocates 8 chars (16 bytes), and *_Capacity reads 7 afterwards.
        ++*_Capacity;
        char* chars = AllocateCharArray(_Al, *_Capacity);
        --*_Capacity;
        return chars;
    }
    internal static unsafe void AssignCharPtrAlt(char** _Obj, char** h) {
        *(long*)_Obj = *(long*)h;
    }
    internal static unsafe std.abj* ReturnAbj(std.abj* _Arg) {
        return _Arg;
    }
    internal static unsafe std._One_then_variadic_args_t* ReturnOneThenVariadic(std._One_then_variadic_args_t* _Arg) {
        return _Arg;
    }
    internal static unsafe std.abi* ReturnAbiAlt(std.abi* _Arg) {
        return _Arg;
    }
    internal static unsafe std.abj* ReturnAbjAlt(std.abj* _Arg) {
        return _Arg;
    }
    internal static unsafe std.dh* ReturnDhAlt(std.dh* _Arg) {
        return _Arg;
    }
    internal static unsafe std.dg* ReturnDg(std.dg* _Arg) {
        return _Arg;
    }
    internal static unsafe char** ReturnCharPtr(char** _Val) {
        return _Val;
    }
    internal static unsafe char** ReturnCharPtrAlt(char** _Arg) {
        return _Arg;
    }
    internal static unsafe void AssignAbbPtr(std.abb** _Obj, std.abb** h) {
        *(long*)_Obj = *(long*)h;
    }
    internal static unsafe std.abb** ReturnAbbPtr(std.abb** _Arg) {
        return _Arg;
    }
    internal static unsafe std.dy* ExchangeDyPointer(std.dy** _Val, void** _New_val) {
        // Same exchange pattern as ExchangeObjPointer, for dy node pointers. The replaced pointer
        // is returned.
        std.dy* h = *_Val;
        *_Val = (std.dy*)*_New_val;
        return h;
    }
    internal static unsafe void DestroyAbbPtr(std.abb** _Obj) {
    }
    internal static unsafe std.aaw* ReturnAawOther(std.aaw* _Val) {
        return _Val;
    }
    internal static unsafe std.abb* ExchangeAbbPointerAlt(std.abb** _Val, void** _New_val) {
        // Same exchange for abb pointers, with the new value read through an untyped pointer.
        std.abb* h = *_Val;
        *_Val = (std.abb*)*_New_val;
        return h;
    }
    internal static ulong MaxBytesAbb(ulong _Count) {
        // Computes the byte size for _Count nodes, using the same limit check as AllocateAbbNodes,
        // but allocates nothing. Three nodes give 240 bytes.
        if (_Count > 230584300921369395ul) {
            dbu();
        }
        return _Count * 80ul;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.abi* AssignAbi(std.abi* h, std.abi* A_0) {
        return h;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.dg* AssignDg(std.dg* h, std.dg* A_0) {
        return h;
    }
    internal static unsafe void* DeallocateObjWithFlag(IxroVo.Obj* h, uint A_0) {
        // Destroys the Obj, then frees its 24 bytes only when bit 0 of A_0 is set. With A_0 = 0
        // the storage stays allocated. The same address is returned either way, so after a freeing
        // call the result must not be dereferenced.
        DestroyObj(h);
        if ((A_0 & 1u) != 0u) {
            @delete((void*)h, 24ul);
        }
        return (void*)h;
    }
    internal static unsafe void DestroyObjVectorRange(std.ObjVector* h, IxroVo.Obj* A_0, IxroVo.Obj* A_1) {
    }
    internal static unsafe ulong MaxSizeObjVector(std.ObjVector* h) {
        // Equals ulong.MaxValue / 24 rounded down, the limit AllocateObjArray enforces.
        return 768614336404564650ul;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualObj(std.abj* h, IxroVo.Obj* _Left, IxroVo.Obj* _Right) {
        // Delegates entirely to ObjEquals; h is not used.
        return ObjEquals(_Left, _Right);
    }
    internal static unsafe std.abi* ReturnAbiArg(std.abi* h) {
        return h;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLessBn(std.dh* h, std.bn* _Left, std.bn* _Right) {
        // Less-than predicate: true only when egv returns a negative value for the pair. h is not
        // used, so IsLessBnPair gives the same answer.
        return egv(_Left, _Right) < 0;
    }
    internal static unsafe std.ObjAllocator* CastObjVectorToAllocatorAlt(std.ObjVector* h) {
        return (std.ObjAllocator*)h;
    }
    internal static unsafe ulong MaxSizeObjAllocator(std.ObjAllocator* A_0) {
        return 768614336404564650ul;
    }
    internal static unsafe std.ObjAllocator* CastAbkToObjAllocatorAlt(std.abk* h) {
        return (std.ObjAllocator*)h;
    }
    internal static unsafe void ConstructObj(std.ObjAllocator* __unnamed000, IxroVo.Obj* _Ptr, IxroVo.Obj* h) {
        // Forwards to the two-argument ConstructObj with _Ptr as the target and h as the source.
        // The allocator is unused.
        ConstructObj(_Ptr, h);
    }
    internal static unsafe IxroVo.Obj* AllocateObjs(std.ObjAllocator* _Al, ulong* _Count) {
        // Reads the count through the pointer without changing it, unlike AllocateChars.
        return AllocateObjArray(_Al, *_Count);
    }
    internal static unsafe IxroVo.Obj* DereferenceObj(IxroVo.Obj** _It) {
        return *_It;
    }
    internal static unsafe IxroVo.Obj* DereferenceObjAlt(IxroVo.Obj** _It) {
        return *_It;
    }
    internal static unsafe IxroVo.Obj* CastAawToObj(std.aaw* _Val) {
        return (IxroVo.Obj*)_Val;
    }
    internal static unsafe std.abz* InitAbzObject(std.abz* h, IxroVo.Obj* _This_arg) {
        *(IxroVo.Obj**)h = _This_arg;
        return h;
    }
    internal static unsafe std.abz* ReturnAbz(std.abz* _Arg) {
        return _Arg;
    }
    internal static unsafe void AssignAbbPtrAlt(std.abb** _Obj, std.abb** h) {
        *(long*)_Obj = *(long*)h;
    }
    internal static unsafe std.abb** ReturnAbbPtrAlt(std.abb** _Arg) {
        return _Arg;
    }
    internal static unsafe std.abb** ReturnAbbPtrOther(std.abb** _Arg) {
        return _Arg;
    }
    internal static unsafe std.bn* CastEeToBn(std.ee* _Val) {
        return (std.bn*)_Val;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLessBnPair(std.bn* _Left, std.bn* _Right) {
        return egv(_Left, _Right) < 0;
    }
    internal static unsafe std.acb* InitAcbBn(std.acb* h, std.bn* _This_arg) {
        *(std.bn**)h = _This_arg;
        return h;
    }
    internal static unsafe std.acb* ReturnAcb(std.acb* _Arg) {
        return _Arg;
    }
    internal static unsafe void AssignDyPtr(std.dy** _Obj, std.dy** h) {
        *(long*)_Obj = *(long*)h;
    }
    internal static unsafe std.dy** ReturnDyPtr(std.dy** _Arg) {
        return _Arg;
    }
    internal static unsafe char* AllocateCharsAlt(std.di* _Al, ulong* _Count) {
        return AllocateCharArray(_Al, *_Count);
    }
    internal static unsafe char** ReturnCharPtrOther(char** _Arg) {
        return _Arg;
    }
    internal static unsafe std.abb** ReturnAbbPtrValue(std.abb** _Val) {
        return _Val;
    }
    /// <summary>
    /// Follows the scheme of AllocateAbbNodes with 24-byte elements. For example, 170 elements is
    /// 4080 bytes and uses new, while 171 is 4104 bytes and takes the aligned path. Zero returns
    /// null.
    /// </summary>
    internal static unsafe IxroVo.Obj* AllocateObjArray(std.ObjAllocator* h, ulong _Count) {
        // The limit is ulong.MaxValue / 24 rounded down, so the multiply below cannot wrap for any
        // count that reaches it.
        if (_Count > 768614336404564650ul) {
            dbu();
        }
        ulong bytes = _Count * 24ul;
        if (bytes >= 4096ul) {
            return (IxroVo.Obj*)_Allocate_manually_vector_aligned(bytes);
        }
        if (bytes != 0ul) {
            return (IxroVo.Obj*)@new(bytes);
        }
        return null;
    }
    /// <summary>
    /// Two bytes per char, and the limit is long.MaxValue, whose double, 18446744073709551614,
    /// still fits in ulong. For example, 2047 chars is 4094 bytes and uses new, while 2048 chars is
    /// exactly 4096 bytes and takes the aligned path because the test is &gt;=.
    /// </summary>
    internal static unsafe char* AllocateCharArray(std.di* h, ulong _Count) {
        if (_Count > 9223372036854775807ul) {
            dbu();
        }
        ulong bytes = _Count * 2ul;
        if (bytes >= 4096ul) {
            return (char*)_Allocate_manually_vector_aligned(bytes);
        }
        if (bytes != 0ul) {
            return (char*)@new(bytes);
        }
        return null;
    }
    internal static unsafe IxroVo.Obj** ReturnObjPtrPtrAlt(IxroVo.Obj** _Arg) {
        return _Arg;
    }
    internal static unsafe IxroVo.Obj* ReturnObjOther(IxroVo.Obj* _Arg) {
        return _Arg;
    }
    internal static unsafe std.abz* InitAbzExact(std.abz* h, std._Exact_args_t __unnamed000, IxroVo.Obj* _This_arg) {
        *(IxroVo.Obj**)h = _This_arg;
        return h;
    }
    internal static unsafe std.abb** ReturnAbbPtrThird(std.abb** _Arg) {
        return _Arg;
    }
    internal static unsafe std.acb* InitAcbExact(std.acb* h, std._Exact_args_t __unnamed000, std.bn* _This_arg) {
        *(std.bn**)h = _This_arg;
        return h;
    }
    internal static unsafe std.dy** ReturnDyPtrAlt(std.dy** _Arg) {
        return _Arg;
    }
    internal static ulong MaxBytesObj(ulong _Count) {
        // Same limit and 24-byte multiply as AllocateObjArray, but it only reports the byte count.
        // Ten elements give 240 bytes.
        if (_Count > 768614336404564650ul) {
            dbu();
        }
        return _Count * 24ul;
    }
    internal static ulong MaxBytesChar(ulong _Count) {
        // Byte count for _Count chars at two bytes each; 5 chars give 10 bytes.
        if (_Count > 9223372036854775807ul) {
            dbu();
        }
        return _Count * 2ul;
    }
    internal static unsafe IxroVo.Obj* ReturnObjThird(IxroVo.Obj* _Arg) {
        return _Arg;
    }
    internal static unsafe void ConstructObjAlt(std.ObjAllocator* __unnamed000, IxroVo.Obj* _Ptr, IxroVo.Obj* h) {
        ConstructObj(_Ptr, h);
    }
    internal static unsafe IxroVo.Obj* ReturnObjFourth(IxroVo.Obj* _Arg) {
        return _Arg;
    }
    internal static unsafe void ConstructObjAlt2(std.ObjAllocator* __unnamed000, IxroVo.Obj* _Ptr, IxroVo.Obj* h) {
        ConstructObj(_Ptr, h);
    }
    internal static unsafe std.acf* InitAcfObject(std.acf* h, IxroVo.Obj* _Arg) {
        *(IxroVo.Obj**)h = _Arg;
        return h;
    }
    internal static unsafe IxroVo.Obj* GetAbzObject(std.abz* _Tuple) {
        // Reads back the pointer that InitAbzObject or InitAbzExact stored in the first slot.
        return *(IxroVo.Obj**)_Tuple;
    }
    internal static unsafe std.acg* InitAcgBn(std.acg* h, std.bn* _Arg) {
        *(std.bn**)h = _Arg;
        return h;
    }
    internal static unsafe std.bn* GetAcbBn(std.acb* _Tuple) {
        // Reads back the bn pointer that InitAcbBn or InitAcbExact stored in the first slot.
        return *(std.bn**)_Tuple;
    }
    internal static unsafe std.abz* ReturnAbzAlt(std.abz* _Arg) {
        return _Arg;
    }
    internal static unsafe std.acb* ReturnAcbAlt(std.acb* _Arg) {
        return _Arg;
    }
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, CompilationUnit08.__clr_placement_new_t __unnamed002) {
        return _Where;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe IxroVo.ExtendedDisplayControllerManaged GetExtendedDisplayController(ExtendedDisplayControllerHandle* h) {
        // The first 8 bytes of the handle object hold a GCHandle converted to a pointer. This
        // rebuilds the GCHandle from that value and returns its target, cast to the managed type.
        // A zero value, as left by ReleaseExtendedDisplayHandle, makes the GCHandle conversion
        // throw.
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)h);
        return (IxroVo.ExtendedDisplayControllerManaged)handle.Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ExtendedDisplayControllerHandle* SetExtendedDisplayController(ExtendedDisplayControllerHandle* h, IxroVo.ExtendedDisplayControllerManaged t) {
        // Retargets the existing GCHandle in place, without allocating a new one. Handles made
        // earlier by CopyExtendedDisplayHandle are separate handles and keep their old target.
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)h);
        handle.Target = t;
        return h;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseExtendedDisplayHandle(ExtendedDisplayControllerHandle* h) {
        // Frees the GCHandle, so it no longer keeps its target reachable, and then zeroes the
        // slot. The stored value cannot be used again.
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)h);
        handle.Free();
        *(long*)h = 0L;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ExtendedDisplayControllerHandle* CopyExtendedDisplayHandle(ExtendedDisplayControllerHandle* h, ExtendedDisplayControllerHandle* r) {
        // Allocates a fresh GCHandle to r's target instead of sharing r's value. h and r then each
        // own a handle, and each must be released separately.
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)r);
        *(void**)h = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(handle.Target)).ToPointer();
        return h;
    }
    internal static unsafe ExtendedDisplayControllerHandle* AllocExtendedDisplayHandle(ExtendedDisplayControllerHandle* h, IxroVo.ExtendedDisplayControllerManaged t) {
        *(void**)h = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t)).ToPointer();
        return h;
    }
    internal static unsafe std.di* ReturnDiPair(std.di* h, std.di* _Al) {
        return h;
    }
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, CompilationUnit09.__clr_placement_new_t __unnamed002) {
        return _Where;
    }
    internal static unsafe void PlacementDelete(void* A_0, void* A_1, CompilationUnit09.__clr_placement_new_t A_2) {
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe IxroVo.NotificationManagerManaged GetNotificationManager(NotificationManagerHandle* h) {
        // Same conversion as GetExtendedDisplayController, for notification manager handles. A
        // released, zeroed slot cannot be read.
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)h);
        return (IxroVo.NotificationManagerManaged)handle.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe NotificationManagerHandle* SetNotificationManager(NotificationManagerHandle* h, IxroVo.NotificationManagerManaged t) {
        // Changes only the target of the handle already stored in h; no new handle is created.
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)h);
        handle.Target = t;
        return h;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseNotificationManagerHandle(NotificationManagerHandle* h) {
        // Frees the handle and zeroes the slot, as ReleaseExtendedDisplayHandle does.
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)h);
        handle.Free();
        *(long*)h = 0L;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NotificationManagerHandle* CopyNotificationManagerHandle(NotificationManagerHandle* h, NotificationManagerHandle* r) {
        // Gives h its own new GCHandle to r's target, so the two are released independently.
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)r);
        *(void**)h = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(handle.Target)).ToPointer();
        return h;
    }
    internal static unsafe NotificationManagerHandle* AllocNotificationManagerHandle(NotificationManagerHandle* h, IxroVo.NotificationManagerManaged t) {
        *(void**)h = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t)).ToPointer();
        return h;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe IxroVo.NotificationManaged GetNotification(NotificationHandle* h) {
        // Rebuilds the GCHandle from the slot and returns its target as a NotificationManaged.
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)h);
        return (IxroVo.NotificationManaged)handle.Target;
    }
    internal static unsafe NotificationHandle* AssignNotificationHandle(NotificationHandle* h, NotificationHandle* r) {
        // Unlike CopyNotificationHandle, this reuses h's existing GCHandle and only retargets it
        // to r's object. h must therefore already hold an allocated handle, and no handle is
        // created or freed.
        var target = GetNotification(r);
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)h);
        handle.Target = target;
        return h;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseNotificationHandle(NotificationHandle* h) {
        // Frees the GCHandle and zeroes the slot. After this, GetNotification and
        // AssignNotificationHandle must not be called on h.
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)h);
        handle.Free();
        *(long*)h = 0L;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NotificationHandle* CopyNotificationHandle(NotificationHandle* h, NotificationHandle* r) {
        // Allocates a second, independent GCHandle to the same target, so h and r each need their
        // own release.
        var handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)r);
        *(void**)h = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(handle.Target)).ToPointer();
        return h;
    }
    internal static unsafe NotificationHandle* AllocNotificationHandle(NotificationHandle* h, IxroVo.NotificationManaged t) {
        *(void**)h = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t)).ToPointer();
        return h;
    }
}
