/*
 * Shows an active buff as an icon with a radial countdown. BuffDefine holds a lazily built static
 * table mapping each buff type to its icon, duration and texts. SetBuffData looks up a type, fills
 * the labels and restarts the countdown, and Update drains timerSprite's fill over the buff's
 * duration.
 */
using System.Collections.Generic;
using game_common.net_msg;
using ProtoBuf.Net;
using UnityEngine;

class BuffDefine
{	
	private static Dictionary<uint, BuffDefine>	_buffList = null;
				
	public string		icon;	// 图标
	public uint			type;	// 类型 
	public float		time;	// 增益的时间
	public string		func;	// 功能
	public string		des;	// buff的描述
	
	public BuffDefine(string strIcon, uint iType, float fTime, string strFunc, string strDes)
	{
		icon = strIcon;
		type = iType;
		time = fTime;
		func = strFunc;
		des = strDes;
	}
	
	static public BuffDefine GetBuffDefine(uint iType)
	{	
		// Built on the first lookup; any type outside the three entries returns null.
		if (_buffList == null)
		{
			_buffList = new Dictionary<uint, BuffDefine>();
			
			_buffList[(uint)BuffType.AttackBuf] = new BuffDefine("attackBuf", (uint)BuffType.AttackBuf, 30, "+50%", "攻击力");
			_buffList[(uint)BuffType.MoveBuf] = new BuffDefine("moveBuf", (uint)BuffType.MoveBuf, 10, "+50%", "行驶速度");
			_buffList[(uint)BuffType.FireBuf] = new BuffDefine("fireBuf", (uint)BuffType.FireBuf, 30, "-50%", "开火时间");
		}
			
		if (_buffList.ContainsKey(iType))
			return _buffList[iType];
		
		return null;
	}	
}

public class BuffIcon : MonoBehaviour 
{
	public UISprite		timerSprite;		// 倒计时
	public UISprite		iconSprite;			// 图标
	public UILabel		funcLabel;			// 功能
	public UILabel		desLabel;			// 详细描述
	
	private UISprite	mSprite;
	
	#region cool down
	private bool		mIsCooldown;		// 是否看倒计时
	private float		mTimer;				// 计时器
	private float		mTime;				// 开始cooldown的时间
	#endregion

	void Awake()
	{
		// The UISprite on this same object, refreshed by AdjustPosition along with the child
		// widgets.
		mSprite = GetComponent<UISprite>();
	}
		
	public void SetBuffData(uint type)
	{		
		BuffDefine define = BuffDefine.GetBuffDefine(type);
		// An unknown type leaves the icon's current texts and countdown untouched.
		if (define != null)
		{
			// 刷新cooldown的时间
			mTimer = 0;
			mTime = define.time;
			mIsCooldown = true;
			
			funcLabel.text = define.func;
			desLabel.text = define.des;
			
			iconSprite.spriteName = define.icon;
		}
	}
	
	// 修改了尺寸，需要外部强制刷新部分内容
	public void AdjustPosition()
	{
		mSprite.MarkAsChanged();
		timerSprite.MarkAsChanged();
		iconSprite.MarkAsChanged();
		funcLabel.MarkAsChanged();
		desLabel.MarkAsChanged();
	}
	
	void Update()
	{
		if (mIsCooldown)
		{
			mTimer += Time.deltaTime;
			if (mTimer < mTime)
				timerSprite.fillAmount = 1 - Mathf.Sin(90 * mTimer/mTime *( Mathf.PI / 180));
			else
			{
				timerSprite.fillAmount = 0;
				mIsCooldown = false;
			}
		}
	}
}
