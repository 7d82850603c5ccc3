using System;
using System.Collections.Generic;
using System.Threading;
using IxroVo;

namespace SelbeNix.Services
{
    public class UVCJoiner : IPMPBCGUIDelegate
    {

        public PMPBCManaged JoinerPBC;


        /// <summary>
        /// Current feature status
        /// </summary>
        public Int32 FeatureStatus
        {
            get
            {
                return m_FeatureStatus;
            }
            set
            {
                if (m_FeatureStatus == value) return;
                Int32 oldStatus = m_FeatureStatus;
                m_FeatureStatus = value;
                if (FeatureStatusChanged != null)
                {
                    FeatureStatusChanged(this, oldStatus, value);

                }
            }
        }
        /// <summary>
        /// feature status event
        /// </summary>
        public event FeatureStatusChangedEventHandler FeatureStatusChanged;

        private Int32 m_FeatureStatus = 5;

        public UVCJoiner()
        {

            return;
        }
        ~UVCJoiner()
        {
        }


        #region Feature handle functions
        /// <summary>
        /// screen mirroring feature
        /// </summary>
        void HandleScreenMirrorFeature(string FeatureName, Object FeatureHandle, Int32 State, Dictionary<string, object> Info)
        {

        }

        #endregion Feature handle functions

        bool IPMPBCGUIDelegate.CanFeatureStart(string FeatureName)
        {
            return true;

        }
        void IPMPBCGUIDelegate.BeforeFeatureStart(string FeatureName, object FeatureHandle)
        {
            return;
        }
        void IPMPBCGUIDelegate.OnFeatureStatusChanged(string FeatureName, object FeatureHandle, int State, Dictionary<string, object> Info)
        {

            PMSystem.OutputDebugMessage("IPMPBCGUIDelegate.OnFeatureStatusChanged:{0} {1}", FeatureName, State);
            if (FeatureName == "PM_Feature_Desktop")
            {
                HandleScreenMirrorFeature(FeatureName, FeatureHandle, State, Info);
            }
        }

        /// <summary>
        /// A event delegate function to capture Rendezvous PBC status.
        /// This function is implemented from IPMPBCGUIDelegate interface.
        /// </summary>
        /// <param name="PBCHandle">Rendezvous PBC handle</param>
        /// <param name="State">Rendezvous PBC status</param>
        /// <param name="Info">Info from Rendezvous PBC</param>
        // Event callback function to hanndle PBC status
        void IPMPBCGUIDelegate.OnPBCStatusChanged(Object PBCHandle, Int32 State, Dictionary<string, Object> Info)
        {
            PMSystem.OutputDebugMessage("IPMPBCGUIDelegate.OnPBCStatusChanged:{0} ", State);

            if (State == 1004)
            {
                m_CMDReturnEvent.Set();
            }
        }

        public AutoResetEvent m_CMDReturnEvent = new AutoResetEvent(false);
    }
}
