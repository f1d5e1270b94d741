/*
 * A UIGrid filled from data: each AddItem clones the hidden Item template as a child, calls Init
 * and then SetData on its GridItem, keeps it in mCells and flags a reposition. ClearItem destroys
 * every clone made so far.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 数据列表: 每个数据由模板 Item 复制出一项 (GridItem), 按 UIGrid 排列
/// </summary>
public class CustomGrid : UIGrid
{
    //列表项模板, 本身隐藏不参与排列
    public GridItem Item;

    private List<GridItem> mCells = new List<GridItem>();

    public GridItem[] CellList
    {
        get { return mCells.ToArray(); }
    }

    void Awake()
    {
        NGUITools.SetActive(Item.gameObject, false);
    }

    public void AddItem(object data)
    {
        GameObject go = NGUITools.AddChild(gameObject, Item.gameObject);
        NGUITools.SetActive(go, true);
        GridItem cell = go.GetComponent<GridItem>();
        cell.Init();
        cell.SetData(data);
        mCells.Add(cell);
        // This only marks the grid for layout; Validate repositions immediately.
        repositionNow = true;
    }

    public void ClearItem()
    {
        foreach (GridItem cell in mCells)
        {
            NGUITools.Destroy(cell.gameObject);
        }
        mCells.Clear();
    }

    //立即重新排列
    public void Validate()
    {
        Reposition();
    }
}
