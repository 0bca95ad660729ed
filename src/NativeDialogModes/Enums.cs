/*
 * Shared enumerations for movement states, movement paths, cloud flow direction, native dialog
 * modes and post types; they hold only named values.
 */
using UnityEngine;

public enum MovementState
{
    IDLE,
    RUNNING,
    FLYING,
    SHOOTING,
    DEAD,
}

public enum eMoveMethod
{
    LeftRight,
    UpDown,
    CircularXY_Clockwise,
    CircularXY_CounterClockwise,
    CircularXZ_Clockwise,
    CircularXZ_CounterClockwise,
    CircularYZ_Clockwise,
    CircularYZ_CounterClockwise,
};

public enum eCloudFlowBehavior
{
    SwitchLeftRight,
    FlowTheSameWay,
}

namespace NativeDialogModes
{
    public enum eModes
    {
        WEBVIEW_DIALOG_MODE,
        FAST_APP_SWITCH_SHARE_DIALOG,
    };
}

public enum PostType
{
    NONE,
    SCORE,
    STATEMENT,
    RESULT

};
