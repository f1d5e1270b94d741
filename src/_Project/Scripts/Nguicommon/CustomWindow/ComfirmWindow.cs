/*
 * Shows a message with a countdown and closes the window with Cancel when it reaches zero.
 * ShowMessage fills the labels and starts a coroutine that enables counting after one fixed-update
 * wait. Update then accumulates frame time and lowers the count by one per whole second,
 * refreshing the label.
 */
using UnityEngine;
using System.Collections;

public class ComfirmWindow : MonoBehaviour {


    [SerializeField] private UILabel Message;

    [SerializeField] private UILabel TimeText;

    [SerializeField] private UILabel Title;

    private float dComfirmTime = 0;

    private bool bNeedCount = false;

    private CustomWindow mWindow = null;

    private GameObject cacheObject;

    void Awake()
    {
        cacheObject = gameObject;
        mWindow = GetComponent<CustomWindow>();

        if (mWindow == null)
        {
            // Makes sure OnTimeOut always has a window to close.
            mWindow = cacheObject.AddComponent<CustomWindow>();
        }
    }
	
    public void ShowMessage(string content, string activity, float time = 10)
    {
        dComfirmTime = time;
        Message.text = content;
        TimeText.text = StringUtil.CANCEL + "[FF2222](" + dComfirmTime + ")[-]";
        Title.text = activity;
        StartCoroutine(RunCountTime());
    }

    private IEnumerator RunCountTime()
    {
        yield return new WaitForFixedUpdate();
        bNeedCount = true;
    }
    float dTimestamp;
    void Update()
    {
        if (!bNeedCount)
            return;

        dTimestamp += Time.deltaTime;
        if (dTimestamp >= 1.0f)
        {
            // Subtracting one instead of resetting keeps the leftover fraction, so ticks do not
            // drift: 1.03 becomes 0.03.
            dTimestamp--;
            dComfirmTime--;
            // The shown count stays within 0 to 100, so a start of 150 shows 150 and then 100.
            dComfirmTime = Mathf.Clamp(dComfirmTime, 0, 100);
            TimeText.text = StringUtil.CANCEL + "[FF2222](" + dComfirmTime + ")[-]";
        }

        // A fractional start such as 2.5 ticks to 1.5, then 0.5, then is clamped from -0.5 to 0,
        // closing after three seconds.
        if (dComfirmTime <= 0)
        {
            bNeedCount = false;
            OnTimeOut();
        }
    }

    void OnTimeOut()
    {
        StopAllCoroutines();
        if (mWindow != null)
        {
            mWindow.CloseWindow(DialogState.Cancel);
        }
    }
}
