/*
 * Another member (joiner) of the conference on the receiver the sender is logged in to. As the
 * administrator, the sender starts and stops a joiner's feature and its full screen through jobs
 * on the conference connection, addressed by the joiner's ID. NSSServer passes on the receiver's
 * reports of the joiner's feature (2 started, 5 stopped) and full screen (1 on, 0 off); when a
 * joiner's feature starts, FeatureIncoming lets a listener bind a feature object to it.
 */
using IxroVo;
using NSSModel;

namespace SelbeNix.Services
{
    public delegate void FeatureIncomingEventHandler(object Sender, NSSFeature.FeatureID ID, ref NSSFeature BindingFeature);
    public delegate void FeatureStatusChangedEventHandler(object Sender, int oldValue, int newValue);
    public delegate void FullScreenStatusChangedEventHandler(object Sender, int oldValue, int newValue);

    public class NSSJoiner
    {
        private readonly string m_JoinerID;
        private readonly PMPBCManaged m_PBC;
        /// <summary>
        /// One assistant per joiner, so CancelOperation ends only the wait of this joiner's job.
        /// </summary>
        private readonly NSSServer m_NSSServer;
        /// <summary>
        /// Filled by IssueJobTo through ref, and reset to null before each job.
        /// </summary>
        private readonly PBCCommandAssistant m_CommandAssistant = new PBCCommandAssistant();
        /// <summary>
        /// Set by CancelOperation. When it is non-zero after a job's wait, it replaces the job's
        /// own result.
        /// </summary>
        private PMJobManaged m_pWorkingJob;
        /// <summary>
        /// The feature bound at the last start report. It is null while no feature runs or when no
        /// listener bound one.
        /// </summary>
        private int m_OperationError;
        private NSSFeature m_CurrentFeature;

        public NSSJoiner(string JoinerID, PMPBCManaged PBC, NSSServer Server)
        {
            m_JoinerID = JoinerID;
            m_PBC = PBC;
            m_NSSServer = Server;
        }

        public string JoinerID
        {
            get { return m_JoinerID; }
        }

        public int FullScreenStatus { get; private set; }

        public event FeatureIncomingEventHandler FeatureIncoming;

        public int StartFeature(NSSFeature Feature, Dictionary<string, object> Options)
        {
            Dictionary<string, object> jobData = new Dictionary<string, object>();
            jobData["JobName"] = "NS_CMD_Transfer";
            jobData["NextName"] = m_JoinerID;
            jobData["FeatureID"] = NSSFeature.TranslateFeatureID(Feature.m_FeatureID);
            if (Options != null)
            {
                foreach (KeyValuePair<string, object> option in Options)
                {
                    // Null when NSSServer has no login record.
                    jobData.Add(option.Key, option.Value);
                }
            }
            return IssueJob("NS_CMD_Transfer", jobData);
        }

        public int StopFeature(NSSFeature Feature)
        {
            Dictionary<string, object> jobData = new Dictionary<string, object>();
            jobData["JobName"] = "NSS_CMD_StopFeature";
            // On failure the status goes back to 0 (off); on success it is left for
            // OnFullScreenStatusChanged to set.
            jobData["JoinerID"] = m_JoinerID;
            jobData["Requester"] = m_NSSServer.GetCurrentLoginRecord()?.m_OwnerID;
            jobData["FeatureID"] = NSSFeature.TranslateFeatureID(Feature.m_FeatureID);
            return IssueJob("NSS_CMD_StopFeature", jobData);
        }

        public int StartFullScreen()
        {
            Dictionary<string, object> jobData = new Dictionary<string, object>();
            jobData["EnterFullViewMode"] = m_JoinerID;
            int result = IssueJob("EnterFullViewMode", jobData);
            if (result != 0)
            {
                FullScreenStatus = 0;
            }
            return result;
        }

        public int StopFullScreen()
        {
            Dictionary<string, object> jobData = new Dictionary<string, object>();
            jobData["LeaveFullViewMode"] = m_JoinerID;
            int result = IssueJob("LeaveFullViewMode", jobData);
            if (result != 0)
            {
                FullScreenStatus = 1;
            }
            return result;
        }

        /// <summary>
        /// Ends the wait of a job issued for this joiner; the job's caller gets errorCode.
        /// </summary>
        public void CancelOperation(int errorCode)
        {
            m_OperationError = errorCode;
            m_CommandAssistant.CancelWait();
        }

        /// <summary>
        /// The feature hears of the stop before the joiner drops it.
        /// </summary>
        public void OnFeatureStatusChanged(string FeatureName, int State)
        {
            if (State == 2 && m_CurrentFeature == null)
            {
                NSSFeature bindingFeature = null;
                FeatureIncoming?.Invoke(this, NSSFeature.TranslateFeatureName(FeatureName), ref bindingFeature);
                m_CurrentFeature = bindingFeature;
                m_CurrentFeature?.OnFeatureDidStart();
            }
            else if (State == 5 && m_CurrentFeature != null)
            {
                m_CurrentFeature.OnFeatureDidStop();
                // Cleared first so that an error from an earlier cancel does not replace this
                // job's result. A CancelOperation during the wait sets it again, and its code is
                // returned instead.
                m_CurrentFeature = null;
            }
        }

        public void OnFullScreenStatusChanged(int State)
        {
            FullScreenStatus = State;
        }

        private int IssueJob(string JobName, Dictionary<string, object> jobData)
        {
            m_OperationError = 0;
            m_pWorkingJob = null;
            int result = m_CommandAssistant.IssueJobTo(m_PBC, JobName, jobData, ref m_pWorkingJob, true, false, 30);
            return m_OperationError != 0 ? m_OperationError : result;
        }
    }
}
