/*
 * Draws a minimap as one dynamic mesh: each icon (background paper, four direction markers, a
 * flag, one per tank) is a MiniMapItemData quad stored in mMapItemList. Adding or removing an item
 * reallocates the shared vertex, UV, triangle and colour arrays and sets flags so that ReBuild
 * refills them. Each frame, Update runs the zoom animation, then UpdatePlayerPos recentres the map
 * on the local tank and moves, rotates and re-skins the tracked items, then UpdateFlag, then
 * ReBuild pushes the arrays into the Mesh. Tanks come in through GameController's add and remove
 * events after Start has registered the tanks that already exist.
 */
using UnityEngine;
using System.Collections.Generic;
using game_common.net_msg;

[RequireComponent(typeof(UIAtlas))]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class MiniMapController : MonoBehaviour
{
    /// <summary>
    /// Created once in Awake and given to the MeshFilter; ReBuild clears and refills it.
    /// </summary>
    private Mesh mMesh;
    private MeshRenderer mRenderer;
    private UIAtlas mAtlas;

    /// <summary>
    /// Four vertices, four UVs, four colours and six triangle indices per item; RefreshMeshUvVector
    /// reallocates all four arrays on every add or remove.
    /// </summary>
    private Vector3[] mVertices;
    private int[] mTriangles;
    private Color32[] mColors;
    private Vector2[] mUvs;

    /// <summary>
    /// Set only when the item count changes, because the triangle and colour arrays are then
    /// freshly allocated and hold no data.
    /// </summary>
    private bool mNeedRebuildTriangles = false;
    private bool mNeedRebuild = false;

    private Transform mCachedTransform;

    private float mScaleTimer = 0f;
    private readonly float mScaleTime = 0.1f;
    private Vector3 mToScale = Vector3.one;
    private Vector3 mFromScale;
    private bool mIsScaleAnim = false;
    private bool mIsScale = false;

    /// <summary>
    /// Map side length in local units; it sets the collider size, the corner offset in Awake and
    /// where the direction markers sit.
    /// </summary>
    private readonly int mSize = 190;

    /// <summary>
    /// Radius around mCenterPos to which CalculatePosition clamps every item.
    /// </summary>
    private float mRange = 85f;
    /// <summary>
    /// Added to world XZ positions so the local tank lands on mCenterPos; CalculateOffset refreshes
    /// it every frame.
    /// </summary>
    private Vector2 mOffset = Vector2.zero;
    private Vector2 mCenterPos;

    BoxCollider mContainer;
    private BetterList<MiniMapItemData> mMapItemList = new BetterList<MiniMapItemData>();

    private MiniMapItemData mBackground;
    private MiniMapItemData[] mDirection;
    private MiniMapItemData mFlag;

    private PlayerData _mPlayerData;
    private PlayerData mPlayerData { get { 
			if(_mPlayerData == null){
				_mPlayerData = PlayerData.instance;
			}
			return _mPlayerData;
		}}

    private static readonly string MINIMAP_PAPER = "Paper";
    private static readonly string MINIMAP_ICON_ARROR = "Icon-Arrow";
    private static readonly string MINIMAP_ICON_DEFAULT = "Icon-Default";
    private static readonly string MINIMAP_ICON_ENEMY = "Icon-Enemy";
    private static readonly string MINIMAP_ICON_DEAD = "Icon-Death";
    private static readonly string MINIMAP_ICON_FLAG = "Icon_Flag";
    private static readonly string MINIMAP_EAST = "Icon_East";
    private static readonly string MINIMAP_SOUTH = "Icon_South";
    private static readonly string MINIMAP_WEST = "Icon_West";
    private static readonly string MINIMAP_NORTH = "Icon_North";

    /// <summary>
    /// Toggles between scale 1 and scale 2; clicks during a running animation are ignored so the
    /// start scale is never taken mid-lerp.
    /// </summary>
    private void OnClick()
    {
        if (mIsScaleAnim)
        {
            return;
        }
        if (mIsScale)
        {
            mFromScale = mCachedTransform.localScale;
            mToScale = Vector3.one;
        }
        else
        {
            mFromScale = mCachedTransform.localScale;
            mToScale = Vector3.one * 2.0f;
        }
        
        mIsScale = !mIsScale;
        mScaleTimer = 0.0f;
        mIsScaleAnim = true;
    }

    protected virtual void Awake() 
    {
        mCenterPos = new Vector2 (0f, 0f);

        mCachedTransform = transform;

        // With mSize 190 the transform sits at (-95, -95, 0).
        mCachedTransform.localPosition = new Vector3(-mSize * 0.5f, -mSize * 0.5f, 0f);

        mContainer = this.GetComponent<BoxCollider>();
        if (mContainer != null)
        {
            mContainer.size = new Vector3(mSize, mSize, 0);
            mContainer.center = new Vector3(0, 0, 0);
        }

        if (mRenderer == null)
        {
            mRenderer = GetComponent<MeshRenderer>();
        }
        if (mMesh == null)
        {
            mMesh = new Mesh();
            mMesh.hideFlags = (HideFlags.NotEditable | HideFlags.HideAndDontSave);
            mMesh.name = "Mesh";
            mMesh.MarkDynamic();

            MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
            meshFilter.mesh = mMesh;
        }

        if (mAtlas == null)
        {
            mAtlas = gameObject.GetComponent<UIAtlas>();
            mRenderer.material = mAtlas.spriteMaterial;
            // Render queue 4005 is set on the renderer's material instance.
            mRenderer.material.renderQueue = 4005;
        }

        mBackground = AddMapItem(MiniMapItemType.Backgroud, mCenterPos);

       
        mDirection = new MiniMapItemData[4];
        // 190 * 0.5 - 14 = 81, so the markers sit 81 units from the centre, inside the 85-unit
        // clamp radius.
        float max = mSize * 0.5f - 14.0f;
        Vector2 east = new Vector2(0, max);
        Vector2 south = new Vector2(0, -max);
        Vector2 west = new Vector2(-max, 0);
        Vector2 north = new Vector2(max, 0);
        // Direction IDs 0 to 3 are what GetItemSpriteName uses to choose each marker's sprite; ID
        // 0 sits at (+81, 0) and ID 3 at (0, +81).
        mDirection[0] = AddMapItem(MiniMapItemType.Direction, (uint)0, 0, north,null);
        mDirection[1] = AddMapItem(MiniMapItemType.Direction, (uint)1, 0, south, null);
        mDirection[2] = AddMapItem(MiniMapItemType.Direction, (uint)2, 0, west, null);
        mDirection[3] = AddMapItem(MiniMapItemType.Direction, (uint)3, 0, east, null);
    }

    private void Start()
    {
        UpdateFlag();

        // Tanks already in the game are added before subscribing, so none are missed; a GameObject
        // without a TankController is skipped.
        foreach (var element in GameController.instance.mMapTank)
        {
            GameObject obj = element.Value;
            TankController ctl = obj.GetComponent<TankController>();
            if (ctl == null)
            {
                continue;
            }
            OnTankAdd(ctl.SyncPlayerInfo.player_id == mPlayerData.playerId, ctl.SyncPlayerInfo, obj);
        }
        
        GameController.instance.OnAddListener += OnTankAdd;
        GameController.instance.OnRemoveListener += OnTankRemove;
    }

    private void OnDestroy()
    {
        // GameController.instance can already be gone during teardown, so unsubscription is
        // skipped in that case.
        if (GameController.instance != null)
        {
            GameController.instance.OnAddListener -= OnTankAdd;
            GameController.instance.OnRemoveListener -= OnTankRemove;
        }
    }

    /// <summary>
    /// Creates the flag item when CenterFlag.Instance appears, moves it while it exists, and
    /// removes it when the instance is gone.
    /// </summary>
    private void UpdateFlag()
    {
        if (CenterFlag.Instance != null)
        {
            Vector3 unitPos = CenterFlag.Instance.CacheTransform.position;
            Vector2 unit2DPos = new Vector2(unitPos.x, unitPos.z);
            if (mFlag == null)
            {
                mFlag = AddMapItem(MiniMapItemType.Flag, CalculatePosition(unit2DPos));
            }
            else
            {
                mFlag.Pos = CalculatePosition(unit2DPos);
            }
            
        }
        else
        {
            if (mFlag != null)
            {
                RemoveMapItem(mFlag);
                mFlag = null;
            }
        }
    }

    private void OnTankAdd(bool isMyTank, DungeonPlayerInfo info, GameObject obj)
    {
        Vector3 unitPos = obj.transform.position;
        Vector2 unit2DPos = new Vector2(unitPos.x, unitPos.z);
        if (isMyTank)
        {
            // For the local tank the offset is set before CalculatePosition runs, so that tank is
            // placed exactly at mCenterPos.
            mOffset = mCenterPos - unit2DPos;
        }

        AddMapItem(MiniMapItemType.Tank, info.player_id, info.camp, CalculatePosition(unit2DPos), obj);
    }

    /// <summary>
    /// FindMapItemData returns null for an unknown player, and RemoveMapItem ignores null, so
    /// removing an untracked tank does nothing.
    /// </summary>
    private void OnTankRemove(uint iPlayerId, GameObject obj)
    {
        MiniMapItemData item = FindMapItemData(MiniMapItemType.Tank, iPlayerId);
        RemoveMapItem(item);
    }

    private MiniMapItemData FindMapItemData(MiniMapItemType type, uint itemID)
    {
        var itemCounts = mMapItemList.size;
        for (var i = 0; i < itemCounts; ++i)
        {
            var item = mMapItemList[i];
            if (item.Type == type && item.ItemID == itemID)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Runs every frame and always sets mNeedRebuild, so the mesh is rebuilt each frame.
    /// </summary>
    private void UpdatePlayerPos()
    {
        CalculateOffset();
        for (int index = 0; index < mMapItemList.size; ++index)
        {
            MiniMapItemData item = mMapItemList[index];
            if (item.RelativeObj != null)
            {
                Vector3 unitPos = item.RelativeObj.transform.position;
                Vector2 unit2DPos = new Vector2(unitPos.x, unitPos.z);
                item.Pos = CalculatePosition(unit2DPos);

                // Tank items pick their icon from visibility and death state; InitUvs returns
                // early when the name is unchanged, so calling it each frame is cheap.
                if (item.PlayerController != null)
                {
                    if (item.PlayerController.Visible == false)
                    {
                        item.InitUvs(mAtlas, string.Empty);
                    }
                    else if (item.PlayerController.isDead)
                    {
                        item.InitUvs(mAtlas, MINIMAP_ICON_DEAD);
                    }
                    else
                    {
                        item.InitUvs(mAtlas, GetItemSpriteName(item.Type, item.ItemID, item.Camp));
                    }
                }
                else
                {
                    item.InitUvs(mAtlas, GetItemSpriteName(item.Type, item.ItemID, item.Camp));
                }

                // When the local tank's yaw changes, the map transform is rotated by the yaw while
                // the background, flag and direction quads get the opposite angle, so those quads
                // keep their on-screen orientation while item positions turn with the map.
                if (item.Type == MiniMapItemType.Tank && item.ItemID == mPlayerData.playerId)
                {
                    float tmp = item.RelativeObj.transform.localEulerAngles.y;
                    if (!Mathf.Approximately(-tmp,item.angle))
                    {
                        item.angle = -tmp;
                        mBackground.angle = -tmp;
                        if (mFlag != null)
                        {
                            mFlag.angle = -tmp;
                        }
                        for (int i = 0; i < mDirection.Length; i++ )
                        {
                            mDirection[i].angle = -tmp;
                        }
                        mCachedTransform.localRotation = Quaternion.Euler(0f,0f,tmp);
                    }
                }
                // Every tracked item, the local tank included, is drawn rotated by the negative of
                // its own yaw.
                item.angle = -item.RelativeObj.transform.localEulerAngles.y;
            }
           
        }
        mNeedRebuild = true;
    }

    /// <summary>
    /// Stops at the first tank whose ID matches the local player; if none is found, mOffset keeps
    /// its previous value.
    /// </summary>
    private void CalculateOffset()
    {
        for (int index = 0; index < mMapItemList.size; ++index)
        {
            MiniMapItemData item = mMapItemList[index];
            if (item.RelativeObj != null)
            {
                if (item.Type == MiniMapItemType.Tank && item.ItemID == mPlayerData.playerId)
                {
                    Vector3 unitPos = item.RelativeObj.transform.position;
                    Vector2 unit2DPos = new Vector2(unitPos.x, unitPos.z);
                    mOffset = mCenterPos - unit2DPos;
                    break;
                }
            }
           
        }
    }

    /// <summary>
    /// Example: world (10, 200) with offset (-10, -20) gives (0, 180); its distance 180 exceeds 85,
    /// so it is pulled back along the same direction to (0, 85).
    /// </summary>
    private Vector2 CalculatePosition(Vector2 pos)
    {
        pos += mOffset;
        float dis = Vector2.Distance(mCenterPos, pos);
        if (dis > mRange)
        {
            Vector2 origin = pos - mCenterPos;
            origin.Normalize();
            return mCenterPos + origin * mRange;
        }
        return pos;
    }

    private string GetItemSpriteName(MiniMapItemType type, uint itemID, uint camp)
    {
        string spriteName = string.Empty;
        if (type == MiniMapItemType.Tank)
        {
            if (itemID == mPlayerData.playerId)
            {
                spriteName = MINIMAP_ICON_ARROR;
            }
            else if (camp != mPlayerData.myCamp || camp == 0)
            {
                spriteName = MINIMAP_ICON_ENEMY;
            }
            else
            {
                spriteName = MINIMAP_ICON_DEFAULT;
            }
        }
        else if (type == MiniMapItemType.Direction)
        {
            if (itemID == 0)
            {
                spriteName = MINIMAP_EAST;
            }
            else if (itemID == 1)
            {
                spriteName = MINIMAP_SOUTH;
            }
            else if (itemID == 2)
            {
                spriteName = MINIMAP_WEST;
            }
            else if (itemID == 3)
            {
                spriteName = MINIMAP_NORTH;
            }
            else
            {
                spriteName = MINIMAP_ICON_DEFAULT;
            }
        }
        else if (type == MiniMapItemType.Backgroud)
        {
            spriteName = MINIMAP_PAPER;
        }
        else if (type == MiniMapItemType.Flag)
        {
            spriteName = MINIMAP_ICON_FLAG;
        }
        else
        {
            spriteName = MINIMAP_ICON_DEFAULT;
        }
        return spriteName;
    }

    private MiniMapItemData AddMapItem(MiniMapItemType type, Vector2 pos)
    {
        // Items that are not tied to a player get ID 0 and camp 0.
        return AddMapItem(type, (uint)0, (uint)0, pos);
    }

    private MiniMapItemData AddMapItem(MiniMapItemType type, uint itemID, uint camp, Vector2 pos, GameObject obj = null)
    {
        var item = new MiniMapItemData();
        item.Type = type;
        item.ItemID = itemID;
        item.Camp = camp;
        item.InitUvs(mAtlas, GetItemSpriteName(type, itemID, camp));
        item.Pos = pos;
        item.RelativeObj = obj;

        // New items go at the end of the list, so their quad starts at the last four slots: the
        // third item gets VertIndex 8.
        mMapItemList.Add(item);
        var size = mMapItemList.size;

        // The arrays are reallocated empty, so both flags below must be set for ReBuild to refill
        // triangles, colours, vertices and UVs.
        RefreshMeshUvVector(size);

        item.VertIndex = size * 4 - 4;
        item.UvIndex = size * 4 - 4;

        mNeedRebuildTriangles = true;
        mNeedRebuild = true;

        return item;
    }

    private void UpdateMapItem(MiniMapItemData item, Vector2 pos)
    {
        item.Pos = pos;
        mNeedRebuild = true;
    }

    private void RemoveMapItem(MiniMapItemData item)
    {
        if (item == null)
        {
            return;
        }
        // Removing an item shifts later items down, so every remaining item is reindexed to i * 4
        // to match the new, smaller arrays.
        mMapItemList.Remove(item);
        var size = mMapItemList.size;

        RefreshMeshUvVector(size);

        for (var i = 0; i < size; ++i)
        {
            var tempItem = mMapItemList[i];
            tempItem.VertIndex = i * 4;
            tempItem.UvIndex = i * 4;
        }

        mNeedRebuild = true;
        mNeedRebuildTriangles = true;
    }

    private void ClearAllItem()
    {
        mMapItemList.Clear();

        // With null vertices, ReBuild's triangle loop runs zero times and the mesh is only
        // cleared.
        mVertices = null;
        mUvs = null;
        mTriangles = null;

        mNeedRebuild = true;
    }

    private void RefreshMeshUvVector(int iSize)
    {
        mVertices = new Vector3[iSize * 4];
        mUvs = new Vector2[iSize * 4];
        mTriangles = new int[iSize * 6];
        mColors = new Color32[iSize * 4];
    }

    /// <summary>
    /// Triangles are only regenerated after a count change; vertices and UVs are rewritten for
    /// every item on every call.
    /// </summary>
    private void ReBuild()
    {
        mNeedRebuild = false;

        if (mNeedRebuildTriangles)
        {
            mNeedRebuildTriangles = false;

            int remainTriangeIndex = 0;
            int length = 0;
            if (mVertices != null)
            {
                length = mVertices.Length;
            }
            int[] tempTriangles = mTriangles;
            // Each quad's four vertices form two triangles, (0, 1, 2) and (2, 3, 0), relative to
            // its start index.
            for (int index = 0; index < length; index += 4)
            {
                tempTriangles[remainTriangeIndex++] = index;
                tempTriangles[remainTriangeIndex++] = index + 1;
                tempTriangles[remainTriangeIndex++] = index + 2;

                tempTriangles[remainTriangeIndex++] = index + 2;
                tempTriangles[remainTriangeIndex++] = index + 3;
                tempTriangles[remainTriangeIndex++] = index;
            }

            const byte alpha = 255;
            var color = new Color32(alpha, alpha, alpha, alpha);

            var colorItemCount = mColors.Length;
            for (var i = 0; i < colorItemCount; ++i)
            {
                mColors[i] = color;
            }
        }

        var itemCounts = mMapItemList.size;
        for (var i = 0; i < itemCounts; ++i)
        {
            var item = mMapItemList[i];
            item.WriteBuf(mVertices, mUvs);
        }

        // The mesh is cleared before assignment so the new vertex count never conflicts with the
        // old triangle indices.
        mMesh.Clear();
        if (mVertices != null)
        {
            mMesh.vertices = mVertices;
            mMesh.triangles = mTriangles;
            mMesh.uv = mUvs;
            mMesh.colors32 = mColors;
        }
    }

    private void Update()
    {
        // Lerp over mScaleTime: 0.05 s into a zoom from 1 to 2 gives scale 1.5; once the timer
        // reaches 0.1 s the target scale is set exactly.
        if (mIsScaleAnim)
        {
            mScaleTimer += Time.deltaTime;
            if (mScaleTimer < this.mScaleTime)
            {
                Vector3 scale = Vector3.Lerp(mFromScale, mToScale, mScaleTimer/mScaleTime);
                mCachedTransform.localScale = scale;
            }
            else
            {
                mIsScaleAnim = false;
                mCachedTransform.localScale = mToScale;
            }
        }

        UpdatePlayerPos();

        UpdateFlag();

        if (mNeedRebuild)
        {
            ReBuild();
        }
    }
}
