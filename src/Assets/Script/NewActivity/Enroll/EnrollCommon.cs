/*
 * Shared enrollment constants and state for an activity. ACCEPT_TRUE and ACCEPT_FAIL share the
 * value 1 but belong to separate code sets.
 */
using UnityEngine;

public class EnrollCommon {
    //是否接受
    public const int ACCEPT_TRUE = 1;
    public const int ACCEPT_NOT = 2;

    //报名结果
    public const int ACCEPT_SUCCESS = 0;
    public const int ACCEPT_FAIL = 1;

    //活动名比赛时间
    public static string ActivityName1 = "1945";
    public static int[] Activity1TankType = { 1, 2, 3, 4, 5, 6, 9 };
    public static int[] Activity1Time = { 12, 20 };

    public static EnrollState mAction = EnrollState.UnMatching;
}
