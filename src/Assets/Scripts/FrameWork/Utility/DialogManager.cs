/*
 * Keeps, for each integer key, a list of ShowedDialog alerts in the order they were added.
 * Dialog.Alert uses the AlertType position as the key. Before spawning a new alert it calls
 * RefreshPosition to shift the alerts already listed, and after showing it, AddAlert stores it.
 * AddAlert calls Close on the oldest entry once a key already holds three. The single instance
 * comes from NSingleton.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogManager
{
    public static DialogManager instance
    {
        get
        {
            return NSingleton.GetScriptSingleton<DialogManager>(true);
        }
    }

    /// <summary>
    /// Index 0 of each list is the oldest alert under that key, because AddAlert only appends.
    /// </summary>
    protected Dictionary<int, BetterList<ShowedDialog>> mDictionaryAlert = new Dictionary<int, BetterList<ShowedDialog>>();

    /// <summary>
    /// 每个地方往通用窗口Table上添加Alerts 
    /// </summary>
    /// <param name="key"></param>
    /// <param name="dialog"></param>
    public void AddAlert(int key, ShowedDialog dialog)
    {
        BetterList<ShowedDialog> list = null;

        if (mDictionaryAlert.TryGetValue(key, out list))
        {
            // With three or more entries, Close is called on list[0] before the new dialog is
            // appended. For example, with three alerts listed, the first is asked to close and the
            // new one becomes the fourth entry.
            if (list.size >= 3)
            {
                ShowedDialog data = list[0];
                data.Close();
            }

            list.Add(dialog);
            mDictionaryAlert[key] = list;
        }
        else
        {
            list = new BetterList<ShowedDialog>();
            list.Add(dialog);

            mDictionaryAlert.Add(key, list);
        }
    }

    /// <summary>
    /// 删除指定的dialog
    /// </summary>
    /// <param name="key"></param>
    /// <param name="dialog"></param>
    public void RemoveAlert(int key, ShowedDialog dialog)
    {
        BetterList<ShowedDialog> list = null;

        if (mDictionaryAlert.TryGetValue(key, out list))
        {
            // An unknown key, or a dialog not in that key's list, leaves everything unchanged.
            if (list.Contains(dialog))
            {
                list.Remove(dialog);
            }
        }
    }

    /// <summary>
    /// 因为有新的Dialog添加到Table上，所以原Table上的Dialog到了刷新的时候了
    /// </summary>
    /// <param name="key"></param>
    /// <param name="postion"></param>
    /// <param name="Check"></param>
    public void RefreshPosition(int key, Vector3 postion, bool Check = true)
    {
        ShowedDialog dialog = null;
        BetterList<ShowedDialog> list = null;

        if (mDictionaryAlert.TryGetValue(key, out list))
        {
            bool check = false;
            int size = list.size;

            // When Check is true, the list shifts only if at least one dialog has UpdateTime equal
            // to 0, and then every dialog in it moves by postion. When Check is false, all of them
            // move unconditionally. Dialog.Alert passes (0, 30) with the default Check of true.
            if (Check)
            {
                for (int i = 0; i < size; ++i)
                {
                    dialog = list[i];
                    if (dialog.UpdateTime == 0)
                    {
                        check = true;
                        break;
                    }
                }

                if (check)
                {
                    for (int i = 0; i < size; ++i)
                    {
                        dialog = list[i];
                        dialog.PositionAdd(postion);
                    }
                }
            }
            else
            {
                for (int i = 0; i < size; ++i)
                {
                    dialog = list[i];
                    dialog.PositionAdd(postion);
                }
            }
        }
    }
}
