// The battle scenes' roots (GameUtil.SCENE_GAME_0..6): the terrain, the born and drop places, road points, a crate, a tree,
// the base flag in team battles, the object pool, the HUD (GameUI) and the GameController with its tank prefabs.
using System;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Every battle place is an offset from this point: road points at 25, born places at 40,
        /// drop places at 12, and the crate and tree at 60 units from it.
        /// </summary>
        static readonly Vector3 MapCenter = new Vector3(1000f, 0f, 1000f);

        /// <summary>
        /// Pairs each of the seven battle scene names with BuildBattle and the tutorial's name with
        /// BuildTutorial. Scenes.Register calls this after it registers the login and hub scenes.
        /// </summary>
        static void RegisterBattles()
        {
            foreach (string scene in new[] { GameUtil.SCENE_GAME_0, GameUtil.SCENE_GAME_1, GameUtil.SCENE_GAME_2, GameUtil.SCENE_GAME_3,
                GameUtil.SCENE_GAME_4, GameUtil.SCENE_GAME_5, GameUtil.SCENE_GAME_6 })
            {
                Engine.RegisterScene(scene, BuildBattle);
            }
            Engine.RegisterScene(GameUtil.SCENE_TUTORIAL, BuildTutorial);
        }

        static GameObject Prefab(string name)
        {
            // Resources.Load returns null when nothing lies at the path, so a missing prefab
            // leaves the field it fills null without any error here.
            return Resources.Load<GameObject>("Prefabs/Battle/" + name);
        }

        /// <summary>
        /// Loads path followed by an index for each index from 0 to count-1. For example,
        /// "Tank/Coating/" with 30 gives Tank/Coating/0 through Tank/Coating/29. The array always
        /// has count entries, and missing assets stay null.
        /// </summary>
        static T[] Assets<T>(string path, int count) where T : UnityEngine.Object
        {
            T[] list = new T[count];
            for (int i = 0; i < count; i++)
            {
                list[i] = Resources.Load<T>(path + i);
            }
            return list;
        }

        /// <summary>The object pool (PoolManager) with its prefabs, coatings and decals.</summary>
        public static GameObject Pool()
        {
            return Root("_Pool_", root =>
            {
                // Root adds PoolManager while the root is still inactive and runs this link before
                // Engine.Wire and SetActive(true). So these fields are filled before the pool's
                // scripts wake.
                PoolManager pool = root.GetComponent<PoolManager>();
                GameObject effect = Prefab("Effect");
                pool.TextCriticalPfb = Prefab("CriticalText");
                pool.TextDodgePfb = Prefab("DodgeText");
                pool.bulletPfb = Prefab("Bullet");
                // The one Effect prefab fills every effect slot in these four lines, so each of
                // these effects spawns the same object.
                pool.SmokePfb = pool.hitEffectPfb = pool.fireEffectPfb = pool.destroyEffectPfb = pool.destroyEffectPfb2 = effect;
                pool.destroyEffectSmoke = pool.destroyEffectWater = pool.treeDownEffectPfb = pool.treeDownLeafEffectPfb = effect;
                pool.killEffectPfb = pool.InvinciblePfb = pool.destroyTankEffectPfb = pool.dropItemPfb = effect;
                pool.fallDownTreePfb = pool.fallDownTree13Pfb = pool.fallDownTree16Pfb = effect;
                pool.parachutePfb = Prefab("Parachute");
                pool.airPlane = Prefab("AirPlane");
                pool.battleAlertPfb = Prefab("BattleAlertIcon");
                pool.dropItemList = new[] { Prefab("DropItem") };
                pool.tankPfbList = new[] { Prefab("TankModel") };
                pool.tankCoatingList = Assets<Texture>("Tank/Coating/", 30);
                pool.tankDecalList = Assets<Texture>("Tank/Decal/", 30);
                // Set goes through reflection with public and non-public flags, so it reaches a
                // non-public serialized field. A field name that does not exist makes GetField
                // return null, and SetValue then throws. Index 0 is the Tree prefab; indexes 1 to
                // 3 are the shared effect.
                Set(pool, "DestroyObjPfb", new[] { Prefab("Tree"), effect, effect, effect });
            }, typeof(PoolManager));
        }

        /// <summary>A battle map. What the scene file held: terrain, born places 1..8 in a ring round the centre, drop
        /// places 1..4, road points, a crate, a tree, the base flag when the battle is a team battle, then the HUD and the
        /// GameController, which GameInitController finds.</summary>
        public static void BuildBattle()
        {
            // Read once from DungeonManager when the scene builds. It decides both the CenterFlag
            // here and the team parts of the HUD in BuildHud.
            bool team = DungeonManager.instance.BattleType == BattleType.TEAM;
            Root("Terrain", typeof(Terrain));
            Pool();
            GameObject places = Root("RoadPoints");
            // Four road points at yaw 45, 135, 225 and 315, each 25 units out. For i=0, yaw 45
            // gives about (1017.7, 0, 1017.7). Each point is tagged RoadPoint.
            for (int i = 0; i < 4; i++)
            {
                GameObject point = Child(places, "RoadPoint" + i, typeof(RoadPoint));
                point.tag = "RoadPoint";
                point.transform.position = MapCenter + Quaternion.Euler(0, 90 * i + 45, 0) * Vector3.forward * 25f;
            }
            Child(places, "road_center").transform.position = MapCenter;
            GameObject crate = Root("Crate", typeof(BoxCollider), typeof(ObjOnHitController));
            // The crate sits 60 units along +z from the centre, at (1000, 0, 1060), scaled 3 on
            // each axis.
            crate.transform.position = MapCenter + new Vector3(0, 0, 60f);
            crate.transform.localScale = new Vector3(3f, 3f, 3f);
            GameObject tree = Root("Tree", typeof(BoxCollider), typeof(DestroyParameter), typeof(ObjDestroy));
            // The tree's collider is a trigger. Yaw 225 at 60 units puts it near (957.6, 0,
            // 957.6), on the same ray as RoadPoint2 but beyond it.
            tree.GetComponent<BoxCollider>().isTrigger = true;
            tree.GetComponent<DestroyParameter>().type = ObjDestroyType.Tree;
            tree.transform.position = MapCenter + Quaternion.Euler(0, 225, 0) * Vector3.forward * 60f;
            tree.transform.localScale = new Vector3(2f, 12f, 2f);
            if (team)
            {
                // The link sets the shared material before wiring. The position is set on the
                // returned root after it is active. The flag exists only in team battles.
                Root("CenterFlag", flag => flag.GetComponent<MeshRenderer>().sharedMaterial = Resources.Load<Material>("Effect/CenterFlag"),
                    typeof(MeshRenderer), typeof(CenterFlag)).transform.position = MapCenter;
            }
            // BuildHud runs inside this link, so the GameUI root is already built and active
            // before the GameController is wired and activated.
            Root("GameController", root =>
            {
                GameController game = root.GetComponent<GameController>();
                game.MyTankObj = Prefab("MyTank");
                game.OtherTankObj = Prefab("OtherTank");
                game.RobotTankObj = Prefab("RobotTank");
                game.RobotFixedTankObj = Prefab("RobotFixedTank");
                for (int i = 1; i <= 8; i++)
                {
                    // Child builds the BornPlace parent on the first pass and reuses it
                    // afterwards, adding children named "1" to "8". Yaw 45*i at 40 units: i=2
                    // gives (1040, 0, 1000), and i=8 gives yaw 360, so (1000, 0, 1040). Each born
                    // place turns to face the centre.
                    Transform born = Child(root, "BornPlace/" + i).transform;
                    born.position = MapCenter + Quaternion.Euler(0, 45 * i, 0) * Vector3.forward * 40f;
                    born.LookAt(MapCenter);
                }
                for (int i = 1; i <= 4; i++)
                {
                    // Drop places use yaw 90*i at 12 units: i=1 gives (1012, 0, 1000), and i=4
                    // gives (1000, 0, 1012).
                    Child(root, "DropPlace/" + i).transform.position = MapCenter + Quaternion.Euler(0, 90 * i, 0) * Vector3.forward * 12f;
                }
                BuildHud(team);
            }, typeof(GameController), typeof(DropItemController));
            // GameInit is built last, so the GameController and the HUD already exist when it
            // activates.
            Root("GameInit", typeof(GameInitController));
        }

        /// <summary>The tutorial's map: a battle map whose places lie on the line from born place 1 (the player) to the
        /// centre: the two move targets (triggers), the drop place, the fixed tank (2) and the AI tank (3) beyond them;
        /// and the TutorialSceneController with its targets and the drop-item arrow.</summary>
        public static void BuildTutorial()
        {
            // Builds a normal battle map, so the team check and the CenterFlag still follow
            // DungeonManager's battle type. GameObject.Find with a leading slash matches the path
            // from a root and only finds active objects; all of them are active once BuildBattle
            // returns.
            BuildBattle();
            Transform start = GameObject.Find("/GameController/BornPlace/1").transform;
            // BornPlace/1 is 40 units out and faces the centre, so ahead(40) is the centre itself.
            // ahead(30) lands 10 units short of the centre, ahead(50) lands 10 units past it, and
            // ahead(80) reaches the ring point opposite the player. BornPlace/1 is never moved, so
            // every call measures from the same place.
            Func<float, Vector3> ahead = metres => start.position + start.forward * metres;
            GameObject.Find("/GameController/BornPlace/2").transform.position = ahead(50f);
            GameObject.Find("/GameController/BornPlace/3").transform.position = ahead(80f);
            GameObject.Find("/GameController/DropPlace/1").transform.position = ahead(30f);
            Root("TutorialScene", root =>
            {
                TutorialSceneController scene = root.GetComponent<TutorialSceneController>();
                // The two triggers lie 12 and 24 units ahead, both before the drop place at 30.
                scene.moveTarget = Target(root, "moveTarget", ahead(12f));
                scene.moveTarget2 = Target(root, "moveTarget2", ahead(24f));
                // The arrow gets no position, so it stays at the root's origin.
                scene.dropItemArrow = Child(root, "dropItemArrow", typeof(TutorialTargetPoint));
            }, typeof(TutorialSceneController));
        }

        static TutorialMoveTarget Target(GameObject parent, string name, Vector3 position)
        {
            // Each target is a 6 by 4 by 6 trigger box with a Point child, built under the
            // still-inactive tutorial root.
            GameObject target = Child(parent, name, typeof(BoxCollider), typeof(TutorialMoveTarget));
            target.GetComponent<BoxCollider>().isTrigger = true;
            target.transform.position = position;
            target.transform.localScale = new Vector3(6f, 4f, 6f);
            Child(target, "Point", typeof(TutorialTargetPoint));
            return target.GetComponent<TutorialMoveTarget>();
        }

        /// <summary>The HUD (GameUI, also the UI root), made before the GameController wakes and finds it.</summary>
        static void BuildHud(bool team)
        {
            GameObject ui = Root("GameUI", root =>
            {
                GameUIController hud = root.GetComponent<GameUIController>();
                hud.EnemyHpBarPfb = Prefab("EnemyHpBar");
                hud.ExitBattleDialogPfb = Prefab("ExitBattleDialog");
                hud.RankDialogPfb = Prefab("RankDialog");
                hud.MainPlayerDeadDialogPfb = Prefab("MainPlayerDeadDialog");
                hud.GameOverDialogPfb = Prefab("GameOverDialog");
                // Set is needed for these fields because they are reached by name through
                // reflection. The melee and team start effects get the same prefab.
                Set(hud, "RankTeamDialogPfb", Prefab("RankTeamDialog"));
                Set(hud, "MainPlayerDeadTeamDialogPfb", Prefab("MainPlayerDeadTeamDialog"));
                Set(hud, "GameOverTeamDialogPfb", Prefab("GameOverTeamDialog"));
                Set(hud, "GameStartMeleeEffectPfb", Prefab("GameStartEffect"));
                Set(hud, "GameStartTeamEffectPfb", Prefab("GameStartEffect"));
                // ConvertAll only uses the length of the zero-filled int array, so the result is
                // ten entries holding the same DestroyCount prefab.
                Set(hud, "DestroyCountPfb", Array.ConvertAll(new int[10], i => Prefab("DestroyCount")));
                // Only the root and this camera are put on the UI layer; the other children keep
                // the default layer.
                Child(root, "Camera", typeof(Camera), typeof(UICamera)).layer = GameUtil.LAYER_UI;
                Child(root, "UIAudio").tag = "UIAudio";
                Child(root, "mHpContainer", typeof(UIWidget));
                Child(root, "Popup", typeof(UIWidget)).tag = "Popup";
                // The fire control carries five components on one object, and Blink is a child of
                // it.
                Child(root, "Fire", typeof(UISprite), typeof(BoxCollider), typeof(OnFireClick), typeof(FillBulletController), typeof(BattleUIOption));
                Child(root, "Fire/Blink", typeof(UISprite), typeof(BlinkController));
                Button(root, "mSniperButton", hud.SetSniper);
                Button(root, "mSniperExitButton", hud.SetSniper);
                Button(root, "Exit", hud.ShowExitBattleDialog);
                Button(root, "Rank", hud.ShowRankDialog);
                Child(root, "Buff", typeof(GameUIBuffController)).GetComponent<GameUIBuffController>().buffIconPfb = Prefab("BuffIcon");
                Child(root, "MiniMap", typeof(MiniMapController), typeof(BattleUIOption)).GetComponent<UIAtlas>().spriteMaterial = Resources.Load<Material>("Atlas/MiniMap");
                if (team)
                {
                    Child(root, "TeamInfo", typeof(TeamUIInfoController));
                    Child(root, "TeamInfo/mResultLabel", typeof(UILabel));
                    for (int i = 0; i < 5; i++)
                    {
                        // Child splits only on '/', so the brackets stay part of the names, as in
                        // myTeamItems[0] to myTeamItems[4].
                        Child(root, "TeamInfo/myTeamItems[" + i + "]", typeof(UISprite));
                        Child(root, "TeamInfo/enemyTeamItems[" + i + "]", typeof(UISprite));
                    }
                }
            }, typeof(UIRoot), typeof(GameUIController));
            // The layer is set after Root returns, which is after the HUD is wired and activated.
            ui.layer = GameUtil.LAYER_UI;
        }
    }
}
