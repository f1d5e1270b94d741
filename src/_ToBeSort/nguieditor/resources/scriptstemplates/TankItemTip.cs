/*
 * Shows the stat bonus of a coat or sign. Set reads the object's config and passes its effect type
 * and rate to UpdateTipContent. UpdateTipContent formats the rate with a sign, colours the text
 * from PropertyItem's colour table, and picks the icon and border sprites by effect type. Objects
 * of other types leave the tip unchanged, and a missing config hides it.
 */
using UnityEngine;

using ProtoBuf;
using ProtoBuf.Net;
using OzNet.Client;

using BaseClass;

public class TankItemTip : MonoBehaviour
{
    [SerializeField]
    protected UILabel TipContent;
    [SerializeField]
    protected UISprite TipSprite;
    [SerializeField]
    protected UISprite TipBack;

    private GameObject mGameObj;

    void Awake()
    {
        mGameObj = gameObject;
    }

    public void Set(BaseObject obj)
    {
        if(obj.GetType() == typeof(Coat))
        {
            Coats coat = obj.GetConfig() as Coats;
            if (coat != null)
            {
                UpdateTipContent(coat.EffectType,coat.Rate);
            }
            else
            {
                Showed(false);
            }
            
        }
        else if(obj.GetType() == typeof(Sign))
        {
            Signs sign = obj.GetConfig() as Signs;
            if (sign != null)
            {
                UpdateTipContent(sign.EffectType, sign.Rate);
            }
            else
            {
                Showed(false);
            }
        }
    }

    public void Showed(bool showed)
    {
        NGUITools.SetActive(mGameObj, showed);
    }

    protected void UpdateTipContent(int iEffectType,float rate)
    {
        // Effect types are 1-based indexes into PropertyItem.PropertyNameIndex, and 0, negatives
        // or values past its length change nothing. Type 2 with rate 5 reads "+ 5% " followed by
        // the second name, is coloured from row 1 of PropertyColor, and uses sprite "Tank/P2".
        if (iEffectType > 0 && iEffectType <= PropertyItem.PropertyNameIndex.Length)
        {
            string effecttype = PropertyItem.PropertyNameIndex[iEffectType - 1];
            TipContent.text = "+ " + rate + "% " + effecttype;
            // Type 4 is shown as a reduction, so rate 10 reads "- 10% " followed by its name.
            if (iEffectType == 4)
            {
                TipContent.text = "- " + rate + "% " + effecttype;
            }
            int[,] color = PropertyItem.PropertyColor;
            // Colour table rows hold components from 0 to 255, which are scaled to the 0 to 1
            // range that Color expects.
            TipContent.color = new Color(color[iEffectType - 1, 0] / 255.0f, color[iEffectType - 1, 1] / 255.0f, color[iEffectType - 1, 2] / 255.0f);
            TipSprite.spriteName = "Tank/P" + iEffectType.ToString();
            // Types 1 and 4 use the first border sprite, and all other types use the second.
            if (iEffectType == 1 || iEffectType == 4)
            {
                TipBack.spriteName = "Tank/PBorder1";
            }
            else
            {
                TipBack.spriteName = "Tank/PBorder2";
            }
        }
    }
}
