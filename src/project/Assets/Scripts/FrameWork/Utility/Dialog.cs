/*
 * Static entry point for the game's popups: custom windows, floating alerts, waiting and reconnect
 * overlays, message and check boxes, an award window, and stacked message boxes. ShowWindow
 * parents a window under a container tagged "Popup", building the UI root, panel and a shared
 * modal backdrop if needed. It closes every window already registered, then registers a
 * DIALOG_INFO whose destroy callback is OnDialogCallback. OnDialogCallback unregisters the window,
 * keeps the modal count, hides the backdrop when no modal remains, and shows one window queued by
 * ShowWindowEx once none is registered. All shared state lives in static fields, and window ids
 * come from the ever-increasing mDialogID.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Dialog {
    /// <summary>
    /// 弹出提示框,请勿重载
    /// </summary>
    /// <param name="obj"></param>
    public static void PopUp(GameObject obj)
    {
        // Looks up the container by the "PopupEx" tag. If it is missing, a depth-5 panel holding a
        // tagged widget is built under the first UIRoot found, so later calls find that widget by
        // tag and reuse it.
        GameObject popup = GameObject.FindGameObjectWithTag("PopupEx");
        if (popup == null)
        {
            UIRoot root = GameObject.FindObjectOfType<UIRoot>();
            UIPanel panel = NGUITools.AddChild<UIPanel>(root.gameObject);
            panel.depth = 5;
            panel.name = "PopUpPanel";
            UIWidget widget = NGUITools.AddChild<UIWidget>(panel.gameObject);
            widget.name = "PopUpContainer";
            widget.tag = "PopupEx";

            popup = widget.gameObject;
        }

        NGUITools.AddChild(popup, obj.transform);
    }

    /// <summary>
    /// After CreateAlertPanel runs, this holds the "Table" widget inside the alert panel, not the
    /// panel itself. Every alert item is parented to it.
    /// </summary>
    protected static GameObject AlertPanel;
    /// <summary>
    /// 弹出保持的自定义界面
    /// </summary>
    protected static Dictionary<int, DIALOG_INFO> mDictionaryDialog = new Dictionary<int, DIALOG_INFO>();
    /// <summary>
    /// The current reconnect overlay. ShowReconnect replaces it and CloseReconnect clears it; it is
    /// tracked apart from Waiting.
    /// </summary>
    static ShowedDialog Reconnect;
    /// <summary>
    /// 弹出等待的提示窗口
    /// </summary>
    public static ShowedDialog Waiting = null;
    /// <summary>
    /// 窗口ID序号
    /// </summary>
    static int mDialogID = 0;

    /// <summary>
    /// 窗口模式数量
    /// </summary>
    static int mModalNum = 0;

    /// <summary>
    /// 当前是否有显示的自定义窗口
    /// </summary>
    public static bool IsShowWindow
    {
        get
        {
            // Counts only windows registered by ShowWindow. Windows queued by ShowWindowEx or
            // shown by ShowEffectWindow are not included.
            return mDictionaryDialog.Count > 0;
        }
    }

    /// <summary>
    /// 当前是否有显示的模式窗口
    /// </summary>
    public static bool IsModal
    {
        get
        {
            // ShowWindow increments mModalNum for each modal window, and OnDialogCallback
            // decrements it when that window's entry is removed.
            return mModalNum > 0;
        }
    }

    /// <summary>
    /// 自定义窗口的缓存
    /// </summary>
    static Dictionary<int, DIALOG_INFO> mMapCacheWindows = new Dictionary<int, DIALOG_INFO>();

    /// <summary>
    /// Raised at the end of ShowWindow, after the new window is registered. ShowEffectWindow does
    /// not raise it.
    /// </summary>
    public static event Action On_DialogShow;

    /// <summary>
    /// 关闭所有自定义窗口
    /// </summary>
    public static void ClearAllWindow()
    {
        // Each registered window is asked to close with Cancel. Then both the queue and the
        // registry are emptied and the modal count is reset, so IsShowWindow and IsModal read
        // false on return.
        foreach (DIALOG_INFO info in mDictionaryDialog.Values)
        {
            CustomWindow window = info.mWindow;
            if (window != null)
            {
                window.CloseWindow(DialogState.Cancel);
            }
        }

        mMapCacheWindows.Clear();
        mDictionaryDialog.Clear();
        mModalNum = 0;
    }

    /// <summary>
    /// 保存对话框的方式(对话框打开时,对话框采用这种方式显示,对话框关闭后则不打开这种方式保存的窗口)
    /// </summary>
    /// <param name="window"></param>
    /// <param name="center"></param>
    /// <param name="modal"></param>
    /// <param name="callback"></param>
    public static void ShowWindowEx(GameObject window, bool center = true, bool modal = false, DialogFadeType type = DialogFadeType.FromCenter, DialogCallbackFun callback = null, bool modalClickable = true, bool autoDestroy = true)
    {
        // A null window is ignored. While a window is registered, this one is not displayed: it
        // gets a CustomWindow and a DIALOG_INFO with a fresh id and waits in mMapCacheWindows. It
        // is not activated or reparented here. OnDialogCallback later passes it to ShowWindow once
        // no registered window remains. Otherwise it is shown right away.
        if (window == null)
        {
            return;
        }

        if (IsShowWindow)
        {
            CustomWindow custom = window.GetComponent<CustomWindow>();
            if (custom == null)
            {
                custom = window.AddComponent<CustomWindow>();
            }

            Transform dialogTrans = window.transform;

            DIALOG_INFO dialogInfo = new DIALOG_INFO();
            dialogInfo.mWindow = custom;
            dialogInfo.mId = mDialogID++;
            dialogInfo.center = center;
            dialogInfo.modal = modal;
            dialogInfo.mDestroyCallback = OnDialogCallback;
            dialogInfo.mCallback = callback;
            dialogInfo.modalClickable = modalClickable;
            dialogInfo.autoDestroy = autoDestroy;
            dialogInfo.mFadeType = type;

            // The window size is measured from the widget bounds as they are at queue time.
            dialogInfo.mWindwoSize = NGUIMath.CalculateRelativeWidgetBounds(dialogTrans).size;
            custom.mDialogInfo = dialogInfo;

            // Ids come from mDialogID, which only increases, so the Add never meets a duplicate
            // key.
            mMapCacheWindows.Add(dialogInfo.mId, dialogInfo);
        }
        else
        {
            // No check callback is forwarded, so ShowWindow gets its default of null.
            ShowWindow(window, center, modal, type, callback, modalClickable, autoDestroy);
        }
    }

    public static void CloseWindow(GameObject window)
    {
        // Only registered windows whose GameObject matches are closed. Queued windows and windows
        // shown by ShowEffectWindow are not reached.
        foreach (DIALOG_INFO info in mDictionaryDialog.Values)
        {
            CustomWindow custom = info.mWindow;
            if (custom != null)
            {
                if (custom.gameObject == window)
                {
                    custom.CloseWindow(DialogState.Cancel);
                }
            }
        }
    }

    /// <summary>
    /// Shows a window without registering it in mDictionaryDialog. It does not close other windows,
    /// change the modal count, set callbacks or raise On_DialogShow.
    /// </summary>
    public static void ShowEffectWindow(GameObject window, bool center = true, DialogFadeType type = DialogFadeType.FromCenter)
    {
        if (window != null)
        {
            NGUITools.SetActive(window, true);

            CustomWindow custom = window.GetComponent<CustomWindow>();
            if (custom == null)
            {
                custom = window.AddComponent<CustomWindow>();
            }

            Transform dialogTrans = window.transform;

            GameObject root = GameObject.FindGameObjectWithTag("Popup");

            if (root != null)
            {
                // The shared backdrop is a child named GameUtil.UI_POP_MODAL. If it is missing, it
                // is built once from the PopModal prefab with widget depth 0 and left inactive;
                // this method never activates it.
                Transform modal = root.transform.FindChild(GameUtil.UI_POP_MODAL);
                //没有全局Modal，需要创建一个。
                if (modal == null)
                {
                    GameObject goModal = NGUITools.AddChild(root, PrefabPool.instance.GetPrefabByKeyName("CommonUI/PopModal"));

                    UIWidget widget = goModal.GetComponent<UIWidget>();
                    if (widget != null)
                    {
                        widget.depth = 0;
                    }

                    modal = goModal.transform;
                    modal.name = GameUtil.UI_POP_MODAL;
                    NGUITools.SetActive(modal.gameObject, false);
                }

                NGUITools.AddChild(root, dialogTrans);
                NGUITools.SetActive(dialogTrans.gameObject, true);
            }
            else
            {
                // With no tagged container, a UIRoot is found or created with NGUITools.CreateUI.
                // A depth-100 panel is added under it, holding a "Container" widget tagged "Popup"
                // so later calls reuse it.
                UIRoot mroot = GameObject.FindObjectOfType<UIRoot>();
                if (mroot == null)
                {
                    UIPanel temppanel = NGUITools.CreateUI(false);
                    mroot = temppanel.GetComponent<UIRoot>();
                }

                UIPanel panel = NGUITools.AddChild<UIPanel>(mroot.gameObject);

                panel.depth = 100;
                UIWidget uiw = NGUITools.AddChild<UIWidget>(panel.gameObject);
                uiw.name = "Container";
                uiw.tag = "Popup";
                root = uiw.gameObject;

                NGUITools.AddChild(root, dialogTrans);
                NGUITools.SetActive(dialogTrans.gameObject, true);
            }

            DIALOG_INFO dialogInfo = new DIALOG_INFO();
            dialogInfo.mWindow = custom;
            dialogInfo.mId = mDialogID++;
            dialogInfo.modal = false;
            // No destroy callback is set, so OnDialogCallback is not wired to this window here.
            dialogInfo.mDestroyCallback = null;
            dialogInfo.mCallback = null;
            dialogInfo.mCheckCallback = null;
            dialogInfo.autoDestroy = true;
            dialogInfo.mFadeType = type;

            dialogInfo.mWindwoSize = NGUIMath.CalculateRelativeWidgetBounds(dialogTrans).size;
            custom.mDialogInfo = dialogInfo;

            custom.WindowFadeIn();
        }
    }

    /// <summary>
    /// Activates the window, makes sure it has a CustomWindow, and parents it under the "Popup"
    /// container, building that container and the backdrop when needed. It shows the backdrop for
    /// modal windows, closes every window already registered, then registers this one and fades it
    /// in.
    /// </summary>
    public static void ShowWindow(GameObject window, bool center = true, bool modal = false, DialogFadeType type = DialogFadeType.FromCenter, DialogCallbackFun callback = null, bool modalClickable = true, bool autoDestroy = true, DialogCheckCallbackFun checkCallback = null)
    {
        if (window != null)
        {
            NGUITools.SetActive(window, true);

            CustomWindow custom = window.GetComponent<CustomWindow>();
            if (custom == null)
            {
                custom = window.AddComponent<CustomWindow>();
            }

            Transform dialogTrans = window.transform;
            GameObject root = GameObject.FindGameObjectWithTag("Popup");

            if (root != null)
            {
                Transform modalTrans = root.transform.FindChild(GameUtil.UI_POP_MODAL);
                //没有全局Modal，需要创建一个。
                if (modalTrans == null)
                {
                    GameObject goModal = NGUITools.AddChild(root, PrefabPool.instance.GetPrefabByKeyName("CommonUI/PopModal"));

                    UIWidget widget = goModal.GetComponent<UIWidget>();
                    if (widget != null)
                    {
                        widget.depth = 0;
                    }

                    modalTrans = goModal.transform;
                    modalTrans.name = GameUtil.UI_POP_MODAL;
                    NGUITools.SetActive(modalTrans.gameObject, false);
                }

                if (modalTrans != null)
                {
                    // A modal window turns on the shared backdrop. The backdrop is handed to
                    // SetModal only when modalClickable is true; ShowMessage passes false, so its
                    // backdrop shows without being handed over.
                    if (modal)
                    {
                        NGUITools.SetActive(modalTrans.gameObject, true);
                        if (modalClickable)
                        {
                            custom.SetModal(modalTrans.gameObject);
                        }
                    }
                }

                NGUITools.AddChild(root, dialogTrans);
                NGUITools.SetActive(dialogTrans.gameObject, true);
            }
            else
            {
                // When no container exists, a new depth-100 panel with a tagged container is
                // built, and a fresh backdrop is always created inside it.
                UIRoot mroot = GameObject.FindObjectOfType<UIRoot>();
                if (mroot == null)
                {
                    UIPanel temppanel = NGUITools.CreateUI(false);
                    mroot = temppanel.GetComponent<UIRoot>();
                }

                UIPanel panel = NGUITools.AddChild<UIPanel>(mroot.gameObject);

                panel.depth = 100;
                UIWidget uiw = NGUITools.AddChild<UIWidget>(panel.gameObject);
                uiw.name = "Container";
                uiw.tag = "Popup";
                root = uiw.gameObject;

                GameObject goModal = NGUITools.AddChild(root, PrefabPool.instance.GetPrefabByKeyName("CommonUI/PopModal"));

                Transform modalTrans = goModal.transform;
                modalTrans.name = GameUtil.UI_POP_MODAL;
                NGUITools.SetActive(modalTrans.gameObject, false);

                UIWidget widget = goModal.GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.depth = 0;
                }

                if (modalTrans != null)
                {
                    if (modal)
                    {
                        NGUITools.SetActive(modalTrans.gameObject, true);

                        if (modalClickable)
                        {
                            custom.SetModal(modalTrans.gameObject);
                        }
                    }
                }

                NGUITools.AddChild(root, dialogTrans);
                NGUITools.SetActive(dialogTrans.gameObject, true);
            }

            // Older windows are closed after the new window is parented but before it is
            // registered, so the new window is not in the set being closed.
            if (mDictionaryDialog.Count > 0)
            {
                foreach (DIALOG_INFO info in mDictionaryDialog.Values)
                {
                    CustomWindow oldWindow = info.mWindow;
                    oldWindow.CloseWindow(DialogState.Cancel);
                }
            }

            // Paired with the decrement in OnDialogCallback. For example, two modal windows give a
            // count of 2, and the backdrop stays visible until both have gone.
            if (modal)
            {
                ++mModalNum;
            }

            DIALOG_INFO dialogInfo = new DIALOG_INFO();
            dialogInfo.mWindow = custom;
            dialogInfo.mId = mDialogID++;
            dialogInfo.modal = modal;
            dialogInfo.mDestroyCallback = OnDialogCallback;
            dialogInfo.mCallback = callback;
            dialogInfo.mCheckCallback = checkCallback;

            dialogInfo.autoDestroy = autoDestroy;
            dialogInfo.mFadeType = type;

            dialogInfo.mWindwoSize = NGUIMath.CalculateRelativeWidgetBounds(dialogTrans).size;
            custom.mDialogInfo = dialogInfo;

            custom.WindowFadeIn();

            // The id comes from mDialogID, which only increases, so this Add cannot collide with
            // an existing entry.
            mDictionaryDialog.Add(dialogInfo.mId, dialogInfo);
            if (On_DialogShow != null)
            {
                On_DialogShow();
            }
        }
    }

    /// <summary>
    /// Runs as each registered window's mDestroyCallback. For a registered id it lowers the modal
    /// count, destroys the GameObject when autoDestroy is set, removes the entry, and hides the
    /// backdrop when the count is 0 or below. The id is also dropped from the queue. When no window
    /// remains registered, the first queued entry is taken off the queue and shown. For example,
    /// with A shown and B and C queued, closing A shows B, and closing B shows C.
    /// </summary>
    static void OnDialogCallback(DIALOG_INFO dialogInfo)
    {
        if (dialogInfo != null)
        {
            if (mDictionaryDialog.ContainsKey(dialogInfo.mId))
            {
                if (dialogInfo.modal)
                {
                    --mModalNum;
                }

                if (dialogInfo.autoDestroy)
                {
                    CustomWindow window = dialogInfo.mWindow;
                    NGUITools.Destroy(window.gameObject);
                }

                mDictionaryDialog.Remove(dialogInfo.mId);

                // Using <= 0 rather than == 0 also hides the backdrop if the count has gone below
                // zero.
                if (mModalNum <= 0)
                {
                    GameObject root = GameObject.FindGameObjectWithTag("Popup");

                    if (root != null)
                    {
                        Transform modalTrans = root.transform.FindChild(GameUtil.UI_POP_MODAL);

                        if (modalTrans != null)
                        {
                            NGUITools.SetActive(modalTrans.gameObject, false);
                        }
                    }
                }
            }

            if (mMapCacheWindows.ContainsKey(dialogInfo.mId))
            {
                mMapCacheWindows.Remove(dialogInfo.mId);
            }
        }

        // This runs even when dialogInfo is null, so such a call can still show the next queued
        // window.
        if (!IsShowWindow)
        {
            foreach (DIALOG_INFO info in mMapCacheWindows.Values)
            {
                mMapCacheWindows.Remove(info.mId);

                // ShowWindow builds a new DIALOG_INFO with a new id for the queued window. Only
                // one queued window is shown per call, because of the break.
                ShowWindow(info.mWindow.gameObject, info.center, info.modal, info.mFadeType, info.mCallback, info.modalClickable, info.autoDestroy);

                break;
            }
        }
    }

    public static void Alert(string message)
    {
        // Defaults to the centre position, an upward fade and 3 seconds. The colour is given as
        // 0–255 channel values divided by 255.
        Alert(message, new Color(166.0f / 255.0f, 239.0f / 255.0f, 252.0f / 255.0f), AlertType.CENTER, DialogFadeType.ToUp, 3);
    }

    /// <summary>
    /// Nothing happens without a UIRoot. Otherwise the alert table is made sure to exist and the
    /// alerts already at this position are shifted. A pooled AlertItem is then spawned, parented to
    /// the table with a reset transform, given its text and colour, and registered with
    /// DialogManager after Show.
    /// </summary>
    public static void Alert(string message, Color color, AlertType position = AlertType.CENTER, DialogFadeType direct = DialogFadeType.ToUp, float time = 3.0f)
    {
        UIRoot root = GameObject.FindObjectOfType<UIRoot>();

        if (root != null)
        {
            CreateAlertPanel(root);

            // The shift happens before the new alert is added, so it moves only the older alerts.
            // If RefreshPosition's check passes each time, the first alert sits at y 0, moves to
            // 30 when a second arrives, then to 60 when a third arrives.
            DialogManager.instance.RefreshPosition((int)position, new Vector3(0.0f, 30.0f));

            GameObject w = ProtypePool.instance.SpawnObject(ProtypePool.ProtypeType.AlertItem);
            NGUITools.SetActive(w, true);

            w.transform.parent = AlertPanel.transform;
            w.transform.localPosition = Vector3.zero;
            w.transform.localScale = Vector3.one;
            w.transform.localRotation = Quaternion.identity;
              
            if (w != null)
            {
                ShowedDialog dialog = w.GetComponent<ShowedDialog>();
                if (dialog == null)
                {
                    dialog = w.AddComponent<ShowedDialog>();
                }

                UILabel ContentLabel = w.GetComponentInChildren<UILabel>();
                ContentLabel.text = message;
                ContentLabel.color = color;

                UISprite sprite = w.GetComponentInChildren<UISprite>();
                if (sprite)
                {
                    Bounds rect_s = NGUIMath.CalculateAbsoluteWidgetBounds(ContentLabel.cachedTransform);
                    // The background sprite is widened to fit the text. For example, a label
                    // bounds width of 123.4 gives ceil 124 plus 10, a sprite width of 134.
                    sprite.width = Mathf.CeilToInt(rect_s.size.x) + 10;
                }

                dialog.Positon(position);
                dialog.Show(time, direct, false);
                // The key is the AlertType cast to int, so each screen position keeps its own list
                // in DialogManager.
                DialogManager.instance.AddAlert((int)position, dialog);
            }
        }
    }

    /// <summary>
    /// Runs only while AlertPanel is null. It reuses an object tagged "Alert" or creates a depth-50
    /// panel with that tag. Both branches add a 1136 by 640 widget with a UIWidgetAdapter named
    /// "Table", and AlertPanel ends up pointing at that widget rather than at the tagged panel.
    /// </summary>
    static void CreateAlertPanel(UIRoot root)
    {
        if (AlertPanel == null)
        {
            AlertPanel = GameObject.FindGameObjectWithTag("Alert");
            if (AlertPanel == null)
            {
                UIPanel panel = NGUITools.AddChild<UIPanel>(root.gameObject);
                panel.depth = 50;
                panel.tag = "Alert";
                panel.name = "AlerPanel";
                AlertPanel = panel.gameObject;
                AlertPanel.layer = (int)Layer.UI;

                UIWidget widget = NGUITools.AddChild<UIWidget>(AlertPanel);
                widget.width = 1136;
                widget.height = 640;
                AlertPanel = widget.cachedGameObject;
                AlertPanel.AddComponent<UIWidgetAdapter>();
                AlertPanel.layer = (int)Layer.UI;
                AlertPanel.name = "Table";
            }
            else
            {
                UIWidget widget = NGUITools.AddChild<UIWidget>(AlertPanel);
                widget.width = 1136;
                widget.height = 640;
                AlertPanel = widget.cachedGameObject;
                AlertPanel.AddComponent<UIWidgetAdapter>();
                AlertPanel.layer = (int)Layer.UI;
                AlertPanel.name = "Table";
            }
        }
    }

    /// <summary>
    /// The previous waiting overlay is closed first, so only one is tracked in Waiting. The
    /// "WaitPanel" is found by name, not by tag, or created at depth 100. The default time of
    /// float.MaxValue keeps the overlay until CloseWaiting is called.
    /// </summary>
    public static void ShowWaiting(string message = "", float time = float.MaxValue)
    {
        CloseWaiting();

        UIRoot root = GameObject.FindObjectOfType<UIRoot>();
        if (root != null)
        {
            GameObject wait = GameObject.Find("WaitPanel");
            if (wait == null)
            {
                UIPanel panel = NGUITools.AddChild<UIPanel>(root.gameObject);
                panel.depth = 100;
                panel.name = "WaitPanel";
                wait = panel.gameObject;
                wait.layer = (int)Layer.UI;
                panel.cachedTransform.localPosition = new Vector3(0, 0, 0);
            }

            GameObject go = NGUITools.AddChild(wait,PrefabPool.instance.GetPrefabByKeyName("CommonUI/Waiting")) as GameObject;
            if (go != null)
            {
                ShowedDialog d = go.GetComponent<ShowedDialog>();
                if (d == null)
                {
                    d = go.AddComponent<ShowedDialog>();
                }

                UILabel ContentLabel = go.GetComponentInChildren<UILabel>();
                ContentLabel.text = message;

                UILabelWriteEffect writeEffect = go.GetComponent<UILabelWriteEffect>();
                if (writeEffect != null)
                {
                    // With an empty message, the write effect is given "......" as its content.
                    // With any other message, the effect is disabled so the label keeps the text
                    // set above.
                    if (string.IsNullOrEmpty(message))
                    {
                        writeEffect.Content = "......";
                    }
                    else
                    {
                        writeEffect.enabled = false;
                    }
                }

                d.Show(time, DialogFadeType.None, true);
                Waiting = d;
            }
        }
    }

    public static void CloseWaiting()
    {
        // Safe to call when nothing is shown, and clears the reference so a second call does
        // nothing.
        if (Waiting != null)
        {
            Waiting.Close();
            Waiting = null;
        }
    }

    /// <summary>
    /// Uses the same "WaitPanel" as ShowWaiting but a separate field, so a reconnect overlay and a
    /// waiting overlay can be shown at the same time. It is shown with int.MaxValue as its time.
    /// </summary>
    public static void ShowReconnect(string message = "......")
    {
        CloseReconnect();
        UIRoot root = GameObject.FindObjectOfType<UIRoot>();
        if (root != null)
        {
            GameObject wait = GameObject.Find("WaitPanel");
            if (wait == null)
            {
                UIPanel panel = NGUITools.AddChild<UIPanel>(root.gameObject);
                panel.depth = 100;
                panel.name = "WaitPanel";
                wait = panel.gameObject;
                wait.layer = (int)Layer.UI;
                panel.cachedTransform.localPosition = new Vector3(0, 0, 0);
            }

            GameObject go = NGUITools.AddChild(wait, PrefabPool.instance.GetPrefabByKeyName("CommonUI/ReconnectGame")) as GameObject;

            if (go != null)
            {
                ShowedDialog d = go.GetComponent<ShowedDialog>();
                if (d == null)
                {
                    d = go.AddComponent<ShowedDialog>();
                }

                UILabel ContentLabel = go.GetComponentInChildren<UILabel>();
                ContentLabel.text = message;

                UILabelWriteEffect writeEffect = go.GetComponent<UILabelWriteEffect>();
                // A non-empty message disables the write effect, so the label keeps the message.
                if (writeEffect != null)
                {
                    if (string.IsNullOrEmpty(message))
                    {
                        writeEffect.Content = message;
                    }
                    else
                    {
                        writeEffect.enabled = false;
                    }
                }

                d.Show(int.MaxValue, DialogFadeType.None, true);
                Reconnect = d;
            }
        }
    }

    public static void CloseReconnect()
    {
        if (Reconnect != null)
        {
            // Clears the reference after closing, so a repeated call does nothing.
            Reconnect.Close();
            Reconnect = null;
        }
    }

    public static void ShowMessage(string message, string title = "提示", DialogCallbackFun callback = null, string OkLabel = "确定", string CancelLabel = "取消")
    {
        // A null or empty message returns before any prefab is instantiated.
        if (string.IsNullOrEmpty(message))
        {
            return;
        }
    
        GameObject confirm = GameObject.Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/DialogMessage")) as GameObject;

        // Shown as a modal window whose backdrop is not handed to SetModal, with autoDestroy on.
        // The labels are filled only after ShowWindow has measured the window's size.
        ShowWindow(confirm, true, true, DialogFadeType.FromCenter, callback, false, true);

        MessageWindow com = confirm.GetComponent<MessageWindow>();

        // OKLabel is set before CancelLabel, so Cancel's layout decides the final button
        // positions. An empty CancelLabel hides Cancel and centres OK.
        com.OKLabel = OkLabel;
        com.CancelLabel = CancelLabel;
        com.Content = message;
        com.Title = title;
    }

    public static void ShowCheckMessage(string message, string title = "提示", DialogCheckCallbackFun callback = null, string OkLabel = "确定", string CancelLabel = "取消")
    {
        if (string.IsNullOrEmpty(message))
        {
            return;
        }

        GameObject confirm = GameObject.Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/DialogCheck")) as GameObject;

        // The caller's callback goes in the checkCallback slot, while the plain callback is passed
        // as null.
        ShowWindow(confirm, true, true, DialogFadeType.FromCenter, null, false, true, callback);

        CheckWindow com = confirm.GetComponent<CheckWindow>();

        com.OKLabel = OkLabel;
        com.CancelLabel = CancelLabel;
        com.Content = message;
        com.Title = title;
    }

    /// <summary>
    /// Created once from the CommonAward prefab and reused by later calls.
    /// </summary>
    static CommonAward mCommonAward = null;
    public static void ShowCommonAward(params object[] args)
    {
        if (mCommonAward == null)
        {
            GameObject init = GameObject.Instantiate(PrefabPool.instance.GetPrefabByKeyName("CommonUI/CommonAward")) as GameObject;
            mCommonAward = init.GetComponent<CommonAward>();
            if (mCommonAward == null)
            {
                mCommonAward = init.AddComponent<CommonAward>();
            }
        }

        // Shown through ShowEffectWindow, so the award window is not registered and does not close
        // other windows.
        NGUITools.SetActive(mCommonAward.cacheGameObject, true);
        ShowEffectWindow(mCommonAward.cacheGameObject);

        // With fewer than two arguments the window is shown but Set is not called.
        if (args.Length < 2)
        {
            return;
        }

        string data = "{\"data\":[";
        BetterList<string> info_list = new BetterList<string>();
        // Arguments are read as item and count pairs. For example, ("a", 3, "b", 1) builds
        // {"data":[{"item":"a","num":"3"},{"item":"b","num":"1"}]}.
        for (int i = 0, max = args.Length; i < max; i += 2)
        {
            info_list.Add("{\"item\":\"" + args[i] + "\",\"num\":\"" + args[i + 1] + "\"}");
        }

        string items = string.Join(",", info_list.ToArray());
        data = data + items + "]}";
        mCommonAward.Set(data);
    }

    /// <summary>
    /// Once set up, this holds the UITable's GameObject, not the tagged panel, so boxes become rows
    /// of the table.
    /// </summary>
    static GameObject MsgBoxPanel;

    /// <summary>
    /// Created lazily on the first call to ShowMessageBox.
    /// </summary>
    static Dictionary<int, MessageBox> mMessageBoxDic;

    /// <summary>
    /// Nothing happens without a UIRoot. The first call finds or builds a depth-40 panel tagged
    /// "MsgBox" holding a 1136 by 640 widget and a five-column UITable that grows downward with
    /// padding 5, placed at (-200, 260). Each box is then reparented into the table with a reset
    /// transform.
    /// </summary>
    public static void ShowMessageBox(GameObject box, DialogCallbackFun callback, bool destroy = false)
    {
        UIRoot root = GameObject.FindObjectOfType<UIRoot>();
        UITable table = null;

        if (root != null)
        {
            if (MsgBoxPanel == null)
            {
                MsgBoxPanel = GameObject.FindGameObjectWithTag("MsgBox");
                if (MsgBoxPanel == null)
                {
                    UIPanel panel = NGUITools.AddChild<UIPanel>(root.gameObject);
                    panel.depth = 40;
                    panel.tag = "MsgBox";
                    panel.name = "MsgBoxPanel";
                    MsgBoxPanel = panel.gameObject;
                    MsgBoxPanel.layer = (int)Layer.UI;

                    UIWidget widget = NGUITools.AddChild<UIWidget>(MsgBoxPanel);
                    widget.width = 1136;
                    widget.height = 640;
                    widget.cachedGameObject.AddComponent<UIWidgetAdapter>();

                    table = NGUITools.AddChild<UITable>(widget.cachedGameObject);
                    MsgBoxPanel = table.gameObject;
                    table.columns = 5;
                    table.direction = UITable.Direction.Down;
                    table.padding = new Vector2(5, 5);
                    MsgBoxPanel.name = "Table";
                    MsgBoxPanel.layer = (int)Layer.UI;

                    MsgBoxPanel.transform.localPosition = new Vector3(-200, 260, 0);
                }

                // When the tagged panel already existed, its children are searched for a table,
                // and one is built only if none is found.
                table = MsgBoxPanel.GetComponentInChildren<UITable>();
                if (table == null)
                {
                    UIWidget widget = NGUITools.AddChild<UIWidget>(MsgBoxPanel);

                    widget.width = 1136;
                    widget.height = 640;
                    widget.cachedGameObject.AddComponent<UIWidgetAdapter>();

                    table = NGUITools.AddChild<UITable>(widget.cachedGameObject);
                    MsgBoxPanel = table.gameObject;
                    table.columns = 5;
                    table.direction = UITable.Direction.Down;
                    table.padding = new Vector2(5, 5);
                    MsgBoxPanel.name = "Table";
                    MsgBoxPanel.layer = (int)Layer.UI;

                    MsgBoxPanel.transform.localPosition = new Vector3(-200, 260, 0);
                }
            }

            // On later calls MsgBoxPanel is already set, so the table is looked up here.
            if (table == null)
            {
                table = MsgBoxPanel.GetComponentInChildren<UITable>();
            }

            Transform trans = box.transform;
            trans.parent = MsgBoxPanel.transform;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;
            table.Reposition();

            MessageBox message = box.GetComponent<MessageBox>();
            if (message == null)
            {
                message = box.AddComponent<MessageBox>();
            }

            int key = 0;
            if (mMessageBoxDic == null)
            {
                mMessageBoxDic = new Dictionary<int, MessageBox>();
            }

            // The key is the dictionary's entry count at the time of the call.
            key = mMessageBoxDic.Count;
            message.Init(key, destroy);
            message.onDialogCallbackFun = callback;

            // The lambda captures this call's table, so a destroyed box makes that table
            // reposition its remaining rows.
            message.onDestroyBox = (MessageBox tmp) =>
            {
                if (mMessageBoxDic.ContainsKey(tmp.ID))
                {
                    mMessageBoxDic.Remove(tmp.ID);
                }

                table.Reposition();
            };
        }
    }
}
