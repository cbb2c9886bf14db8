/*
 * Boots the client and reacts to server replies. Start reads the SDK config, makes the root
 * objects, registers the mediators and sends "sLogin". Replies come back as "r" notifications that
 * GameLoaderMediator hands to the static Instance. onLogin builds the HUD the later handlers use,
 * and onThingIn keeps the player list that changeTarget cycles through.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp.server;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace AssemblyCSharp
{
    public class GameLoader : MonoBehaviour
    {
        public static GameLoader Instance;
        /// <summary>
        /// Both panels stay null until onLogin, so rRoleInfo, rContract and change_monster need
        /// rLogin to come first.
        /// </summary>
        public static PlayerPanel playerPanel;
        public static NpcHeadPanel npcHeadPanel;
        private List<ThingPlayer> things = new List<ThingPlayer>();
        private ThingPlayer target;

        void Start()
        {
            Instance = this;
            string[] sdkConfig = Resources.Load<TextAsset>("loading/sdkConfig").text.Split(' ');
            SDKPlatform.CUR_PLATFORM = (SDKPlatformType)Enum.Parse(typeof(SDKPlatformType), sdkConfig[0]);
            ServerConfig.market = int.Parse(sdkConfig[1]);
            ServerConfig.sign = sdkConfig[2];
            ServerConfig.serverId = int.Parse(sdkConfig[3]);
            ServerConfig.center_server = sdkConfig[4];
            new GameObject("map");
            new GameObject("Thing");
            new GameObject("mainUI");
            new GameObject("UIRoot");
            // GameServer is registered first because AppFacade routes "s" requests only when it
            // exists. "sLogin" goes last so GameLoaderMediator is already in place for "rLogin".
            AppFacade.getInstance().RegisterMediator(new GameServer());
            CenterServer.start();
            AppFacade.getInstance().RegisterMediator(new GameLoaderMediator());
            AppFacade.getInstance().RegisterMediator(new ExpPanel());
            AppFacade.getInstance().RegisterMediator(new MarryMediator());
            // If GameServer holds a reply for sLogin, it sends it inside this call, so onLogin
            // runs before Start returns.
            AppFacade.getInstance().SendNotification("sLogin");
        }

        /// <summary>
        /// Stores the role where PlayerData and RolePlayer read it, then builds the HUD under
        /// mainUI. npcHeadPanel stays hidden until changeTarget picks a target, and
        /// PingTips.instance is set here for onHeartBack.
        /// </summary>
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
            SDKInterface.UpdatePlayerInfo();
        }

        public void onRoleInfo(RoleData data)
        {
            // The old data is read before the overwrite so changes can be found. vipType 1 to 2
            // updates the badge and plays the upgrade, while 2 to 1 only updates it. Only a higher
            // lvl reports the level and refreshes the fun icons.
            RoleData old = PlayerData.getInstance().data;
            PlayerData.getInstance().data = RolePlayer.getInstance().roleData = data;
            playerPanel.refreshData();
            if (data.vipType != old.vipType)
            {
                playerPanel.changeVIPtype(data.vipType);
                if (data.vipType > old.vipType)
                    playerPanel.upgradeVIPType();
            }
            if (data.lvl > old.lvl)
            {
                SDKInterface.UpdateLevel(data.lvl);
                PlayFunPanel.instance.RefreshIcon();
                PlayFunPanel.instance.ShowSurfaceIcon();
            }
        }

        /// <summary>
        /// Reuses the player found by roleId while it still has an avatar. Otherwise it drops that
        /// player from things (a null lookup removes nothing) and places a fresh one. The HP bar is
        /// updated only for the current target.
        /// </summary>
        public void onThingIn(IEnumerable<AnData> list)
        {
            foreach (AnData data in list)
            {
                ThingPlayer thing = ThingUtil.getThingById(data.roleId);
                if (thing == null || thing.avatar == null)
                {
                    things.Remove(thing);
                    thing = new ThingPlayer();
                    thing.place(data.roleId);
                    things.Add(thing);
                }
                thing.data = data;
                if (thing == target)
                    npcHeadPanel.setHpData(data);
            }
        }

        public void changeTarget()
        {
            if (things.Count == 0)
                return;
            // IndexOf gives -1 for a null or dropped target, so the pick starts at index 0. With
            // three players and the target at 2, (2 + 1) % 3 wraps to 0.
            target = things[(things.IndexOf(target) + 1) % things.Count];
            npcHeadPanel.refreshData(target.data);
            npcHeadPanel.setVisible(true);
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
            return new List<string> { "rLogin", "rHeart", "rRoleInfo", "rContract", "rLoginGift", "rThingIn", "change_monster" };
        }

        public override void HandleNotification(INotification notification)
        {
            // (long) and (int) unbox, so rHeart needs a boxed long and rContract a boxed int; any
            // other type throws InvalidCastException.
            if (notification.Name == "rLogin")
                GameLoader.Instance.onLogin(notification.Body as RoleData);
            else if (notification.Name == "rHeart")
                GameLoader.Instance.onHeartBack((long)notification.Body);
            else if (notification.Name == "rRoleInfo")
                GameLoader.Instance.onRoleInfo(notification.Body as RoleData);
            else if (notification.Name == "rContract")
                GameLoader.playerPanel.updateContract((int)notification.Body);
            else if (notification.Name == "rThingIn")
                GameLoader.Instance.onThingIn(notification.Body as IEnumerable<AnData>);
            else if (notification.Name == "change_monster")
                GameLoader.Instance.changeTarget();
            else
            {
                // Only rLoginGift reaches this branch, since each other listed name has its own.
                // Its body must be an int[] of at least two entries: login days, then gift days.
                int[] days = notification.Body as int[];
                LoginGiftDataCenter.loginDays = days[0];
                LoginGiftDataCenter.giftDays = days[1];
            }
        }
    }
}
