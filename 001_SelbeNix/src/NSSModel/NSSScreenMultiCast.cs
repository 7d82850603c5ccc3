/*
 * Reuses screen mirroring under the multicast feature ID, preset to mirror mode on the main
 * display.
 */
namespace NSSModel
{
    public class NSSScreenMultiCast : NSSScreenMirror
    {
        public NSSScreenMultiCast()
        {
            this.m_FeatureID = FeatureID.kNSSServer_Feature_ScreenMultiCast;
            this.CurrentMode = MirrorMode.kSM_MirrorMode;
            this.CurrentDisplayID = DisplayID.kSM_MainDisplay;
        }
    }
}
