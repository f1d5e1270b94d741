/*
 * Holds one minimap icon: its kind, owner ID, camp, position, angle and the sprite rectangle it
 * draws with, plus an optional tracked GameObject. InitUvs looks up the sprite's size and UV
 * rectangle in an atlas and keeps them in static dictionaries keyed by sprite name, so items
 * sharing a sprite share the arrays. WriteBuf then writes the item's rotated quad into the
 * controller's shared arrays at VertIndex and UvIndex.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniMapItemData
{
    public MiniMapItemType Type;
    public uint ItemID;
    public uint Camp;
    private TankController _PlayerCtl;
    /// <summary>
    /// Filled by the RelativeObj setter; assigning null leaves the previous controller in place.
    /// </summary>
    public TankController PlayerController { get { return _PlayerCtl; } }

    private PlayerData _mPlayerData;
    private PlayerData mPlayerData {
		get {
			if(_mPlayerData == null){
				_mPlayerData = PlayerData.instance;
			}
			return _mPlayerData;
		}
	}
    
    private GameObject _relativeObj;
    public GameObject RelativeObj 
    {
        get
        {
            return _relativeObj;
        }
        set
        {
            _relativeObj = value;
            if (value != null)
            {
               _PlayerCtl  = value.GetComponent<TankController>();
            }
        }
    }

    public Vector2 Pos;
    /// <summary>
    /// Per-sprite arrays read at mAniIndex; x is half the sprite width, y is the full height.
    /// </summary>
    public Vector2[] Dimensions;
    /// <summary>
    /// Each entry packs a UV rectangle as (xMin, xMax, yMin, yMax).
    /// </summary>
    public Vector4[] Uvs;

    public int VertIndex;
    public int UvIndex;

    public float angle;

    private int mAniIndex = 0;

    /// <summary>
    /// Shared by all items, so each sprite name is resolved against the atlas at most once for the
    /// whole program.
    /// </summary>
    private static Dictionary<string, Vector4[]> mAniUvs = new Dictionary<string, Vector4[]>();
    private static Dictionary<string, Vector2[]> mAniDims = new Dictionary<string, Vector2[]>();

    private string mSpriteName;

    public void InitUvs(UIAtlas atlas, string NamePrefix)
    {
        if (mSpriteName == NamePrefix)
        {
            return;
        }

        mSpriteName = NamePrefix;

		mAniUvs.TryGetValue(NamePrefix, out Uvs);
        mAniDims.TryGetValue(NamePrefix, out Dimensions);

        if (Uvs == null || mAniDims == null)
        {
            Vector4[] uvs = new Vector4[1];
            Vector2[] dims = new Vector2[1];

            var cSprite = atlas.GetSprite(NamePrefix);
            // If the atlas lacks the sprite, the arrays keep zero vectors and the quad collapses
            // to a point.
            if (cSprite != null)
            {
                Rect uvRect = new Rect();
                uvRect.Set(cSprite.x, cSprite.y, cSprite.width, cSprite.height);
                var tx = atlas.texture;
                uvRect = NGUIMath.ConvertToTexCoords(uvRect, tx.width, tx.height);
                dims[0] = new Vector2(cSprite.width * 0.5f, cSprite.height);
                uvs[0] = new Vector4(uvRect.xMin, uvRect.xMax, uvRect.yMin, uvRect.yMax);
            }

            Uvs = uvs;
            Dimensions = dims;

            mAniUvs.Add(NamePrefix, Uvs);
            mAniDims.Add(NamePrefix, Dimensions);
        }
    }

    public void WriteBuf(Vector3[] vertices, Vector2[] uvBuf)
    {
        Vector2 demension = Dimensions[mAniIndex];
        float width = demension.x;
        float height = demension.y;

        // Depth grows with Pos.y and the local tank gets 100 more: Pos.y = -40 gives z 1240, or
        // 1340 for the local tank.
        float z = 1280 + Pos.y;
        if (Type == MiniMapItemType.Tank &&  ItemID == mPlayerData.playerId)
        {
            z += 100;
        }
         
        Quaternion rot = Quaternion.Euler(0, 0, angle);

        // Corners go bottom-left, top-left, top-right, bottom-right; spanning plus or minus width
        // and half the height makes the quad the sprite's pixel size.
        Vector3 v3 = new Vector3(-width, -height * 0.5f, 0);
        v3 = rot * v3;
        v3.x += Pos.x;
        v3.y += Pos.y;
        v3.z += z;
        vertices[VertIndex] = v3;

        v3 = new Vector3(-width, height * 0.5f, 0);
        v3 = rot * v3;
        v3.x += Pos.x;
        v3.y += Pos.y;
        v3.z += z;
        vertices[VertIndex + 1] = v3;

        v3 = new Vector3(width, height * 0.5f, 0);
        v3 = rot * v3;
        v3.x += Pos.x;
        v3.y += Pos.y;
        v3.z += z;
        vertices[VertIndex + 2] = v3;

        v3 = new Vector3(width, -height * 0.5f, 0);
        v3 = rot * v3;
        v3.x += Pos.x;
        v3.y += Pos.y;
        v3.z += z;
        vertices[VertIndex + 3] = v3;

        Vector4 uv = Uvs[mAniIndex];
        // UVs follow the same corner order as the vertices.
        Vector2 v2 = new Vector2 (uv.x, uv.z);
        uvBuf[UvIndex] = v2;

        v2 = new Vector2(uv.x, uv.w);
        uvBuf[UvIndex + 1] = v2;

        v2 = new Vector2(uv.y, uv.w);
        uvBuf[UvIndex + 2] = v2;

        v2 = new Vector2(uv.y, uv.z);
        uvBuf[UvIndex + 3] = v2;
    }
}
