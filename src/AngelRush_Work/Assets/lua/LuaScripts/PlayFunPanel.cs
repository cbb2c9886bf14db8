/*
 * An icon panel for the "playFunIcon" module. The constructor registers a static instance and
 * builds its content under parent. RefreshIcon scans configData entries keyed "1" through Count
 * and adds a clickable icon for each type-2 entry that the level allows and that has no icon yet.
 * ShowSurfaceIcon then opens the module's main-window function when any icon is active.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

public class PlayFunPanel : OtherIconPanel
{
    public static PlayFunPanel instance;
    public static string module = "playFunIcon";
    
    
    public PlayFunPanel(GameObject parent, CustomInlayButton icon)
    {
        instance = this;
        this.CreatePanel(parent, icon);
        this.content.name = "PlayFunPanel";
    }

    public override void ShowSurfaceIcon()
    {
        base.ShowSurfaceIcon();

        for (int i = 0; i < this.iconList.Count; i++)
        {
            // The loop returns on the first active icon, so OpenFunction is called at most once
            // per call and not at all when every icon is inactive.
            if (this.iconList[i].gameObject.activeSelf)
            {
                MainWinUtil.OpenFunction(module, true);
                return;
            }
        }
    }

    public override void RefreshIcon() 
    {
        base.RefreshIcon();

        Dictionary<string, System.Object> tempDic;
        string key;
        System.Object value;
        // Keys must be consecutive numbers from 1. With keys "1", "2" and "5" and a Count of 3,
        // key "3" is skipped and "5" is never reached.
        for (int i = 1; i <= this.configData.Count; i++)
        {
            key = i.ToString();

            if (!this.configData.TryGetValue(key, out value))
                continue;

            tempDic = value as Dictionary<string, System.Object>;
            if (!this.isEnoughLv(Convert.ToInt32(tempDic["lv"])))
                continue;

            string res = tempDic["res"].ToString();
            // An icon with the same res already exists, so repeated refreshes don't duplicate it.
            if (this.GetIconByName(res) != null)
                continue;

            if (Convert.ToInt32(tempDic["type"]) == 2)
            {
                CustomInlayButton icon = this.addNewIcon(res);
                icon.onClick = onClickHandler;
            }
        }
    }
}
