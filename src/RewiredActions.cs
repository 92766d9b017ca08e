/*
 * Collects, as constants, the action names used to query Rewired input: flight controls,
 * targeting, view, game functions and menu navigation.
 */
using UnityEngine;

///
/// Must match Rewired actions
///

public class RewiredActions
{
    /// <summary>
    /// The strings must be spelled exactly as the action names, for example "Vertical mov" with a
    /// lowercase m.
    /// </summary>
    public const string CLOCHE_AXIS_X = "Horizontal Mov";
    public const string CLOCHE_AXIS_Y = "Vertical mov";
    public const string THROTTLE = "Throttle";
    public const string LEFT_RUDDER = "Left Rudder";
    public const string RIGHT_RUDDER = "Right Rudder";

    /// <summary>
    /// Switches between targets.
    /// </summary>
    public const string CHANGE_TARGET = "Change target";

    /// <summary>
    /// Axes for turning the view, plus a reset action.
    /// </summary>
    public const string VIEW_ROTATION_AXIS_X = "Look Horiz";
    public const string VIEW_ROTATION_AXIS_Y = "Look Vert";
    public const string VIEW_RESET = "View reset";

    /// <summary>
    /// Button actions for game and aircraft functions; on/off actions toggle a state.
    /// </summary>
    public const string PAUSE = "Pause";
    public const string CHANGE_VIEW = "Change view";
    public const string MAP = "Map on/off";
    public const string CATAPULT = "Catapult";
    public const string LANDING_GEAR = "Landing gear on/off";
    public const string BRAKE = "Brake";
    public const string FLAPS_UP = "Flaps up";
    public const string FLAPS_DOWN = "Flaps down";
    public const string WINGS = "Wings";
    public const string VERTICAL_MOTOR = "Vert. engine";
    public const string CENTER_VIEW = "Center view";
    public const string REFUEL = "Refuel";
    public const string TIME_ACCELERATION = "Time acceleration";

    /// <summary>
    /// Menu navigation actions, separate from the flight controls above.
    /// </summary>
    public const string UI_SUBMIT = "UISubmit";
    public const string UI_CANCEL = "UICancel";
    public const string UI_LEFT = "UILeft";
    public const string UI_RIGHT = "UIRight";
    public const string UI_UP = "UIUp";
    public const string UI_DOWN = "UIDown";
}
