/*
 * Switches between the normal and full-screen layouts on the OnRequestFullScreen notice. Each
 * layout shows either the main UI with the full-screen button or the outer UI with the return
 * button, and the return button asks for view 1.
 */
using UnityEngine;

public class FullScreenControl : MonoBehaviour
{
    [SerializeField]
    private GameObject MainUI;

    [SerializeField]
    private GameObject OutUI;

    [SerializeField]
    private GameObject ButtonFull;

    [SerializeField]
    private GameObject ButtonReturn;


    static UIEventListener.VoidDelegate gl;

    void Awake()
    {
        // Registered here and released in OnDestroy, so a destroyed instance stops receiving the
        // notice.
        Notice.OnRequestFullScreen.Listen(OnFullScreen);

        UIEventListener.Get(ButtonReturn).onClick = (GameObject go) =>
        {
            Notice.OnSwitchToView.Fire(1);
        };
    }

    void OnDestroy()
    {
        Notice.OnRequestFullScreen.Release(OnFullScreen);
    }

    private void OnFullScreen(bool full)
    {
        if(full)
        {
            NGUITools.SetActive(MainUI, false);
            NGUITools.SetActive(OutUI, true);
            NGUITools.SetActive(ButtonFull, false);
            NGUITools.SetActive(ButtonReturn, true);
        }
        else
        {
            NGUITools.SetActive(MainUI, true);
            NGUITools.SetActive(OutUI, false);
            NGUITools.SetActive(ButtonFull, true);
            NGUITools.SetActive(ButtonReturn, false);
        }
    }

    private void OnResponseReturn()
    {
        if(ViewManager.instance.ViewState != 1)
        {
            Notice.OnSwitchToView.Fire(1);
        }
    }
}
