/*
 * Turns the wall manager's callback-based view release into a blocking call.
 */
using System.Collections.Generic;
using System.Threading;
using IxroVo;

namespace NSSModel
{
    public class ReleaseDisplayHelper
    {
        NSInformWallManagerManaged m_InformWallManager = null;

        /// <summary>
        /// Starts unsignalled; only OnReleaseDisplayViewReturn sets it, and the auto-reset clears
        /// it again once a wait is released.
        /// </summary>
        AutoResetEvent m_ReleaseDisplayViewEvent = new AutoResetEvent(false);
        int m_WorkingReleaseDisplayViewError = 0;

        public ReleaseDisplayHelper(NSInformWallManagerManaged informWallManager)
        {
            m_InformWallManager = informWallManager;
        }

        /// <summary>
        /// Reset comes before the request so that a stale signal cannot release this wait early. If
        /// the callback runs before Wait, the event stays set and Wait returns at once.
        /// </summary>
        public int ReleaseDisplayView(int ViewID)
        {
            m_WorkingReleaseDisplayViewError = (int)(Constants.NSS_NOERR);
            m_ReleaseDisplayViewEvent.Reset();

            m_InformWallManager.ReleaseDisplayView(ViewID, new NSIWReturnHandler(OnReleaseDisplayViewReturn));
            NSSModelUtils.Wait(m_ReleaseDisplayViewEvent, NSSModelUtils.InfiniteTimeout);
            return m_WorkingReleaseDisplayViewError;
        }

        private void OnReleaseDisplayViewReturn(Dictionary<string, Object> InData, Dictionary<string, Object> OutData)
        {
            // Records the error code the callback reports, then signals the event to release the
            // caller waiting in ReleaseDisplayView.
            m_WorkingReleaseDisplayViewError = (int)InData["ErrorCode"];
            SelbeNix.Services.PMSystem.OutputDebugMessage("OnReleaseDisplayViewReturn, ret:{0}", m_WorkingReleaseDisplayViewError);
            m_ReleaseDisplayViewEvent.Set();
        }
    }
}
