/*
 * Sends commands or jobs to a PMPBCManaged peer and can block until the peer's reply arrives. Each
 * Issue method clears one shared result field, resets one shared ManualResetEvent and registers
 * one of the private handlers as the return callback. It then waits on the event, either with no
 * limit or through NSSModelUtils.Wait with a timeout. The handlers copy the reply's "ErrorCode"
 * into the shared result, forward to a callback found under "UserData" when present, and set the
 * event. Because the event and result are shared fields, one call must finish before the next one
 * starts.
 */
using System.Threading;
using NSSModel;
using IxroVo;

namespace SelbeNix.Services;

//Not thread-safe, should only used in 1 working thread scenario
public class PBCCommandAssistant
{
    /*
     * bWait, weather need to wait for command return
     * bLockThread, if wait for a return, weather lock current thread or processing windows messages
     * TimeOutSec, just for thread lock case
     * */
    public int IssueTo(PMPBCManaged Target, string Command, Dictionary<string, object> Argument, uint ExchangeID, bool bWait, bool bLockThread, int TimeOutSec)
    {
        // A null target returns -10 at once, without touching the shared result or event.
        if (Target == null)
            return -10;

        m_WorkingResult = 0;

        PBCReturnHandler returnHandler = null;

        // Only a waiting call registers OnCmdReturn; otherwise null is passed as the handler and
        // the reply is not observed here.
        if (bWait)
        {
            returnHandler = OnCmdReturn;
            // The reset comes before the command is issued, so a fast reply sets the event after
            // the reset rather than being erased by it.
            m_CMDReturnEvent.Reset();
        }

        // A failure to issue gives -10 and skips any wait.
        if (!Target.IssueCommand2Peer(Command, Argument, returnHandler, ExchangeID))
        {
            m_WorkingResult = -10;
        }
        else if (bWait)
        {
            PMSystem.OutputDebugMessage_F("Issue cmd, {0} and wait for result", Command);
            if (bLockThread)
            {
                // Waits with no timeout; only a reply handler or CancelWait releases it, and
                // TimeOutSec is not used on this path.
                m_CMDReturnEvent.WaitOne();
            }
            else if (!NSSModelUtils.Wait(m_CMDReturnEvent, TimeSpan.FromSeconds(TimeOutSec)))
            {
                m_WorkingResult = -10;
            }
        }

        // After a wait this holds what OnCmdReturn stored, e.g. 0 for a reply without "ErrorCode",
        // or -10 for a code of 25 or a timeout.
        return m_WorkingResult;
    }

    /// <summary>
    /// Same flow as the first overload, but Callback also goes to IssueCommand2Peer, and a
    /// forwarding handler is registered even when not waiting, so a "UserData" callback in the
    /// reply still runs later.
    /// </summary>
    public int IssueTo(PMPBCManaged Target, string Command, Dictionary<string, object> Argument, PBCReturnHandler Callback, uint ExchangeID, bool bWait, bool bLockThread, int TimeOutSec)
    {
        if (Target == null)
            return -10;

        m_WorkingResult = 0;

        PBCReturnHandler returnHandler = null;

        if (bWait)
        {
            returnHandler = OnCmdReturn_NotifyTarget_Signal;
            m_CMDReturnEvent.Reset();
        }
        else
            returnHandler = OnCmdReturn_NotifyTarget;

        if (!Target.IssueCommand2Peer(Command, Argument, returnHandler, ExchangeID, Callback))
        {
            m_WorkingResult = -10;
        }
        else if (bWait)
        {
            PMSystem.OutputDebugMessage_F("Issue cmd, {0} and wait for result", Command);
            if (bLockThread)
            {
                m_CMDReturnEvent.WaitOne();
            }
            else if (!NSSModelUtils.Wait(m_CMDReturnEvent, TimeSpan.FromSeconds(TimeOutSec)))
            {
                m_WorkingResult = -10;
            }
        }

        return m_WorkingResult;
    }


    /*
     * bWait, weather need to wait for command return
     * bLockThread, if wait for a return, weather lock current thread or processing windows messages
     * TimeOutSec, just for thread lock case
     * */

    public int IssueJobTo(PMPBCManaged Target, string JobName, Dictionary<string, object> Argument, ref PMJobManaged outJob, bool bWait, bool bLockThread, int TimeOutSec)
    {
        // Like IssueTo, but starts a job through IssueJob2Peer and completes on the first job
        // event after the reset.
        if (Target == null)
            return -10;

        PMJobManaged outjob = null;
        m_WorkingResult = 0;

        JobEventHandler eventCallback = null;
        TimeSpan t = TimeSpan.FromSeconds(TimeOutSec);

        if (bWait)
        {
            // OnJobEvent sets the event on every event; since the event is manual-reset, later
            // events only overwrite the shared result.
            eventCallback = OnJobEvent;
            m_CMDReturnEvent.Reset();
        }

        outjob = Target.IssueJob2Peer(JobName, Argument, eventCallback);
        if (outjob == null)
        {
            m_WorkingResult = -10;
        }
        else
        {
            if (bWait)
            {
                PMSystem.OutputDebugMessage_F("Issue job, {0} and wait for result", JobName);
                if (bLockThread)
                {
                    m_CMDReturnEvent.WaitOne();
                }
                else
                {
                    bool r = NSSModelUtils.Wait(m_CMDReturnEvent, t);
                    if (r == false)
                    {
                        m_WorkingResult = -10;
                    }
                }

            }

            // outJob is assigned only on 0; e.g. a job event carrying ErrorCode 7 returns 7 and
            // leaves outJob as the caller passed it.
            if (m_WorkingResult == 0)
                outJob = outjob;
        }

        return m_WorkingResult;
    }
    /// <summary>
    /// Releases a blocked Issue call, which then returns -10; the event stays set until the next
    /// Issue call resets it.
    /// </summary>
    public void CancelWait()
    {
        m_WorkingResult = -10;
        m_CMDReturnEvent.Set();
    }


    /// <summary>
    /// Manual-reset and shared by every call; it starts unsignaled.
    /// </summary>
    private ManualResetEvent m_CMDReturnEvent = new ManualResetEvent(false);
    /// <summary>
    /// Written both by the issuing thread and by the reply handlers.
    /// </summary>
    private int m_WorkingResult;

    private void OnCmdReturn(Dictionary<string, object> InData, Dictionary<string, object> OutData)
    {
        PMSystem.OutputDebugMessage_F("cmd return");
        // A missing "ErrorCode" counts as 0; a value that is not a boxed int makes the cast throw.
        if ((InData).ContainsKey("ErrorCode"))
            m_WorkingResult = (int)InData["ErrorCode"];
        else
            m_WorkingResult = 0;

        // Code 25 is folded into the same -10 used for issue failures and timeouts.
        if (25 == m_WorkingResult)
            m_WorkingResult = -10;

        // Set last, so a released waiter reads the final result.
        m_CMDReturnEvent.Set();
    }

    private void OnJobEvent(Dictionary<string, object> InData, Dictionary<string, object> OutData)
    {
        if ((InData).ContainsKey("ErrorCode"))
            m_WorkingResult = (int)InData["ErrorCode"];
        else
            m_WorkingResult = 0;

        if (25 == m_WorkingResult)
            m_WorkingResult = -10;

        PMSystem.OutputDebugMessage_F("OnJobEvent - m_WorkingResult = {0}", m_WorkingResult);
        m_CMDReturnEvent.Set();
    }

    private void OnCmdReturn_NotifyTarget_Signal(Dictionary<string, object> InData, Dictionary<string, object> OutData)
    {
        if ((InData).ContainsKey("ErrorCode"))
            m_WorkingResult = (int)InData["ErrorCode"];
        else
            m_WorkingResult = 0;

        if (25 == m_WorkingResult)
            m_WorkingResult = -10;

        // "UserData" is removed before the callback sees InData, and the callback finishes before
        // the event is set, so a waiting IssueTo returns only after it.
        if (InData.ContainsKey("UserData"))
        {
            PBCReturnHandler Callback = (PBCReturnHandler)InData["UserData"];
            InData.Remove("UserData");
            Callback(InData, OutData);
        }

        m_CMDReturnEvent.Set();
    }

    /// <summary>
    /// Used when not waiting: it only forwards and leaves the shared result and event untouched.
    /// </summary>
    private void OnCmdReturn_NotifyTarget(Dictionary<string, object> InData, Dictionary<string, object> OutData)
    {
        if (InData.ContainsKey("UserData"))
        {
            PBCReturnHandler Callback = (PBCReturnHandler)InData["UserData"];
            InData.Remove("UserData");
            Callback(InData, OutData);
        }
    }
}
