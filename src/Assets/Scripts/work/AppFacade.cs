/*
 * Central PureMVC facade, kept as one lazily created instance, that adds two routes ahead of
 * normal delivery. "menuOpen" toggles a window named by a ModuleParam, and request names such as
 * "sLogin" go straight to the GameServer mediator. Every notification, routed or not, is still
 * passed on to the base facade's observers.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;

namespace AssemblyCSharp
{
    public class AppFacade : Facade
    {
        private static AppFacade instance;
        private Dictionary<string, Type> modules = new Dictionary<string, Type>
        {
            { "loopTaskWindow", typeof(LoopTaskWindow) },
            { "peakVsCreateTeam", typeof(PeakCreateTeamWindow) },
            { "peakVsJoinTeam", typeof(PeakJoinTeamWindow) },
            { "peakVs", typeof(PeakVsWindow) },
            { "SettingWindow", typeof(HookPanel) },
        };
        private Dictionary<string, GameObject> opened = new Dictionary<string, GameObject>();

        public static AppFacade getInstance()
        {
            if (instance == null)
                instance = new AppFacade();
            return instance;
        }

        public override void SendNotification(string name, object body = null)
        {
            // A request name is 's' followed by an upper-case letter, so "sHeart" matches and
            // "show" does not. Without a registered GameServer, such names reach only the base
            // send.
            if (name == "menuOpen")
                menuOpen(body as ModuleParam);
            else if (name.Length > 1 && name[0] == 's' && char.IsUpper(name[1]) && HasMediator(GameServer.NAME))
                RetrieveMediator(GameServer.NAME).HandleNotification(new Notification(name, body));
            base.SendNotification(name, body);
        }

        private void menuOpen(ModuleParam param)
        {
            Type type;
            if (!modules.TryGetValue(param.name, out type))
            {
                Console.WriteLine("menuOpen " + param.name);
                return;
            }
            GameObject go;
            // go != null is also false for an object Unity has destroyed, such as a window shut by
            // its own close button. That stale entry then falls through, and a fresh window
            // replaces it.
            if (opened.TryGetValue(param.name, out go) && go != null)
            {
                Window window = go.GetComponent<Window>();
                if (window != null)
                    window.destroy();
                else
                    UnityEngine.Object.Destroy(go);
                opened.Remove(param.name);
                return;
            }
            go = new GameObject(param.name);
            // Needs the UIRoot object that GameLoader.Start creates; AddComponent runs the
            // window's Awake at once.
            go.transform.parent = GameObject.Find("UIRoot").transform;
            go.AddComponent(type);
            opened[param.name] = go;
        }
    }
}
