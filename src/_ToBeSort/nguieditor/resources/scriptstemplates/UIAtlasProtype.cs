using UnityEngine;

/// <summary>
/// UI atlas protype.
/// </summary>
public class UIAtlasProtype : MonoBehaviour
{
    /// <summary>
    /// ProtypePool.GetAtlas reads these from the instantiated AtlasPool prefab. A field left unset
    /// makes that call return null.
    /// </summary>
    [SerializeField]
    public UIAtlas CoatAtlas;
    [SerializeField]
    public UIAtlas IconAtlas;
    [SerializeField]
    public UIAtlas CoatAtlas2;
}
