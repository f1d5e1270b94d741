/*
 * Shows one icon for each active buff of the local player, laid out in a row under a container.
 * Each frame, Update reads the player's buff type list, creates icons for types 1, 2 and 4 that
 * are present, destroys those that are gone, and places the rest left to right. A pickup event,
 * subscribed in Start and removed in OnDestroy, refreshes the data of icons that already exist.
 */
using UnityEngine;
using game_common.net_msg;

public class GameUIBuffController : MonoBehaviour {

    private DungeonPlayerInfo _playerInfo;
    /// <summary>
    /// Looks up the local player's record by id and caches it, but retries on every access while it
    /// is null, so no icons show until the player exists.
    /// </summary>
    private DungeonPlayerInfo mPlayerInfo
    {
        get
        {
            if(_playerInfo == null)
            {
                _playerInfo = DungeonManager.instance.GetPlayer(PlayerData.instance.playerId);
            }
            return _playerInfo;
        }
    }

    public GameObject buffIconPfb;
    public Transform iconContainer;
    BuffIcon mAddAttackIcon;    // 增加攻击
    BuffIcon mAddMoveSpeedIcon; // 增加移速
    BuffIcon mAddFireSpeedIcon; // 攻击频率增加

    // Use this for initialization
    void Start () {
        PlayerTankController.OnMainPlayerPickupDropItem += OnPickupDropItem;
    }

    void OnDestroy()
    {
        PlayerTankController.OnMainPlayerPickupDropItem -= OnPickupDropItem;
    }

    /// <summary>
    /// Only refreshes icons that Update has already created; other types, or types with no icon
    /// yet, are ignored here and left to the next Update.
    /// </summary>
    void OnPickupDropItem(uint item)
    {
        if (item == 1u)
        {
            if(mAddAttackIcon != null)
            {
                mAddAttackIcon.SetBuffData(item);
            }
        }else if(item == 4u)
        {
            if (mAddFireSpeedIcon != null)
            {
                mAddFireSpeedIcon.SetBuffData(item);
            }
        }else if(item == 2u)
        {
            if (mAddMoveSpeedIcon != null)
            {
                mAddMoveSpeedIcon.SetBuffData(item);
            }
        }
    }

    void Update()
    {
        bool hasAttack = false;
        bool hasMove = false;
        bool hasShoot = false;
        if (mPlayerInfo != null)
        {
            // Duplicate entries of a type just set the same flag again, so each type gets at most
            // one icon.
            for(int i = 0; i < mPlayerInfo.buf_type.Count; i++)
            {
                uint type = mPlayerInfo.buf_type[i];
                if (type == 1u)
                {
                    hasAttack = true;
                }
                else if(type == 2u)
                {
                    hasMove = true;
                }
                else if(type == 4u)
                {
                    hasShoot = true;
                }
            }
        }


        // Icons go in a fixed order: attack, move speed, fire speed. Each shown icon takes the
        // current x and advances it by 120, so all three sit at 60, 180 and 300, while move speed
        // alone sits at 60.
        float y = -100;
        float posX = 60;
        float posOffsetX = 120;
        if (hasAttack)
        {
            if(mAddAttackIcon == null)
            {
                mAddAttackIcon = CreateIcon();
                mAddAttackIcon.SetBuffData(1u);
            }
            mAddAttackIcon.transform.localPosition = new Vector3(posX, y);
            mAddAttackIcon.AdjustPosition();
            posX += posOffsetX;
        }
        else if (mAddAttackIcon != null)
        {
            Destroy(mAddAttackIcon.gameObject);
            mAddAttackIcon = null;
        }
        if (hasMove)
        {
            if (mAddMoveSpeedIcon == null)
            {
                mAddMoveSpeedIcon = CreateIcon();
                mAddMoveSpeedIcon.SetBuffData(2u);
            }
            mAddMoveSpeedIcon.transform.localPosition = new Vector3(posX, y);
            mAddMoveSpeedIcon.AdjustPosition();
            posX += posOffsetX;
        }
        else if (mAddMoveSpeedIcon != null)
        {
            Destroy(mAddMoveSpeedIcon.gameObject);
            mAddMoveSpeedIcon = null;
        }
        if (hasShoot)
        {
            if (mAddFireSpeedIcon == null)
            {
                mAddFireSpeedIcon = CreateIcon();
                mAddFireSpeedIcon.SetBuffData(4u);
            }
            mAddFireSpeedIcon.transform.localPosition = new Vector3(posX, y);
            mAddFireSpeedIcon.AdjustPosition();
            posX += posOffsetX;
        }
        else if (mAddFireSpeedIcon != null)
        {
            Destroy(mAddFireSpeedIcon.gameObject);
            mAddFireSpeedIcon = null;
        }
    }

    BuffIcon CreateIcon()
    {
        GameObject iconGo = GameObject.Instantiate(buffIconPfb) as GameObject;
        // Setting parent this way keeps the world transform, which can alter the local scale, so
        // the scale is reset to one.
        iconGo.transform.parent = iconContainer;
        iconGo.transform.localScale = Vector3.one;
        // Adds a BuffIcon when the prefab has none, so the caller always gets a usable icon.
        BuffIcon icon = iconGo.GetComponent<BuffIcon>();
        if(icon == null)
        {
            icon = iconGo.AddComponent<BuffIcon>();
        }
        return icon;
    }

}
