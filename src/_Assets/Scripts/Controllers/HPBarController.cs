/*
 * Drives one floating HP bar: InitPlayerInfo fills the level icon, name and camp, Show and Hide
 * place and toggle it, and SetHp stores a target that Update eases the fill toward. The name
 * colours and bar sprite follow the local player's camp and are applied again whenever that camp
 * changes.
 */
using UnityEngine;
using OzNet;
using OzNet.Client;
using game_common.net_msg;

public class HPBarController : MonoBehaviour 
{
	private const string ally_name = "ally_hp_bar";
	private const string enemy_name = "enemy_hp_bar";

	[SerializeField]
	private UISprite mLevelIcon;

	[SerializeField]
	private UILabel mPlayerName;

	[SerializeField]
	private UISprite mSprite;

	private Transform mTransform;

	/// <summary>
	/// Target fill set by SetHp; Update eases the sprite toward it.
	/// </summary>
	private float mTargetRate;

	/// <summary>
	/// Local player's camp as last applied; Update compares it with PlayerData to spot a change.
	/// </summary>
	private uint mMyCamp;
	private uint mCamp;

	private void Awake () 
	{
		mTransform = transform;
	}

	/// <summary>
	/// 初始化玩家信息
	/// </summary>
	/// <param name="info">Info.</param>
	public void InitPlayerInfo( DungeonPlayerInfo info )
	{
		mCamp = info.camp;
		mMyCamp = PlayerData.instance.myCamp;

		// Pads the level to three digits, e.g. level 7 gives Level/dj007.
		mLevelIcon.spriteName = string.Format( "Level/dj{0:000}", info.level );
		mPlayerName.text = info.name;

		SetByCamp();
	}

	/// <summary>
	/// 显示血条
	/// </summary>
	/// <param name="pos">血条位置.</param>
	public void Show( Vector3 pos )
	{
		if( gameObject.activeSelf == false )
		{
			gameObject.SetActive( true );
		}

		// Writes the position only when it has changed.
		if( mTransform.position != pos )
		{
			mTransform.position = pos;
		}
	}

	/// <summary>
	/// Hides us.
	/// </summary>
	public void Hide()
	{
		if( gameObject.activeSelf == true )
		{
			gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// 设置血条值
	/// </summary>
	/// <param name="rate">血条值.</param>
	public void SetHp( float rate )
	{
		mTargetRate = rate;
	}

	#region 阵营区分

	/// <summary>
	/// 每帧检测玩家阵营
	/// </summary>
	private void Update()
	{
		// 血条
		mSprite.fillAmount = Mathf.Lerp( mSprite.fillAmount, mTargetRate, Time.deltaTime * 5.0f );

		// Applies the colours again if the local camp changes after InitPlayerInfo.
		if ( mMyCamp != PlayerData.instance.myCamp ) 
		{
			mMyCamp = PlayerData.instance.myCamp;

			SetByCamp();
		}
	}

	private void SetByCamp()
	{
		// Camp 0 shows every bar as an enemy with a white name and black outline; otherwise a bar
		// matching the local camp gets ally colours.
		if( PlayerData.instance.myCamp == 0 )
		{
			mPlayerName.color = Color.white;
			mPlayerName.effectColor = Color.black;

			mSprite.spriteName = enemy_name;
		}
		else
		{
			if ( mMyCamp == mCamp ) 
			{
				mPlayerName.color = GameUtil.ColorAlly;
				mPlayerName.effectColor = GameUtil.ColorOutAlly;

				mSprite.spriteName = ally_name;
			} 
			else 
			{
				mPlayerName.color = GameUtil.ColorEnemy;
				mPlayerName.effectColor = GameUtil.ColorOutEnemy;

				mSprite.spriteName = enemy_name;
			}
		}
	}

	#endregion
}
