/*
 * Numeric ids for the new-player guide steps, matching the step values carried in
 * MsgPlayerGuideStep. iCurrentStep and iTempStep are the static state that NewPlayerGuideManager
 * reads and writes.
 */
using UnityEngine;

public class GuideCommon {
    public static readonly int PLAYER_NAME_MSG = 1;
    public static readonly int PLAYER_NAME_TIP = 2;

    public static readonly int STRENGTH_MSG = 3;
    public static readonly int STRENGTH_TIP = 4;
    public static readonly int STRENGTH_PART_MSG = 5;
    public static readonly int STRENGTH_INFO_MSG = 6;
    public static readonly int SELECT_PART_MSG = 7;
    public static readonly int SELECT_ONE_PART_MSG = 8;
    public static readonly int STRENGTH_FIRST_MSG = 9;
    public static readonly int STRENGTH_SECOND_MSG = 10;
    public static readonly int STRENGTH_MATERIAL = 11;
    public static readonly int BATLE_SELECT_TIP = 12;
    public static readonly int BATLE_TEAM_MSG = 13;
    public static readonly int BATLE_ACCOUNT_MSG = 14;
    public static readonly int CONTINUE_SET_PART = 15;
    public static readonly int STRENGTH_THREE_MSG = 16;

    public static readonly int TANK_UNLOCK_MSG = 17;
    public static readonly int RETURN_MAIN_UI = 18;

    public static readonly int TANK_GARAGE_MSG = 19;
    public static readonly int TANK_LOCKBREAK_MSG = 20;
    public static readonly int TANK_BUY_MSG = 21;
    public static readonly int TANK_BUY_BACK = 22;
    public static readonly int RETURN_MAIN_UI2 = 23;

    public static readonly int SELECT_FIGHT_TIP = 24;
    public static readonly int SELECT_MELLE_MSG = 25;
    /// <summary>
    /// MAX_STEP is mutable and equals GUIDE_END_MSG, and the manager treats any server step above
    /// it as the guide being finished.
    /// </summary>
    public static int MAX_STEP = 26;

    public static readonly int GUIDE_END_MSG = 26;

    public static int iCurrentStep = 0;
    /// <summary>
    /// A nonzero value marks a redirected special step, and it blocks automatic advancing on
    /// completion.
    /// </summary>
    public static int iTempStep = 0;
}
