using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.ComponentModel;

namespace IxroVo
{
    #region NSRectManaged
    /// <summary>
    /// A mutable rectangle whose values are stored as given, with no check on negative width or
    /// height.
    /// </summary>
    public sealed class NSRectManaged
    {
        #region Construction/Destroy
        public NSRectManaged(int x, int y, int width, int height)
        {
            m_x = x;
            m_y = y;
            m_width = width;
            m_height = height;
        }
        #endregion

        #region Public Members
        public int x { get { return m_x; } set { m_x = value; } }
        public int y { get { return m_y; } set { m_y = value; } }
        public int width { get { return m_width; } set { m_width = value; } }
        public int height { get { return m_height; } set { m_height = value; } }
        #endregion

        #region Private Member
        int m_x;
        int m_y;
        int m_width;
        int m_height;
        #endregion
    }
    #endregion

    #region NSInformViewInformManaged
    /// <summary>
    /// Describes one view on the wall as the IInformWall calls receive it. A new one has ID, Format
    /// and ViewModeChanged 0, no Rect, and isOccuppied and isEnable false.
    /// </summary>
    public sealed class NSInformViewInformManaged : IDisposable
    {
        #region Construction/Destruction
        [Description("NSInformViewInform wrapper for managed cpp")]
        [Category("IxroVo")]
        public NSInformViewInformManaged()
        {
            m_ID = 0;
            m_Format = 0;
            m_Rect = null;
            m_ViewModeChanged = 0;
        }
        private void decon()
        {
        }
        #endregion

        #region Public Members
        public uint ID { get { return m_ID; } set { m_ID = value; } }
        public int Format { get { return m_Format; } set { m_Format = value; } }
        public NSRectManaged Rect { get { return m_Rect; } set { m_Rect = value; } }
        /// <summary>
        /// These bools marshal as a one-byte value (U1).
        /// </summary>
        public bool isOccuppied { [return: MarshalAs(UnmanagedType.U1)] get { return m_bOccuppied; } [param: MarshalAs(UnmanagedType.U1)] set { m_bOccuppied = value; } }
        public bool isEnable { [return: MarshalAs(UnmanagedType.U1)] get { return m_bEnable; } [param: MarshalAs(UnmanagedType.U1)] set { m_bEnable = value; } }
        public int ViewModeChanged { get { return m_ViewModeChanged; } set { m_ViewModeChanged = value; } }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Nothing is released here, because the object holds only managed values, and Rect is left
        /// as it is.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion

        #region Private Member
        NSRectManaged m_Rect;
        uint m_ID;
        int m_Format;
        bool m_bOccuppied;
        bool m_bEnable;
        int m_ViewModeChanged;

        #endregion
    }
    #endregion

    #region NSInformWallCallbackManaged
    /// <summary>
    /// Holds a native callback pointer. Every path here, including finalize, Dealloc, decon and
    /// both Dispose branches, only clears it, so this wrapper never frees the native callback.
    /// </summary>
    public sealed class NSInformWallCallbackManaged : IDisposable
    {
        #region Construction/Destroy
        [Description("NSInformWallCallback wrapper for managed cpp")]
        [Category("IxroVo")]
        unsafe public NSInformWallCallbackManaged(NSInformWallCallback_Export* callback_export)
        {
            m_Callback_Export = callback_export;
        }

        unsafe private void finalize()
        {
            m_Callback_Export = null;
        }
        unsafe public void Dealloc()
        {
            m_Callback_Export = null;
        }
        unsafe private void decon()
        {
            m_Callback_Export = null;
        }
        #endregion

        #region IDisposable Members
        [HandleProcessCorruptedStateExceptions]
        unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                m_Callback_Export = null;
            }
            else
            {
                m_Callback_Export = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion

        #region Private Member
        unsafe NSInformWallCallback_Export* m_Callback_Export;
        #endregion
    }
    #endregion

    #region IInformWallManaged
    /// <summary>
    /// Passes each call to the IInformWall it was given and returns that wall's result. A null wall
    /// makes every call throw NullReferenceException. Dispose leaves m_InformWall untouched.
    /// </summary>
    public sealed class IInformWallManaged : IDisposable
    {
        #region Construction/Destroy
        public IInformWallManaged(IInformWall informWall)
        {
            m_InformWall = informWall;
        }

        private void decon()
        {
        }
        #endregion
        public IntPtr GetWallWindowHandle()
        {
            IntPtr h = m_InformWall.GetWallWindowHandle();
            GC.KeepAlive(this);
            return h;
        }
        public void LayoutDidChanged(int type)
        {
            m_InformWall.LayoutDidChanged(type);
            GC.KeepAlive(this);
        }
        public void ViewAcquired(NSInformViewInformManaged viewInform)
        {
            m_InformWall.ViewAcquired(viewInform);
            GC.KeepAlive(this);
        }
        public void ViewRelease(NSInformViewInformManaged viewInform)
        {
            m_InformWall.ViewRelease(viewInform);
            GC.KeepAlive(this);
        }
        public void ViewAppearanceChanged(NSInformViewInformManaged viewInform)
        {
            m_InformWall.ViewAppearanceChanged(viewInform);
            GC.KeepAlive(this);
        }
        public NSRectManaged GetWallRect()
        {
            NSRectManaged h = m_InformWall.GetWallRect();
            GC.KeepAlive(this);
            return h;
        }
        /// <summary>
        /// The callback wrapper is handed to the wall as it is; this adapter keeps no reference of
        /// its own.
        /// </summary>
        public void SetCallback(NSInformWallCallbackManaged callback)
        {
            m_InformWall.SetCallback(callback);
            GC.KeepAlive(this);
        }
        #region IDisposable Members
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion
        /// <summary>
        /// Read on every call, so a wall assigned here takes over from the next call.
        /// </summary>
        public IInformWall m_InformWall;
    }
    #endregion

    #region NSInformViewManaged
    public sealed partial class NSInformViewManaged : IDisposable
    {
        #region Construction/Destroy
        /// <summary>
        /// Only stores the pointer. Dealloc later drops it without deleting, so this wrapper never
        /// frees the native view.
        /// </summary>
        [Description("NSInform view wrapper for managed cpp")]
        [Category("IxroVo")]
        unsafe public NSInformViewManaged(NSInformView_Export* pExport)
        {
            m_InformView_Export = pExport;
        }
        private void finalize()
        {
            Dealloc();
        }
        private void decon()
        {
            Dealloc();
        }
        #endregion

        #region IDisposable Members
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Either value of disposing runs Dealloc, so every path ends with the pointer null.
            if (disposing)
                Dealloc();
            else
                Dealloc();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion

        #region Private Member
        unsafe NSInformView_Export* m_InformView_Export;
        #endregion
    }
    #endregion

    #region NSIWReturnCallManaged
    /// <summary>
    /// Relays a native return to managed handlers, adding the user data given at construction.
    /// Either constructor subscribes the handler through ListenerEvent; the one-argument form
    /// leaves user data null.
    /// </summary>
    public sealed class NSIWReturnCallManaged : IDisposable
    {
        #region Construction/Destroy
        public NSIWReturnCallManaged(NSIWReturnHandler d, object userData)
        {
            ListenerEvent += d;
            m_UserData = userData;
        }
        public NSIWReturnCallManaged(NSIWReturnHandler d)
        {
            ListenerEvent += d;
            m_UserData = null;
        }

        private void decon()
        {
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Explicit accessors combine handlers into, and remove them from, OnListenerEvent, the
        /// delegate that raise_ListenerEvent invokes. Removing a handler that was never subscribed
        /// leaves the list unchanged.
        /// </summary>
        public event NSIWReturnHandler ListenerEvent
        {
            add
            {
                OnListenerEvent = (NSIWReturnHandler)Delegate.Combine(OnListenerEvent, value);
                GC.KeepAlive(this);
            }
            remove
            {
                OnListenerEvent = (NSIWReturnHandler)Delegate.Remove(OnListenerEvent, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// SpecialName marks this as the event's raise method. With no handler it does nothing, not
        /// even to InData. Otherwise a non-null user data is written to InData["UserData"],
        /// replacing any entry there. The handlers then run in subscription order with the same
        /// dictionaries, so they can fill OutData.
        /// </summary>
        [SpecialName]
        public void raise_ListenerEvent(System.Collections.Generic.Dictionary<string, object> InData, System.Collections.Generic.Dictionary<string, object> OutData)
        {
            if (OnListenerEvent != null)
            {
                if (m_UserData != null)
                    InData["UserData"] = m_UserData;
                OnListenerEvent(InData, OutData);
            }
            GC.KeepAlive(this);
        }
        #endregion

        #region IDisposable Members
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion

        #region Private Member
        /// <summary>
        /// Null while no handler is subscribed, which raise_ListenerEvent checks before invoking.
        /// </summary>
        protected unsafe NSIWReturnHandler OnListenerEvent;
        protected object m_UserData;
        #endregion
    }
    #endregion

    #region NSInformWallManagerManaged
    public sealed partial class NSInformWallManagerManaged : IDisposable
    {
        #region Construction/Destroy
        /// <summary>
        /// Owns the native manager it is given, since Dealloc deletes it. No inner wall wrapper is
        /// attached yet.
        /// </summary>
        [Description("NSInform wall Manager wrapper for managed cpp")]
        [Category("IxroVo")]
        unsafe public NSInformWallManagerManaged(NSInformWallManager_Export* pExport)
        {
            m_InformWallManager_Export = pExport;
            m_InformWallWrapper = null;
        }
        private void finalize()
        {
            Dealloc();
        }
        /// <summary>
        /// Asks the engine for a new native manager. On null it returns false and leaves
        /// outWallManager as it was; otherwise it wraps the pointer and returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public static bool CreateInstance(ref NSInformWallManagerManaged outWallManager)
        {
            NSInformWallManager_Export* pExport = Module1.CreateInformWallManager_Export();
            if (pExport == null)
                return false;
            outWallManager = new NSInformWallManagerManaged(pExport);
            return true;
        }
        /// <summary>
        /// Only drops the static reference; it neither disposes nor deletes the manager it held.
        /// </summary>
        public static void ReleaseDefaultInformWallManager()
        {
            g_Manager = null;
        }
        private void decon()
        {
            Dealloc();
        }
        #endregion

        #region IDisposable Members
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Either value of disposing runs Dealloc, which deletes the native manager and clears
            // both pointers. A second call finds the pointer null and deletes nothing.
            if (disposing)
                Dealloc();
            else
                Dealloc();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion

        #region Private Member
        unsafe private NSInformWallManager_Export* m_InformWallManager_Export;
        /// <summary>
        /// Null from construction onward. Dealloc clears it without deleting it.
        /// </summary>
        unsafe private IInformWallWrapper* m_InformWallWrapper;
        /// <summary>
        /// A static default manager shared across instances. The only writes to it here are its
        /// initializer and ReleaseDefaultInformWallManager, and both set it to null.
        /// </summary>
        static private NSInformWallManagerManaged g_Manager = null;
        #endregion
    }
    #endregion
}
