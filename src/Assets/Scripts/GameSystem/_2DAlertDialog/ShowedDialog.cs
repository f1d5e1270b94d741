/*
 * Shows one alert item. Awake sizes the parent widget to a fixed width with a height that keeps
 * the screen's aspect, and Positon places the item against that widget by AlertType. Show starts
 * an iTween timer whose completion calls Close. Close unregisters the item from DialogManager,
 * then either destroys its GameObject or returns it to ProtypePool, depending on the flag passed
 * to Show.
 */
using UnityEngine;

public class ShowedDialog : MonoBehaviour
{
    /// <summary>
    /// Limit on PositionAdd calls per show; ResetAll sets the counter back to zero.
    /// </summary>
    private const int MaxTime = 3;
    private Transform mTrans;
    private GameObject cacheObject;
    private bool bNeedDestroy = true;
    private UIWidget mWidget;
    private bool bShowing = false;
    private int updateTime = 0;
    private float dEndTime = 0;
    private bool updatePostion = false;
    DialogFadeType fadeType;
    private UILabel mLabel;
    public  AlertType Type;
   
    public int UpdateTime
    {
        get 
        {
            return updateTime;
        }
    }

	// Use this for initialization
	void Awake () {
        mTrans = transform;
        cacheObject = gameObject;
        // Found by searching upward from this object; Awake resizes it, and Positon uses its size
        // as the frame.
        mWidget = NGUITools.FindInParents<UIWidget>(cacheObject);
        mLabel = GetComponentInChildren<UILabel>();
        mWidget.width = 1136;
        // Integer math keeps the screen aspect at width 1136: a 1920x1080 screen gives
        // 1080*1136/1920 = 639.
        mWidget.height = ( int ) (Screen.height*1136/Screen.width);
        bShowing = false;
	}

    public void SetType(AlertType type)
    {
        Type = type;
    }
	
    public void Show(float dtime,DialogFadeType type=DialogFadeType.ToUp,bool autoDesdroy=true)
    {
        // With dtime 0 no timer starts, so the item stays until Close is called elsewhere.
        if (dtime != 0)
        {
            dEndTime = dtime;
            fadeType = type;
            // The tweened value is unused because OnFadeUpdate is empty, so the tween only acts as
            // a dtime-second timer that ends in OnFadeComplete.
            iTween.ValueTo(cacheObject, iTween.Hash("from", 0, "time", dtime, "to", dtime,
            "onupdate", "OnFadeUpdate",
            "easetype", iTween.EaseType.linear, 
            "oncomplete", "OnFadeComplete",
            "oncompletetarget", cacheObject));
        }
        
             
        // Read by Close: true destroys the object, false returns it to the pool.
        bNeedDestroy = autoDesdroy;
    }

  
    void OnFadeUpdate(float value)
    {

    }

    protected void OnFadeComplete()
    {
        Close();
    }

    protected void ResetAll()
    {
        bShowing = false;
        bNeedDestroy = true;
        updateTime = 0;
        dEndTime = 0;
        updatePostion = false;
        fadeType = DialogFadeType.FromCenter;
    }


    public void Close()
    {
        // Copied first because ResetAll sets bNeedDestroy back to true, which would otherwise
        // always force destruction.
        bool needDestroy = bNeedDestroy;
        ResetAll();
        DialogManager.instance.RemoveAlert((int)this.Type , this );
        if (cacheObject != null)
        {
            // Stops any pending timer so it cannot fire Close again after the object is pooled or
            // destroyed.
            iTween.Stop(cacheObject);
            if (needDestroy)
            {
                Destroy(cacheObject);
            }
            else
            {
                ProtypePool.instance.DespawnObject(cacheObject, ProtypePool.ProtypeType.AlertItem);
            }
        }
    }

    public void Positon(AlertType type)
    {
        if (mWidget == null)
            return;
        Vector3 position = Vector3.zero;
        // Only the label width (b.size.x) is used, to pull side-aligned items inward so the whole
        // label stays 30 units from the widget edge.
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(mLabel.cachedTransform);

        switch (type)
        {

            // y is measured from the widget centre: with height 639, TOP gives 319.5 - 210 =
            // 109.5.
            case AlertType.TOP:
                position = new Vector3(0, mWidget.height * 0.5f - 210);
                break;

            case AlertType.BUTTOM:

                position = new Vector3(0, -mWidget.height * 0.5f + 30);
                break;

            case AlertType.TOPRIGHT:
                
                // With width 1136 and a 200-wide label, x = 568 - 100 - 30 = 438.
                position = new Vector3(mWidget.width * 0.5f - b.size.x * 0.5f - 30, mWidget.height * 0.5f - 210);
                break;


            case AlertType.BUTTOMRIGHT:
                
                position = new Vector3(mWidget.width * 0.5f - b.size.x * 0.5f - 30, -mWidget.height * 0.5f + 30);
                break;


            case AlertType.TOPLEFT:
               
                position = new Vector3(-mWidget.width * 0.5f + b.size.x * 0.5f + 30, mWidget.height * 0.5f - 210);
                break;

            case AlertType.BUTTOMLEFT:

                position = new Vector3(-mWidget.width * 0.5f + b.size.x * 0.5f + 30, -mWidget.height * 0.5f + 30);
                break;

            // Any other type leaves the item at the centre (0,0).
            default:
                break;

        }

       
         mTrans.localPosition= position;
         // Type is overwritten so that Close removes the item under the type it was last placed
         // with.
         Type = type;
    }


    public void PositionAdd(Vector3 postion)
    {
        if (mTrans == null || updateTime >= MaxTime)
            return;
        // The offset is added to the current local position, which may still be mid-tween if the
        // previous 0.1 s move has not finished.
        Vector3 position = mTrans.localPosition;
        position += postion;
        TweenPosition _tween = TweenPosition.Begin(cacheObject,0.1f,position);
        // Makes NGUI rebuild the label's geometry after the move starts.
        mLabel.MarkAsChanged();
        updateTime++;
        updatePostion = false;
    }
}
