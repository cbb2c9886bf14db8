/*
 * One lazily created menu popup under UIRoot, which Awake builds from a background sprite, a
 * collider and a label. showWindow stores the type and role info and shows the popup with the role
 * name in brackets, followed by the level text from PlayerInfoUtil. Any click on the popup hides
 * it again without destroying it, so the same instance is reused.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class MenuListVO
    {
        public long roleID;
        public string roleName;
        public int roleLevel;
        public int type;
    }

    public class MenuPopUpList : MonoBehaviour
    {
        public const int T_DEFAULT = 0;
        public const int T_PEAK_VS_DEFAULT = 1;
        private static MenuPopUpList instance;
        public int type;
        public MenuListVO info;
        private UILabel label;

        public static MenuPopUpList getInstance()
        {
            if (instance == null)
                instance = UICreate.create<MenuPopUpList>(GameObject.Find("UIRoot"), 0, 0);
            return instance;
        }

        void Awake()
        {
            UICreate.createUISprite(gameObject, "menuBg").SetDimensions(200, 100);
            gameObject.AddComponent<BoxCollider>();
            label = UICreate.createLabel(gameObject, "", 0, 0, 200, 30, 20);
        }

        public void showWindow(int type, MenuListVO info)
        {
            this.type = type;
            this.info = info;
            gameObject.SetActive(true);
            // info must not be null; the label reads like "[name] " followed by the level text.
            label.text = LanUtil.StringProfile("[", info.roleName, "] ", PlayerInfoUtil.ChangeLvl(info.roleLevel));
        }

        void OnClick()
        {
            gameObject.SetActive(false);
        }
    }
}
