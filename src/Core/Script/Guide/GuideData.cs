using UnityEngine;

public class GuideData : MonoBehaviour {
    public string Content;
    public GuideType Type;
}
