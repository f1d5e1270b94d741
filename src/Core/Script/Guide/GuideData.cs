/*
 * A component holding one guide entry's text and its display style.
 */
using UnityEngine;

public class GuideData : MonoBehaviour {
    public string Content;
    public GuideType Type;
}

// 引导的显示方式(NewPlayerGuideInfo.Type: 1 对话框, 2 左提示, 3 右提示)
public enum GuideType { Dialog = 1, LeftTip, RightTip }
