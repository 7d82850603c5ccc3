/*
 * Holds a native task-observer export pointer, fetched from Module1 at construction, and hands it
 * out through GetObserver. Dispose(true) and decon only clear the field and make no native call,
 * and Dispose(false) leaves it unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace IxroVo
{
    #region PMTaskObserverManaged
    public sealed class PMTaskObserverManaged : IDisposable
    {
        #region Construction/Destruction
        [Description("PMTaskObserver wrapper for managed cpp")]
        [Category("IxroVo")]
        public unsafe PMTaskObserverManaged()
        {
            m_pTaskObserver_Export = Module1.GetTaskObserverWin_Export();
            // Keeps this instance reachable until the pointer has been stored.
            GC.KeepAlive(this);
        }

        unsafe private void decon()
        {
            m_pTaskObserver_Export = null;
        }
        #endregion

        #region Public Method
        public unsafe PMTaskObserverWin_Export* GetObserver()
        {
            // Callers receive the raw pointer; after Dispose(true) this returns null.
            return m_pTaskObserver_Export;
        }
        #endregion

        #region Protected Member
        unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                m_pTaskObserver_Export = null;
            }
        }
        #endregion

        #region Public Methods [IDisposable Members]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion

        #region Private Member
        unsafe private PMTaskObserverWin_Export* m_pTaskObserver_Export;
        #endregion
    }
    #endregion
}
