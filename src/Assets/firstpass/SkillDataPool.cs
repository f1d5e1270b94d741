/*
 * Static skill table with two entries; its last slot is null.
 */
using UnityEngine;
public class SkillDataPool
{
    public static SkillObject[] SkillData = new SkillObject[]{

        new SkillObject(){Type = 1, LockLevel = "S"},
        new SkillObject(){Type = 2, LockLevel = "R"},
        null
    };
}
