/*
 * Holds the game's shared constants and small static helpers. The constants cover layer indices,
 * tags, scene and asset names, area, hit and reward codes, and tank grade colors and letters. The
 * helpers build tank shader names, format elapsed time, walk GameObject hierarchies, build a quad
 * mesh and form asset bundle paths. Most values are const or readonly, but UI2DCamera,
 * NAME_MODIFY_COST, the MAX_ limits, the team colors and AssetBundleExt are plain static fields
 * that any code can reassign. The time formatters read their format strings from StringUtil, so
 * editing that wording changes their output.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// Define  All GameData Struct
/// </summary>
public static class GameUtil
{

    #region Const Value
	public const int VERSION = 1006;

	/// <summary>
	/// Area status codes 0 to 3. StringUtil has labels named AREA_FULL, AREA_NEW and AREA_CLOSE for
	/// the last three, but none for AREA_NORMAL.
	/// </summary>
	public const uint AREA_NORMAL = 0;
    public const uint AREA_FULL = 1;
    public const uint AREA_NEW = 2;
    public const uint AREA_CLOSE = 3;
	
	/// <summary>
	/// Unity reserves layers 0 to 7 for built-ins, where 0 is Default and 2 is Ignore Raycast, so
	/// the game's own layers start at 8.
	/// </summary>
	public const int LAYER_IGNORE_RAYCAST = 2;
	public const int LAYER_DEFAULT = 0;
    public const int LAYER_COLLISION = 8;
    public const int LAYER_GROUND = 9;
    public const int LAYER_TANK = 10;
    public const int LAYER_EFFECT = 11;
    public const int LAYER_UI = 12;
    public const int LAYER_DROPITEM = 13;

    public const float REBORN_TIME = 5;
    public const float BULLET_SPEED = 200;
    public const int BATTLE_ENERGY = 3;

    public const int MAX_RELOAD_CD = 10000;

    public static readonly String SERVER_ID = "1003";
    /// <summary>
    /// Mutable and null until some code assigns it.
    /// </summary>
    public static Camera UI2DCamera = null;

	public static readonly String UI_POP_MODAL = "PopModal";
    public static readonly String TAG_MAIN_CAMERA = "MainCamera";
    public static readonly String TAG_COLLISION = "Collision";
    public static readonly String TAG_HIT = "Hit";
    public static readonly String TAG_NEEDLOD = "NeedLod";
    public static readonly String TAG_OPTIMIZE = "Optimize";

    public static readonly String TANK_BODY = "cheshen";
    public static readonly String TANK_HEAD = "paotai";
    public static readonly String TANK_TRACK = "lvdai";
    public static readonly String TANK_FIRE = "fashedian";

    public static readonly String SCENE_LOGIN = "Login";
    public static readonly String SCENE_MAIN = "GameUI";
    public static readonly String SCENE_LOADING = "Loading";
    public static readonly String SCENE_TUTORIAL = "01 JunYing_wen";
    public static readonly String SCENE_GAME_0 = "01 JunYing_0924";
    public static readonly String SCENE_GAME_1 = "03 ShaMo_041114";
    public static readonly String SCENE_GAME_2 = "City_9";
    public static readonly String SCENE_GAME_3 = "06 ShaMo_VS_041212";
    public static readonly String SCENE_GAME_4 = "jichang_022";
    public static readonly String SCENE_GAME_5 = "City_night_10";
    public static readonly String SCENE_GAME_6 = "jichang_night_04";

    public static readonly string CONFIG_BUNDLE = "config_tankconfig";
    public static readonly string SOUND_WAR_ASSET = "sound_hoi2-war2";

    /// <summary>
    /// Static and not readonly, so it can be reassigned at run time; it starts at 0.
    /// </summary>
    public static int NAME_MODIFY_COST = 0;

    public const int MAIL_UNREAD = 0;                   //MailData.state 未读
    public const int M1A1_TANK_ID = 2;                  //新手引导购买的坦克
    public const float LOCK_HINT_TIME = 3.0f;           //提示显示时间
    public const float WAITING_LOCK_TIME = 10.0f;       //等待服务器回复的锁屏时间
    //奖励类型 (CommonAward)
    public const int STYLE_GOLD = 1;
    public const int STYLE_SCOPE = 2;
    public const int STYLE_COIN = 3;
    public const int STYLE_ENERGY = 7;
    public const int STYLE_SKILL_POINT = 8;
    public const int STYLE_RELIVE_AGAIN = 9;
    

    #endregion Const Value


	public static readonly uint HIT_TYPE_NORMAL			= 0;
	public static readonly uint HIT_TYPE_CRITICAL		= 1;
	public static readonly uint HIT_TYPE_DODGE	    	= 2;
	public static readonly uint HIT_TYPE_DESTROY		= 3;
	public static readonly uint HIT_TYPE_NONE           = 4;

	/// <summary>
	/// Upper limits kept as plain static fields rather than constants, so any code can change them.
	/// </summary>
	public static int MAX_HP    	    	 = 20000;
	public static int MAX_DAMAGE    	     = 4000;
	public static int MAX_RELOADCD    	     = 10000;
	public static int MAX_SPEEDMOVE    	     = 8000;

    
	


	/// <summary>
	/// Grade colors indexed in step with TANK_LEVEL_S, nine entries each. Channels are 0 to 255
	/// values divided by 255 because Unity's Color uses 0 to 1. Indexes 0 and 1 are both white, and
	/// 5 to 7 share one gold tone.
	/// </summary>
	public static readonly Color[] TANK_LEVEL =  { new Color(1.0f, 1.0f, 1.0f), 
												   new Color(1.0f, 1.0f, 1.0f), 
												   new Color(171.0f/255.0f,253.0f/255.0f,173.0f/255.0f,1.0f), 
												   new Color(139.0f/255.0f,207.0f/255.0f,255.0f/255.0f,1.0f),
												   new Color(225.0f/255.0f,112.0f/255.0f,255.0f/255.0f,1.0f),
												   new Color(255.0f/255.0f,216.0f/255.0f,128.0f/255.0f,1.0f),
												   new Color(255.0f/255.0f,216.0f/255.0f,128.0f/255.0f,1.0f),
												   new Color(255.0f/255.0f,216.0f/255.0f,128.0f/255.0f,1.0f),
												   new Color(255.0f/255.0f,73.0f/255.0f,163.0f/255.0f,1.0f) };
										
	/// <summary>
	/// Grade letters that match TANK_LEVEL index for index, so index 6 pairs "SS" with the gold
	/// color.
	/// </summary>
	public static readonly string[] TANK_LEVEL_S = { "D", "D", "C" , "B" , "A" , "S" , "SS" , "SSS" , "R" };


	/// <summary>
	/// Enemy and ally colors, each with a darker Out variant; they are not readonly, so a
	/// reassignment affects every later reader.
	/// </summary>
	public static Color ColorEnemy		    = new Color(255.0f/255.0f,76.0f/255.0f,56.0f/255.0f);
	public static Color ColorOutEnemy	    = new Color(71.0f/255.0f,11.0f/255.0f,1.0f/255.0f);

	public static Color ColorAlly			= new Color(140.0f/255.0f,225.0f/255.0f,254.0f/255.0f);
    public static Color ColorOutAlly        = new Color(1.0f/255.0f,22.0f/255.0f,51.0f/255.0f);

	public static String AssetBundleExt = ".unity3d";
	public static readonly string VersionPath = "version";
	/// <summary>
	/// Builds a shader path from "Tank/" plus Coating and/or Decal when those ids are positive,
	/// Normal when neither is, and Edge when requested. Coating 2, decal 0 and bShowEdge true give
	/// "Tank/CoatingEdge"; coating 1 and decal 1 give "Tank/CoatingDecal".
	/// </summary>
	public static string GetTankShaderName(int coating , int decal , bool bShowEdge = false)
	{
        StringBuilder builder = new StringBuilder();
        builder.Append("Tank/" );
        if( coating > 0 )
        {
            builder.Append("Coating");
        }
        if (decal > 0)
        {
            builder.Append("Decal");
        }
        if (coating <= 0 && decal <= 0)
        {
            builder.Append("Normal");
        }

        if (bShowEdge )
        {
            builder.Append("Edge");
        }
		
		return builder.ToString();		

	}
	public static string GetTimeBetweenSec( float sec )
	{
		// TimeSpan counts 10,000,000 ticks per second; the float is multiplied and then truncated
		// to whole ticks.
		System.TimeSpan footime = new System.TimeSpan((long)( sec * 10000000 ));

		// Only the largest nonzero unit is shown, truncated: 3700 seconds is 1 hour 1 minute 40
		// seconds and yields the hour format filled with 1.
		if( footime.Days > 0 )
			return String.Format( StringUtil.TIME_BETWEEN_DAY , footime.Days );
		if( footime.Hours > 0 )
			return String.Format( StringUtil.TIME_BETWEEN_HOUR ,footime.Hours );
		if( footime.Minutes > 0  )
			return String.Format( StringUtil.TIME_BETWEEN_MINUTE , footime.Minutes );
		
		return String.Format( StringUtil.TIME_BETWEEN_SECOND , footime.Seconds );
	}

    public static string FormatSecond(float second)
    {
        // Prints only the minutes component, which runs 0 to 59, plus zero-padded seconds. 125
        // seconds gives "2:05", and so does 3725 seconds because the hour is not printed.
        System.TimeSpan ts = new System.TimeSpan((long)(second * 10000000));
        return String.Format("{0}:{1:00}", ts.Minutes, ts.Seconds);
    }

    /// <summary>
    /// search child Game Object by name
    /// Include all sub game objects
    /// </summary>
    /// <param name="objRoot"></param>
    /// <param name="strName"></param>
    /// <returns></returns>
    public static GameObject FindSubGameObject(GameObject objRoot, String strName)
    {
        // GetComponentsInChildren includes objRoot's own Transform and, by default, skips inactive
        // children. The first name match in that order wins, and null means nothing matched.
        Transform[] objs = objRoot.GetComponentsInChildren<Transform>();
        for (int i=0 ; i<objs.Length ; i ++)
        {
            if (objs[i].name == strName)
            {
                return objs[i].gameObject;
            }
        }
        return null;
    }

	/// <summary>
	/// Assigns the layer to go and, by recursion, to every descendant whether active or not, since
	/// it walks transform children directly.
	/// </summary>
	public static void SetLayer( GameObject go ,int layer )
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0, imax = t.childCount; i < imax; ++i)
		{
			Transform child = t.GetChild(i);
			SetLayer(child.gameObject, layer);
		}
	}

	/// <summary>
	/// GameObject structure layers consistent with inherited layers
	/// </summary>
	/// <param name="go"></param>
	/// <param name="isStatic"></param>
	public static void SetStatic( GameObject go ,bool isStatic )
	{
		go.isStatic = isStatic;
		Transform t = go.transform;
		for (int i = 0, imax = t.childCount; i < imax; ++i)
		{
			Transform child = t.GetChild(i);
			SetStatic(child.gameObject, isStatic);
		}
	}

	/// <summary>
	/// Create New Mesh by Width and Height
	/// </summary>
	/// <param name="width"></param>
	/// <param name="height"></param>
	/// <returns></returns>
	public static Mesh CreateMesh( float width , float height )
	{
		Mesh mesh = new Mesh();
        mesh.name = "ScriptMesh";
        int[] triList = new int[6];
        Vector3[] vbs = new Vector3[4];
        Vector3[] nb = new Vector3[4];
        Vector2[] uvs = new Vector2[4];

        // The quad spans -width to width and -height to height in the XY plane, so passing 1 and 1
        // yields a 2 by 2 quad centered on the origin.
        vbs[0] = new Vector3(-width, -height, 0);
        vbs[1] = new Vector3(width, -height, 0);
        vbs[2] = new Vector3(-width, height, 0);
        vbs[3] = new Vector3(width, height, 0);

        uvs[0] = new Vector2(0, 0);
        uvs[1] = new Vector2(0, 1);
        uvs[2] = new Vector2(1, 0);
        uvs[3] = Vector2.up + Vector2.right;
        
        // Two triangles sharing the diagonal between vertices 1 and 2 cover all four corners.
        triList[0] = 1; triList[1] = 2; triList[2] = 0;
        triList[3] = 3; triList[4] = 2; triList[5] = 1;

        nb[0] = Vector3.up; nb[1] = Vector3.up; nb[2] = Vector3.up; nb[3] = Vector3.up;

        mesh.vertices			= vbs;
        mesh.triangles			= triList;
        mesh.uv					= uvs;
        mesh.normals			= nb;
        mesh.RecalculateNormals();
		return mesh;
	}

	public static string LocalAssetBundlePath2
    {
        get
        {
				// A jar:file URL into the Android package's assets/AssetBundles/android folder; on
				// Android, Application.dataPath is the package path.
				return "jar:file://" + Application.dataPath + "!/assets/AssetBundles/android";
        }
    }
    public static string LocalAssetBundlePath
    {
        get
        {
			// A file URL of the writable persistent data folder, ending in a slash so a bundle
			// name can be appended.
			return  "file://" + Application.persistentDataPath + "/";
        }
    }

    public static string AssetDomain
    {
        get
        {
			return "http://assets.example/android";
        }
    }

	/// <summary>
	/// 游戏调试输出
	/// </summary>
	public static void Log( System.Object msg )
	{
	}

    /// <summary>
    /// 游戏错误输出
    /// </summary>
    /// <param name="msg"></param>
    public static void LogError(System.Object msg) 
    {
        Debug.LogError(msg);
    }
	
}
