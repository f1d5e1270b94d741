/*
 * Switches scenes through a shared singleton. FadeAndLoadLevel ignores toMain and type and loads
 * at once through LoadLevel, with no fade.
 */
using UnityEngine;

/// <summary>
/// 切换场景
/// </summary>
public class LoadingScene
{
    public enum LoadType
    {
        Common,
    }

    public static LoadingScene Instance
    {
        get { return NSingleton.GetScriptSingleton<LoadingScene>(); }
    }

    public void LoadLevel(string level)
    {
        Application.LoadLevel(level);
    }

    /// <summary>
    /// 淡出后切换场景 (toMain: 从战斗或教学回到主界面)
    /// </summary>
    public void FadeAndLoadLevel(string level, bool toMain, LoadType type)
    {
        LoadLevel(level);
    }
}
