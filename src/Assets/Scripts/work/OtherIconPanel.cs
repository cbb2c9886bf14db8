/*
 * Builds a drop-down group of icon buttons attached to an existing icon. CreatePanel makes a
 * hidden container 80 units below the icon, loads config for the icon's name, and makes a click on
 * the icon toggle that container. RefreshIcon is an empty virtual hook, addNewIcon adds a button
 * to both the container and iconList, and ShowSurfaceIcon lays the list out in a row.
 * onClickHandler plays a sound, hides the container and sends menuOpen with the clicked object's
 * name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class OtherIconPanel
    {
        public GameObject content;
        public JSONObject configData;
        public List<CustomInlayButton> iconList = new List<CustomInlayButton>();

        public void CreatePanel(GameObject parent, CustomInlayButton icon)
        {
            content = UICreate.createGameObject(parent, icon.transform.localPosition.x, icon.transform.localPosition.y - 80);
            content.SetActive(false);
            configData = ConfigManager.getInstance().getMiniJson(icon.name);
            icon.onClick = onIconClick;
            // RefreshIcon runs before ShowSurfaceIcon so any icons it adds are positioned.
            RefreshIcon();
            ShowSurfaceIcon();
        }

        private void onIconClick(GameObject go)
        {
            AudioUtil.playClickBtnSound();
            content.SetActive(!content.activeSelf);
        }

        public bool isEnoughLv(int lv)
        {
            return PlayerData.getInstance().data.lvl >= lv;
        }

        public CustomInlayButton GetIconByName(string res)
        {
            // Returns the first icon with a matching name, or null when none matches.
            foreach (CustomInlayButton icon in iconList)
                if (icon.name == res)
                    return icon;
            return null;
        }

        public CustomInlayButton addNewIcon(string res)
        {
            // Needs content, so CreatePanel must have run first.
            CustomInlayButton icon = UICreate.create<CustomInlayButton>(content, 0, 0);
            icon.name = icon.spriteName = res;
            icon.atlas = MyUISettings.atlas3;
            iconList.Add(icon);
            return icon;
        }

        public void onClickHandler(GameObject go)
        {
            AudioUtil.playClickBtnSound();
            content.SetActive(false);
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(go.name));
        }

        public virtual void ShowSurfaceIcon()
        {
            for (int i = 0; i < iconList.Count; i++)
                iconList[i].transform.localPosition = new Vector3(-i * 80, 0, 0);
        }

        public virtual void RefreshIcon()
        {
        }
    }
}
