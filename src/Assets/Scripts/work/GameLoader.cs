using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace AssemblyCSharp
{
    public class GameLoader : MonoBehaviour
    {
        public static GameLoader Instance;
        public static PlayerPanel playerPanel;
        public static NpcHeadPanel npcHeadPanel;

        void Start()
        {
            Instance = this;
            new GameObject("map");
            new GameObject("Thing");
            new GameObject("mainUI");
            new GameObject("UIRoot");
            AppFacade.getInstance().RegisterMediator(new GameServer());
            CenterServer.start();
            AppFacade.getInstance().RegisterMediator(new GameLoaderMediator());
            AppFacade.getInstance().RegisterMediator(new ExpPanel());
            AppFacade.getInstance().SendNotification("sLogin");
        }

        public void onLogin(RoleData data)
        {
            PlayerData.getInstance().data = data;
            RolePlayer.getInstance().setData(data);
            GameObject mainUI = GameObject.Find("mainUI");
            playerPanel = new PlayerPanel(mainUI);
            playerPanel.setLocation(-480, 320);
            npcHeadPanel = new NpcHeadPanel(mainUI);
            npcHeadPanel.setLocation(-180, 320);
            npcHeadPanel.setVisible(false);
            PingTips.instance = UICreate.create<PingTips>(mainUI, 380, 300);
            CustomInlayButton icon = UICreate.create<CustomInlayButton>(mainUI, 420, 200);
            icon.name = icon.spriteName = PlayFunPanel.module;
            icon.gameObject.SetActive(false);
            new PlayFunPanel(mainUI, icon);
            SDKInterface.Create();
        }

        public void onHeart()
        {
            AppFacade.getInstance().SendNotification("sHeart");
        }

        public void onHeartBack(long tick)
        {
            GlobalVar.server_tick = tick;
            PingTips.instance.onHert();
        }
    }

    public class GameLoaderMediator : Mediator
    {
        public new const string NAME = "GameLoaderMediator";

        public GameLoaderMediator()
            : base(NAME, null)
        {
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string> { "rLogin", "rHeart" };
        }

        public override void HandleNotification(INotification notification)
        {
            if (notification.Name == "rLogin")
                GameLoader.Instance.onLogin(notification.Body as RoleData);
            else
                GameLoader.Instance.onHeartBack((long)notification.Body);
        }
    }
}
