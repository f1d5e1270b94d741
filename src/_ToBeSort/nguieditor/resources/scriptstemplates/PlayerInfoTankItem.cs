/*
 * Fills a tank summary row from a TankSummary and its BlueprintTankBaseInfo config. The row is
 * hidden when the summary is null or when no config exists for its type.
 */
using UnityEngine;
using game_common.net_msg;

public class PlayerInfoTankItem : MonoBehaviour
{
    [SerializeField]
    private UILabel tankName;
    [SerializeField]
    private UISprite tankIcon;
    [SerializeField]
    private UILabel tankFightingValue;
    [SerializeField]
    private UISprite tankQualityIcon;

    public void SetData(TankSummary data)
    {
        if (data == null)
        { 
            gameObject.SetActive(false);
            return; 
        }
        // The fighting value and quality icon are written before the config check, so they are set
        // even if the row is then hidden. Quality 2 gives sprite "Parts/TankLevel2".
        BlueprintTankBaseInfo config = BlueprintTankBaseInfo.ReadConfigItem(data.type);
        //实战战力
        tankFightingValue.text = data.realfighting_value.ToString();
        tankQualityIcon.spriteName = "Parts/TankLevel" + data.quality;
        if (config != null)
        {
            gameObject.SetActive(true);
            tankName.text = config.Name;
            tankIcon.spriteName = "Icon/Tank_" + config.Type;
            tankIcon.MakePixelPerfect();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
