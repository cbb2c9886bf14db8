using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace AssemblyCSharp
{
    public class GameLoader : MonoBehaviour
    {
        public static GameLoader Instance;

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
            SDKInterface.Create();
        }

        public void onHeart()
        {
            AppFacade.getInstance().SendNotification("sHeart");
        }

        public void onHeartBack(long tick)
        {
            GlobalVar.server_tick = tick;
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
