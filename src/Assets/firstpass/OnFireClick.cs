/*
 * Drives the fire button: a click fires through the static OnFire event and starts a cooldown,
 * shown by a mask sprite's fill and a countdown label. Each frame, Update counts the cooldown down
 * and reports the remaining fraction through OnCoolDown. Outside code can change the cooldown, and
 * fire, through the static CoolDownHandler delegate. Tutorial state hides or shows the button and
 * makes it blink until the first shot.
 */
using UnityEngine;

public class OnFireClick : MonoBehaviour 
{
    public delegate void FireHandler(string strName);
    public delegate void FireCoolDownHandler(float t);
    public static event FireHandler OnFire;
    public static event FireCoolDownHandler OnCoolDown;

    public delegate void SetCoolDownTime(float time,bool fire);
    /// <summary>
    /// Subscribed in Start; calling it sets the cooldown length and, if the second argument is
    /// true, fires at once.
    /// </summary>
    public static SetCoolDownTime CoolDownHandler;

    [SerializeField] private UISprite mMaskSprite;
    [SerializeField] private UILabel mTimeLabel;
    [SerializeField] private GameObject mFire;

    private bool mIsCoolDown = false;
    private float mCoolDownTimer = 0f;
    private float mCoolDownTime = 2f;
    /// <summary>
    /// Keeps the configured cooldown, because burst shots overwrite mCoolDownTime with 1.
    /// </summary>
    private float mCoolDownTimeCopy = 2f;

    private bool mIsTutorialAnim = false;
    private float mTutorialAnimTimer = 0f;
    private readonly float mTutorialAnimIntervalTime = 1.0f;
    private BlinkController mBlink;
    private int mFireNum;
    private int mMultipleFireNum;

    private PlayerTankController mPlayerTankCtl;
    /// <summary>
    /// Found lazily from GameController's main role and cached; it stays null until that role
    /// exists.
    /// </summary>
    private PlayerTankController playerTankCtl { get { 
			if(mPlayerTankCtl == null){
				GameObject obj = GameController.instance.FindMainRole();
				if(obj != null){
					mPlayerTankCtl = obj.GetComponent<PlayerTankController>();
				}
			}
			return mPlayerTankCtl;
		}
	}
		
    void Start()
    {
        mBlink = GetComponentInChildren<BlinkController>();
        mMaskSprite.gameObject.SetActive(false);
        CoolDownHandler += SetCoolDownTimeHandler;
        TankController.OnMainPlayerStateChange += OnMainPlayerStateChange;
        TutorialManager.OnTutorialStateChange += OnTutorialStateChange;

        ClearCoolDown();
		if(playerTankCtl != null){
			SetCoolDownTimeHandler(playerTankCtl.MaxFireCooldownTime, false);
            mMultipleFireNum = playerTankCtl.MultipleFireNum;
            if (mMultipleFireNum > 0)
            {
                mFireNum = mMultipleFireNum;
            }
		}
        // The argument is ignored; the handler reads TutorialManager.Instance's current state, so
        // this applies the state at start-up.
        OnTutorialStateChange(TutorialManager.TutorialState.Begin);
    }

    void OnDestroy()
    {
        CoolDownHandler -= SetCoolDownTimeHandler;
        TankController.OnMainPlayerStateChange -= OnMainPlayerStateChange;
        TutorialManager.OnTutorialStateChange -= OnTutorialStateChange;
        mPlayerTankCtl = null;
    }

    void OnMainPlayerStateChange(int state)
    {
        if (state == TankController.StateDead)
        {
            ClearCoolDown();
        }
    }

    void OnTutorialStateChange(TutorialManager.TutorialState state)
    {
        if (TutorialManager.Instance.IsPlayTutorial)
        {
            // During the tutorial the button only shows once the state is past Move.
            bool fireActive = ((int)TutorialManager.Instance.tutorialState > (int)TutorialManager.TutorialState.Move);
            mFire.SetActive(fireActive);

            if (TutorialManager.Instance.tutorialState == TutorialManager.TutorialState.Fire)
            {
                StartTutorialAnim();
            }
        }
        else
        {
            mFire.SetActive(true);
        }
    }

    void StartTutorialAnim()
    {
        mIsTutorialAnim = true;
        mTutorialAnimTimer = 0f;

        mBlink.OnBlink();
    }

    void StopTutorialAnim()
    {
        mIsTutorialAnim = false;
    }
		
    void SetCoolDownTimeHandler(float time,bool fire)
    {
        mCoolDownTime = time;
        mCoolDownTimeCopy = time;
        if (fire)
        {
            OnClick();
        }
    }

    void ClearCoolDown()
    {
        mMaskSprite.fillAmount = 0;
        mMaskSprite.gameObject.SetActive(false);
        mIsCoolDown = false;
        mTimeLabel.text = StringUtil.FIRE;

        if (OnCoolDown != null)
        {
            OnCoolDown(0);
        }
    }

    public void OnClick()
    {
		if (playerTankCtl == null) {
			return;
		}

        if (playerTankCtl.isDead)
        {
            return;
        }

        if (mIsCoolDown == false)
        {
            mIsCoolDown = true;

            // Burst mode: with 3 shots and a 2 s cooldown, the first two shots each wait 1 s and
            // the third waits 2 s and resets the counter to 3.
            if (mMultipleFireNum > 0)
            {
                mFireNum--;
                if (mFireNum > 0)
                {
                    mCoolDownTimer = 1f;
                    mCoolDownTime = 1f;
                }
                else
                {
                    mFireNum = mMultipleFireNum;
                    mCoolDownTimer = mCoolDownTimeCopy;
                    mCoolDownTime = mCoolDownTimeCopy;
                }
            }
            else
            {
                // Without bursts, the timer starts from the last value given through
                // CoolDownHandler.
                mCoolDownTimer = mCoolDownTime;
            }

            mMaskSprite.fillAmount = 1;
            mMaskSprite.gameObject.SetActive(true);

            if (OnFire != null)
            {
                OnFire(name);
            }

            // The first shot fired during the tutorial blink stops the blinking.
            if (mIsTutorialAnim)
            {
                StopTutorialAnim();
            }
        }
    }
		
    void Update()
    {
        var delta = Time.deltaTime;
        if (mIsCoolDown)
        {
            mCoolDownTimer -= delta;
            
            if (mCoolDownTimer <= 0)
            {
                ClearCoolDown();
            }
            else
            {
                // The fill goes from 1 down toward 0 as the cooldown runs out; reaching zero or
                // below clears the cooldown and reports 0 through OnCoolDown.
                float scale = mCoolDownTimer/mCoolDownTime;
                mMaskSprite.fillAmount = scale;
                mTimeLabel.text = GameUtil.GetTimeBetweenSec(mCoolDownTimer + 1);

                if (OnCoolDown != null)
                {
                    OnCoolDown(scale);
                }
            }
        }

        TutorialAnimation(delta);
    }

    void TutorialAnimation(float deltaTime)
    {
        if (mIsTutorialAnim == false)
        {
            return;
        }
        mTutorialAnimTimer += deltaTime;
        // Blinks once per second while the tutorial animation runs.
        if (mTutorialAnimTimer > mTutorialAnimIntervalTime)
        {
            mTutorialAnimTimer = 0;
            mBlink.OnBlink();
        }
    }
}
