/*
 * A feature the sender runs on the receiver through NSSServer (screen mirroring and its multicast
 * form). The feature travels to the engine under its engine name ("PM_Feature_Desktop" for both),
 * and the engine reports it back under that name, so TranslateFeatureName undoes
 * TranslateFeatureID. NSSServer calls the On* hooks as the feature starts, restarts and stops;
 * a subclass such as NSSScreenMirror overrides them.
 */
using System.Threading;
using IxroVo;
using SelbeNix.Services;

namespace NSSModel
{
    public class NSSFeature
    {
        public enum FeatureID
        {
            kNSSServer_Feature_ScreenMirror = 1,
            kNSSServer_Feature_ScreenMultiCast
        }

        public FeatureID m_FeatureID;
        /// <summary>
        /// The server running the feature; NSSServer sets it on start and clears it on stop.
        /// </summary>
        public NSSServer m_NSSServer;

        public NSSFeature(FeatureID ID)
        {
            m_FeatureID = ID;
        }

        /// <summary>
        /// The feature an engine name stands for; a name of no feature here gives 0, which is no
        /// FeatureID.
        /// </summary>
        public static FeatureID TranslateFeatureName(string FeatureName)
        {
            return FeatureName == PMConstants.FEATURE_DESKTOP ? FeatureID.kNSSServer_Feature_ScreenMirror : 0;
        }

        /// <summary>
        /// The engine name of a feature: multicast is the desktop feature sent to several receivers.
        /// </summary>
        public static string TranslateFeatureID(FeatureID ID)
        {
            return PMConstants.FEATURE_DESKTOP;
        }

        public virtual void OnFeatureStart() { }
        public virtual void OnFeatureDidStart() { }
        public virtual void OnFeatureRestart() { }
        public virtual void OnFeatureDidRestart() { }
        public virtual void OnFeatureStop() { }
        public virtual void OnFeatureDidStop() { }
    }

    public enum FeatureStatus
    {
        kScreenMirrorStopped,
        kScreenMirrorStarted
    }

    /// <summary>
    /// Duplicate the main display, or extend the desktop onto the receiver.
    /// </summary>
    public enum MirrorMode
    {
        kSM_MirrorMode,
        kSM_ExtendedMode
    }

    public enum DisplayID
    {
        kSM_MainDisplay
    }

    public static class NSSModelUtils
    {
        public static readonly TimeSpan InfiniteTimeout = Timeout.InfiniteTimeSpan;

        /// <summary>
        /// Waits for the handle to be signalled; false when the timeout passed first.
        /// </summary>
        public static bool Wait(WaitHandle Handle, TimeSpan TimeOut)
        {
            return Handle.WaitOne(TimeOut);
        }
    }
}
