/*
 * Runs a tank battle scene. One controller, published through the static instance property in
 * Start, keeps tanks in mMapTank keyed by player id and scene hit objects in mMapItems keyed by
 * ids numbered from 1. Network handlers call AddPlayer, RemovePlayer, OnFrameSync and
 * UpdateSyncData. These place tanks at born places or at positions unpacked from the message,
 * forward sync data to tank components and raise the add and remove delegates. Positions and
 * directions travel in a compact form whose scale comes from the terrain measured in Start, so
 * Start must run before any conversion. Targeting helpers combine physics raycasts with distance
 * and facing checks over the same tank map.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using game_common.net_msg;

public class GameController : MonoBehaviour {
    public GameObject MyTankObj;
    public GameObject OtherTankObj;
    public GameObject RobotTankObj;
    public GameObject RobotFixedTankObj;
    public GameObject[] RoadPoints;
    public Vector3 RoadCenter = Vector3.zero;
    public GameObject RoadCenterObj;

    /// <summary>
    /// Local player's id, copied from PlayerData in Start; AddPlayer compares both player_id and
    /// controll_id against it to choose the prefab.
    /// </summary>
    private uint mMyId;

    private GameObject myTank;
    /// <summary>
    /// Keyed by player_id. AddPlayer uses Dictionary.Add, so a second AddPlayer for the same id
    /// throws.
    /// </summary>
    public Dictionary<uint, GameObject> mMapTank = new Dictionary<uint, GameObject>();
    public Dictionary<uint, GameObject> mMapItems = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Maps a born place number, parsed from a child name under BornPlace, to that place's
    /// candidate spawn transforms.
    /// </summary>
    private Dictionary<int, List<Transform>> mMapBornPlace;    
    /// <summary>
    /// Stays 8 unless Start finds the BornPlace parent and replaces it with its child count;
    /// InitTankPos maps larger indices to 1.
    /// </summary>
    private int BornPlaceNum = 8;

    public OnTankAdd OnAddListener;
    public OnTankRemove OnRemoveListener;

    public delegate void OnTankAdd(bool isMyTank, DungeonPlayerInfo info, GameObject obj);
    public delegate void OnTankRemove(uint iPlayerId, GameObject obj);

    private GameUIController mGameUI;
    private DropItemController mDropItemCtl;    
    /// <summary>
    /// Valid only after Start has fetched the DropItemController; before that mDropItemCtl is null.
    /// </summary>
    public List<DropItem> DropItems {
        get {
            return mDropItemCtl.DropItems;
        }
    }

    public static GameController instance {
        get {
            return s_instance;
        }
    }

    /// <summary>
    /// Done in Awake so the UI exists before AddPlayer asks it for hp bars. A root GameUI object
    /// already in the scene is reused; otherwise the prefab is instantiated.
    /// </summary>
    private void Awake() {
        if (mGameUI == null) {
            GameObject uiObj = GameObject.Find("/GameUI");
            if (uiObj == null) {
                uiObj = Instantiate(Resources.Load<GameObject>("Prefabs/GameUI")) as GameObject;
            }
            mGameUI = uiObj.GetComponent<GameUIController>();
        }
    }

    /// <summary>
    /// Filled in Start from the first Terrain found; m_vTerrainUnit holds compressed units per
    /// world unit on x and z.
    /// </summary>
    private Vector3 m_vTerrainSize;
    private Vector3 m_vTerrainPos;
    private Vector3 m_vTerrainUnit;

    private bool mIsOptimize = false;

    private GameObject[] mObjs;
    /// <summary>
    /// Searched on first access and then cached, so objects tagged later are not picked up.
    /// </summary>
    public GameObject[] OptimizeObjects {
        get {
	        if (mObjs == null) {
	            mObjs = GameObject.FindGameObjectsWithTag(GameUtil.TAG_OPTIMIZE);
	        }
            return mObjs;
        }
    }

    public void Start() {
        // The singleton is only published here, so instance is null until Start has run and again
        // after OnDestroy.
        s_instance = this;

        GameSceneManager.instance.SceneState = GameSceneManager.GameState.GAME;

        mMyId = PlayerData.instance.playerId;

        Terrain terrain = GameObject.FindObjectOfType<Terrain>();
        Vector3 size = terrain.terrainData.size;
        Vector3 pos = terrain.transform.position;
        m_vTerrainPos = pos;
        m_vTerrainSize = size;
        // Spreads m_fTUnit over the terrain extent. For example, with the terrain at x=0 and 1000
        // wide, unit.x = 16380 / 1000 = 16.38.
        m_vTerrainUnit.x = m_fTUnit / (m_vTerrainSize.x - m_vTerrainPos.x);
        m_vTerrainUnit.z = m_fTUnit / (m_vTerrainSize.z - m_vTerrainPos.z);

        mDropItemCtl = GetComponent<DropItemController>();
        mDropItemCtl.init();

        mMapBornPlace = new Dictionary<int, List<Transform>>();
        Transform parent = this.transform.root.FindChild("/BornPlace");
        if (parent != null) {
            BornPlaceNum = parent.childCount;
            for (int idx = 0; idx < parent.childCount; idx++) {
                Transform trans = parent.GetChild(idx);                
                List<Transform> _list = new List<Transform>();
                // A born place with no children is itself the single spawn point. Otherwise each
                // of its children is a candidate, tried in child order by GetBornPosition.
                if (trans.childCount == 0) {
                    _list.Add(trans);
                }
                else {
                    for (int i = 0; i < trans.childCount; i++) {
                        _list.Add(trans.GetChild(i));
                    }
                }
                // Child names must be integers or int.Parse throws, and a repeated number
                // overwrites the earlier list.
                int num = int.Parse(trans.gameObject.name);
                mMapBornPlace[num] = _list;
            }
        }

        // Born places and the drop item controller are ready before the controller is handed to
        // DungeonManager.
        DungeonManager.instance.OnGameControllerStart(this);

        string[] clips = new string[] {
            "Era-TheMass", "hoi2-war2"
        };
        // Random.Range with int bounds excludes the max, so either clip index 0 or 1 can be
        // picked.
        string clip = clips[UnityEngine.Random.Range(0, clips.Length)];
        SoundManager.Instance.PlayMusic(clip);

        // Hit objects get ids 1, 2, 3 and so on, in the order FindObjectsOfType returns them.
        uint iId = 1;
        ObjOnHitController[] column = GameObject.FindObjectsOfType<ObjOnHitController>();
        foreach (var c in column) {
            c.ItemId = iId;
            this.mMapItems.Add(iId, c.gameObject);
            iId++;
        }

        GameObject[] objs = GameObject.FindGameObjectsWithTag("RoadPoint");
        RoadPoints = objs;

        // RoadCenter keeps its inspector value if no road_center object exists.
        RoadCenterObj = GameObject.Find("road_center");
        if (RoadCenterObj != null) {
            RoadCenter = RoadCenterObj.transform.position;
        }
    }

    /// <summary>
    /// A field initializer, so the value is already set when Start uses it.
    /// </summary>
    private float m_fTUnit = 16380f;

    /// <summary>
    /// Returns the first candidate of the group that has no other tank within a squared distance of
    /// 50 (about 7.07 units), skipping the tank being placed. If every candidate is occupied it
    /// falls back to the first one. An unknown index returns the tank's own transform, leaving its
    /// pose unchanged.
    /// </summary>
    private Transform GetBornPosition(GameObject tank, int index) {
        if (!mMapBornPlace.ContainsKey(index)) {
            return tank.transform;
        }
        List<Transform> _list = mMapBornPlace[index];
        for (int i = 0; i < _list.Count; i++) {
            Vector3 pos = _list[i].position;
            bool isAccessable = true;
            foreach (var m in this.mMapTank) {
                GameObject other = m.Value;
                if (tank == other) {
                    continue;
                }
                Vector3 otherPos = other.transform.position;
                Vector3 dir = otherPos - pos;
                float fSqrMagnitude = dir.sqrMagnitude;
                if (fSqrMagnitude < 50) {
                    isAccessable = false;
                    break;
                }
            }
            if (isAccessable) {
                return _list[i];
            }
        }
        return _list[0];
    }

    /// <summary>
    /// Outside the tutorial, the UI start effect plays at 0.5 s and the battle start sound at 2.0
    /// s. In the tutorial only the sound plays, at 1.5 s.
    /// </summary>
    private IEnumerator OnGameStart() {
        if (!TutorialManager.Instance.IsPlayTutorial) {
           yield return new WaitForSeconds(0.5f);
           if (mGameUI != null) {
               mGameUI.PlayGameStart();
           }
        }
        yield return new WaitForSeconds(1.5f);
        SoundManager.Instance.PlayBattleStart();
    }

    /// <summary>
    /// Maps x and z into the compressed range. With the terrain at 0 and unit 16.38, x=500 becomes
    /// 8190. Values below the terrain origin clamp to 0, and y passes through unchanged.
    /// </summary>
    public Vector3 CompressPos(Vector3 vPos) {
        vPos.x = (vPos.x - m_vTerrainPos.x) * m_vTerrainUnit.x;
        vPos.z = (vPos.z - m_vTerrainPos.z) * m_vTerrainUnit.z;
        if (vPos.x < 0) {
            vPos.x = 0;
        }
        if (vPos.z < 0) {
            vPos.z = 0;
        }
        return vPos;
    }

    /// <summary>
    /// Inverse of CompressPos: 0 + 8190 / 16.38 gives 500 again. Values clamped to 0 come back as
    /// the terrain origin.
    /// </summary>
    public Vector3 DecompressPos(Vector3 vPos) {
        vPos.x = m_vTerrainPos.x + vPos.x / m_vTerrainUnit.x;
        vPos.z = m_vTerrainPos.z + vPos.z / m_vTerrainUnit.z;
        return vPos;
    }

    /// <summary>
    /// Normalizes, then shifts x and z from [-1,1] to [0,120]. For example, (1,0,0) becomes x=120,
    /// z=60.
    /// </summary>
    public Vector3 CompressDir(Vector3 vDir) {
        vDir.Normalize();
        vDir.x = (vDir.x + 1) * 60;
        vDir.z = (vDir.z + 1) * 60;
        return vDir;
    }

    /// <summary>
    /// Undoes CompressDir (120 becomes 1, 60 becomes 0) and renormalizes the result.
    /// </summary>
    public Vector3 DecompressDir(Vector3 vDir) {
        vDir.x = vDir.x / 60 - 1;
        vDir.z = vDir.z / 60 - 1;
        vDir.Normalize();
        return vDir;
    }

    /// <summary>
    /// Makes a single Read call into a 165536-byte buffer, then copies exactly the bytes read into
    /// the returned array.
    /// </summary>
    private byte[] ReadFile(string path, string name) {
        FileInfo fi = new FileInfo(path + "//" + name);
        FileStream fs = fi.Open(FileMode.Open);
        byte[] data = new byte[165536];
        int num_read = fs.Read(data, 0, data.Length);
        byte[] realData = new byte[num_read];
        for (int idx = 0; idx < num_read; idx++) {
            realData[idx] = data[idx];
        }
        fs.Close();
        fs.Dispose();
        return realData;
    }

    /// <summary>
    /// Tanks are checked before hit objects, so an id present in both maps resolves to the tank;
    /// unknown ids return null.
    /// </summary>
    public GameObject FindTargetObject(uint iTargetId) {
        if (mMapTank.ContainsKey(iTargetId)) {
            return mMapTank[iTargetId];
        }
        if (mMapItems.ContainsKey(iTargetId)) {
            return mMapItems[iTargetId];
        }
        return null;
    }

    public GameObject FindTankObject(uint tankID) {
        if (mMapTank.ContainsKey(tankID)) {
            return this.mMapTank[tankID];
        }
        return null;
    }

    public GameObject FindMainRole() {
        return FindTankObject(PlayerData.instance.playerId);
    }

    public void ConnectHandler(bool bState) {

    }

    public void Update() {
        // mIsOptimize makes this a one-time switch. Tagged objects are deactivated on the first
        // frame NeedOptimize is true and are not reactivated here.
        if (!mIsOptimize && GameManager.Instance.NeedOptimize) {
            mIsOptimize = true;
            GameObject[] objs = GameObject.FindGameObjectsWithTag(GameUtil.TAG_OPTIMIZE);
            foreach (GameObject obj in objs) {
                obj.SetActive(false);
            }
        }

        // Without player info the scene falls back to the login scene. The load request repeats
        // every frame until the scene changes.
        if (PlayerData.instance.playerInfo != null) {
            GameSceneManager.instance.Update(Time.deltaTime);
        }
        else {
            LoadingScene.Instance.LoadLevel(GameUtil.SCENE_LOGIN);
        }
    }

    private static GameController s_instance = null;
    public void OnDestroy() {
        // Cleared so the static property stops returning this destroyed controller.
        s_instance = null;
        mMapTank.Clear();
        mMapItems.Clear();
        mMapBornPlace.Clear();
    }

    public void AddPlayer(DungeonPlayerInfo kData) {
        GameObject rigidbodyInstance = null;
        GameObject hpBarObj = null;

        // The own tank uses MyTankObj and starts the start sequence. A tank whose controll_id is
        // the local player uses RobotTankObj; other tanks use RobotFixedTankObj in the tutorial,
        // otherwise OtherTankObj. Only non-own tanks get an hp bar, so PlayerController receives
        // null for the own tank.
        if (kData.player_id == mMyId) {
            rigidbodyInstance = (GameObject)Instantiate(MyTankObj);
            StartCoroutine(OnGameStart());
        }
        else {
            if (kData.controll_id == mMyId) {
                rigidbodyInstance = (GameObject)Instantiate(RobotTankObj);
            }
            else if (TutorialManager.Instance.IsPlayTutorial) {
                rigidbodyInstance = (GameObject)Instantiate(RobotFixedTankObj);
            }
            else {
                rigidbodyInstance = (GameObject)Instantiate(OtherTankObj);
            }
            hpBarObj = mGameUI.CreateHpBar();
        }
        rigidbodyInstance.name = kData.name;

        TankController tank = rigidbodyInstance.GetComponent<TankController>();
        tank.InitTankData(kData);
        tank.StartCoroutine("InitStateEffect");

        PlayerController player = rigidbodyInstance.GetComponent<PlayerController>();
        player.InitTankData(hpBarObj);
        GameUtil.SetLayer(rigidbodyInstance, 10);
        // Registered before InitTankPos, which is safe because GetBornPosition skips the tank
        // itself.
        this.mMapTank.Add(kData.player_id, rigidbodyInstance);
        this.InitTankPos(rigidbodyInstance, kData);
        // Listeners see the tank already registered and positioned.
        if (OnAddListener != null) {
            OnAddListener(kData.player_id == mMyId, kData, rigidbodyInstance);
        }
    }

    public void RemovePlayer(uint iPlayerId) {
        if (mMapTank.ContainsKey(iPlayerId)) {
            GameObject obj = mMapTank[iPlayerId];
            // The listener runs before the object is destroyed, so it can still use it. Remove is
            // a no-op for unknown ids.
            if (OnRemoveListener != null) {
                OnRemoveListener(iPlayerId, obj);
            }
            GameObject.DestroyObject(obj);
        }
        mMapTank.Remove(iPlayerId);
    }

    /// <summary>
    /// Ignored unless the sending player's tank exists. Sync data is queued on its
    /// SyncTankController if it has one. When targetid names a known tank, that tank is told it was
    /// hit by this one, with kData.playerid and hit_type.
    /// </summary>
    public void OnFrameSync(DungeonPlayerInfo kPlayer, PlayerFrameSyncInfo kData) {
        if (mMapTank.ContainsKey(kPlayer.player_id)) {
            GameObject tankObj = mMapTank[kPlayer.player_id];
            SyncTankController sync = tankObj.GetComponent<SyncTankController>();
            if (sync != null) {
                sync.AddSyncData(kData);
            }

            if (mMapTank.ContainsKey(kData.targetid)) {
                GameObject targetObj = mMapTank[kData.targetid];
                TankController target = targetObj.GetComponent<TankController>();
                target.OnHitted(tankObj, kData.playerid, kData.hit_type);
            }
        }
    }

    public void UpdateSyncData(DungeonPlayerInfo kPlayer) {
        if (mMapTank.ContainsKey(kPlayer.player_id)) {
            GameObject tankObj = mMapTank[kPlayer.player_id];
            TankController tankController = tankObj.GetComponent<TankController>();
            if (tankController != null) {                
                // A transition into StateNormal re-places the tank through InitTankPos before
                // TankController applies the rest of the data.
                if (kPlayer.state != tankController.State) {                    
                    if (kPlayer.state == TankController.StateNormal) {
                        this.InitTankPos(tankObj, kPlayer);
                    }
                }
                if (tankController.UpdateSyncData(kPlayer)) {
                }
            }
        }
    }

    public void InitTankPos(GameObject tank, DungeonPlayerInfo kData) {
        // A born_place of 0 means the message carries a compressed position and facing. Otherwise
        // the tank spawns at that born place, with numbers above BornPlaceNum falling back to 1
        // and y flattened to 0.
        if (kData.born_place == 0) {
            Vector3 pos = Vector3.zero;
            Vector3 dir = Vector3.zero;
            pos.x = kData.pos_x;
            pos.z = kData.pos_z;
            dir.x = kData.face_x;
            dir.z = kData.face_z;
            pos = this.DecompressPos(pos);
            dir = this.DecompressDir(dir);
            tank.transform.position = pos;
            tank.transform.forward = dir;
        }
        else {
            int index = kData.born_place;
            if (index > BornPlaceNum) {
                index = 1;
            }
            Transform trans = GetBornPosition(tank, index);
            Vector3 pos = trans.position;
            pos.y = 0;
            tank.transform.position = pos;
            Vector3 dir = trans.forward;
            dir.y = 0;
            tank.transform.forward = dir;
        }
        TankController controller = tank.GetComponent<TankController>();
        // Collision is reset after every placement, on both branches.
        controller.ResetCollision();
    }

    /// <summary>
    /// Each tank, the main role included, is shown only if it is within the main role's
    /// SqrViewDistance, which is compared as a squared distance.
    /// </summary>
    public void SetTankVisible(GameObject mainRole) {
        Vector3 pos = mainRole.transform.position;
        TankController currentController = mainRole.GetComponent<TankController>();
        foreach (var m in this.mMapTank) {
            GameObject tank = m.Value;
            TankController controller = tank.GetComponent<TankController>();
            Vector3 otherPos = tank.transform.position;
            Vector3 dir = otherPos - pos;
            float fSqrMagnitude = dir.sqrMagnitude;
            controller.SetTankVisible(fSqrMagnitude <= currentController.SqrViewDistance);
        }
    }

    /// <summary>
    /// Works in two stages. A direct raycast hit on a live, visible, hostile tank wins outright.
    /// Otherwise it picks the nearest live tank within view distance whose facing dot product
    /// exceeds 0.97 (about 14 degrees). Camp 0 treats every tank as hostile, and null is returned
    /// if nothing qualifies.
    /// </summary>
    public GameObject FindTarget(GameObject attacker, Vector3 rayPos) {
        // Starting bound of 1e8 as a squared distance, i.e. 10000 units.
        float fMinMagnitude = 1000 * 100 * 100;
        GameObject target = null;
        Vector3 attackerPos = attacker.transform.position;
        Vector3 attackerForward = attacker.transform.forward;
        TankController attackerTank = attacker.GetComponent<TankController>();
        RaycastHit hit;
        // Layer 13 is excluded from the ray, which reaches at most 1000 units.
        LayerMask layer = 1 << 13;
        layer = ~layer;
        if (Physics.Raycast(rayPos, attackerForward, out hit, 1000, layer)) {            
            GameObject obj = (GameObject)(hit.transform.gameObject);
            TankController controller = obj.GetComponent<TankController>();
            if (controller != null && !controller.isDead && controller.Visible) {
                if (attackerTank.Camp == 0 || attackerTank.Camp != controller.Camp) {
                    return obj;
                }
            }            
        }

        foreach (var m in this.mMapTank) {
            GameObject other = m.Value;
            TankController controller = other.GetComponent<TankController>();
            if (controller.isDead) {
                continue;
            }
            Vector3 otherPos = other.transform.position;
            Vector3 dir = otherPos - attackerPos;
            float fSqrMagnitude = dir.sqrMagnitude;
            if (fSqrMagnitude > attackerTank.SqrViewDistance) {
                continue;
            }
            // The attacker's own offset is zero and normalizes to zero, failing the dot test, so
            // it never picks itself.
            dir.Normalize();
            if (Vector3.Dot(attackerForward, dir) > 0.97 && fSqrMagnitude < fMinMagnitude) {
                if (attackerTank.Camp == 0 || attackerTank.Camp != controller.Camp) {
                    fMinMagnitude = fSqrMagnitude;
                    target = other;
                }
            }
        }
        return target;
    }

    /// <summary>
    /// Returns the hit point when the ray hits a live, visible tank, else Vector3.zero. raycastPos
    /// is updated on any hit, even a non-tank one, but targetTank only when a tank is accepted. In
    /// TEAM battles a non-enemy tank stops the check and returns zero.
    /// </summary>
    public Vector3 CheckTankHit(Vector3 rayPos, float distance, Vector3 rayDirection,  ref Vector3 raycastPos, ref TankController targetTank, out bool rayCenter) {
        Vector3 reflect;
        RaycastHit hit;
        LayerMask layer = 1 << 13;
        layer = ~layer;
        if (Physics.Raycast(rayPos, rayDirection, out hit, 1000, layer)) {
            reflect = hit.point;
            raycastPos = hit.point;
            GameObject obj = (GameObject)(hit.transform.gameObject);
            TankController controller = obj.GetComponent<TankController>();
            if (controller != null && !controller.isDead && controller.Visible) {
                if (DungeonManager.instance.BattleType == BattleType.TEAM && !controller.isEnemy) {
                    rayCenter = false;
                    return Vector3.zero;
                }
                targetTank = controller;
                // In sniper mode rayCenter is true only when the horizontal direction to the
                // target's RaycastPoint is within a dot of 0.9999 of the horizontal ray, about 0.8
                // degrees.
                if (CameraSmoothFollow.Instance.IsSniper) {
                    Vector3 p = controller.playerCtl.RaycastPoint - rayPos;
                    p.y = 0;
                    p.Normalize();
                    rayDirection.y = 0;
                    rayDirection.Normalize();
                    if (Vector3.Dot(p, rayDirection) > 0.9999) {
                        rayCenter = true;
                    }
                    else {
                        rayCenter = false;
                    }
                }
                else {
                    rayCenter = false;
                }
                return reflect;
            }
        }

        reflect = Vector3.zero;
        rayCenter = false;
        return reflect;
    }

    public void AddAirPlane() {   
	    // Ignored until Start has fetched the drop item controller.
	    if (mDropItemCtl == null) {
            return;
        }
        mDropItemCtl.AddAirPlane();   
    }

    public DropItem AddPickItem(PickItemInfo kInfo) {
        // Type 9 is not created and yields null.
        if (kInfo.type == 9) {
            return null;
        }        
        return this.mDropItemCtl.AddItem(kInfo);
    }

    public void SyncPickItem(uint itemId) {
        mDropItemCtl.SyncPickItem(itemId);
    }
}
