/*
 * Declares the numeric codes for input events and remote-control and annotation commands, along
 * with the delegate signatures through which that feature reports events to, or queries, the
 * hosting code.
 */
namespace WpfControlLibrary
{
    /// <summary>
    /// Human Interface Action
    /// </summary>
    public enum HIDAction : int
    {
        /// <summary>
        /// Every value is set explicitly, so casting to int yields exactly these codes; changing
        /// one alters the meaning of any code already exchanged or stored.
        /// </summary>
        MOUSE_MOVE = 0,
        MOUSE_LEFT_BUTTON_DOWN = 1,
        MOUSE_LEFT_BUTTON_UP = 2,
        MOUSE_RIGHT_BUTTON_DOWN = 3,
        MOUSE_RIGHT_BUTTON_UP = 4,
        MOUSE_MIDDLE_BUTTON_DOWN = 5,
        MOUSE_MIDDLE_BUTTON_UP = 6,
        MOUSE_WHEEL = 7,
        KEYBOARD_KEYDOWN = 8,
        KEYBOARD_KEYUP = 9,
        RC_PGUP = 10,
        RC_PGDN = 11,
        RC_SLIDESHOW = 12,
        KEYBOARD_SPECIAL_KEYDOWN = 13,
        KEYBOARD_SPECIAL_KEYUP = 14,
        MOUSE_DOUBLE_CLICK = 15,
        TOUCH_MOVE = 16,
        TOUCH_DOWN = 17,
        TOUCH_UP = 18,
        TX_REVERSECTL_MODE_VIRTUAL_CONTROL = 19,
        TX_REVERSECTL_MODE_ANNOTATOR = 20,
        TX_REVERSECTL_COMMAND_UNDO = 21,
        TX_REVERSECTL_COMMAND_CLEAR = 22,
        TX_REVERSECTL_COMMAND_DRAWING_COLOR_ASSIGN = 23,
        TX_REVERSECTL_COMMAND_COLLABSPOT_MODE = 24,
        TX_REVERSECTL_COMMAND_AVANOTE_MODE = 25,
        TX_REVERSECTL_COMMAND_EXIT = 26,
        TX_REVERSECTL_MODE_ZOOM = 27,
        TX_REVERSECTL_COMMAND_MULTICAST_REMOTE_ERASER = 28,
        TX_REVERSECTL_COMMAND_PEER_DEVICE_ID_HASH_ASSIGN = 29,
        TX_REVERSECTL_COMMAND_SET_ANNOTATOR_COLOR = 30,
        TX_REVERSECTL_COMMAND_SET_MATRIX_ANNOTATOR = 31,
        /// <summary>
        /// These two sit apart at 254 and 255, leaving 32 to 253 unassigned.
        /// </summary>
        ACTION_ENABLE = 0xFE,
        ACTION_DISABLE = 0xFF,
    }

    public enum AnnotationCmd : int
    {
        /// <summary>
        /// Only the first member is numbered, and the rest follow as 1 to 4, so inserting a member
        /// shifts every later code.
        /// </summary>
        eHome = 0,
        eFullScreen,
        eUndo,
        eQuit,
        eTrash,
    }
    /// <summary>
    /// The tool commands that PaintWindow sends through OnAnnotationAction: Pen with 0 for the pen
    /// or 1 for the eraser, PenColor with the colour as 0xRRGGBB. The host forwards the action as
    /// an HIDAction code, and no file fixes these numbers, so they take the codes of the same
    /// meaning: the annotator mode and the set-annotator-colour command.
    /// </summary>
    public enum AnnotationTools : int
    {
        Pen = (int)HIDAction.TX_REVERSECTL_MODE_ANNOTATOR,
        PenColor = (int)HIDAction.TX_REVERSECTL_COMMAND_SET_ANNOTATOR_COLOR,
    }
    /// <summary>
    /// action is a plain int rather than HIDAction, so callers cast between the two.
    /// </summary>
    public delegate void AnnotationEvtHandler(int action, uint param);
    public delegate void StrokeEvtHandler(double posX, double posY);
    public delegate void AnnotationMode(bool Start);
    public delegate void AnnotationWindowHidenEvent();
    public delegate void Collabspot_Mode(bool bEnable);
    public delegate string GetStringResource(string key);
    public delegate uint GetDrawColorCode();
    public delegate bool SupportReverseCtrl();
    public delegate bool BlockLeftSideCtrl();
    public delegate void OnAnnotationUndo();
    public delegate void OnAnnotationClear();
}
