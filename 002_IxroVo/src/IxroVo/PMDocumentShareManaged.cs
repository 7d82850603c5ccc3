/*
 * Managed bridge subclass that keeps a second, document-share typed view of the native export
 * handed to Init. The constructor passes null to the base and leaves the typed pointer null, so it
 * stays null until Init runs. Init forwards the export to the base Init and then stores a cast of
 * the same pointer. Dispose releases nothing of its own and defers to the base on both paths.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.ComponentModel;

namespace IxroVo
{
    #region PMDocumentShareManaged
    public class PMDocumentShareManaged : PMGUIBridgeManaged
    {
        #region Construction/Destruction
        [System.ComponentModel.Category("IxroVo")]
        [System.ComponentModel.Description("PMDocumentShareManaged wrapper for managed cpp")]
        unsafe public PMDocumentShareManaged()
            : base(null)
        {
            try
            {
                m_pDSExport = null;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        private void decon()
        {
        }
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe override public bool Init(PMGUIBridgeWin_Export* pExport)
        {
            bool ret = base.Init(pExport);
            // The cast reuses the pointer given to the base, and the field is set even when
            // base.Init returns false.
            m_pDSExport = (PMDocumentShareWin_Export*)pExport;
            return ret;
        }
        #endregion

        #region Protected Member
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion

        #region Private Member
        unsafe private PMDocumentShareWin_Export* m_pDSExport;
        #endregion
    }
    #endregion
}
