/*
 * The enter-game panel label shows the selected area's id and name, or its id with the closed text
 * when its state is 3. With no selection the label is empty. base.OnShow runs first.
 */
using game_common.net_msg;
using UnityEngine;

public class EnterController : LoginPanelAnim {

    [SerializeField]
    private Transform btnEnter;

    [SerializeField]
    private UILabel areaText;

    protected override void OnShow()
    {
        base.OnShow();
        if (GameSceneManager.instance.selectedAreaInfo != null)
        {
            ClientAreaInfo info = GameSceneManager.instance.selectedAreaInfo;
            if (info.state == 3u) {
                areaText.text = string.Format("{0}{1} {2}", info.areaid, StringUtil.AREA, StringUtil.AREA_CLOSE);
            }
            else {
                areaText.text = string.Format("{0}{1} {2}", info.areaid, StringUtil.AREA, info.name);
            }
        }
        else
        {
            areaText.text = string.Empty;
        }
    }
}
