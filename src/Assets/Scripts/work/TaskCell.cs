/*
 * Task entry that records itself as the static instance and asks to open the npcTalk menu when
 * clicked.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class TaskCell : MonoBehaviour
    {
        public static TaskCell Instance;

        void Awake()
        {
            Instance = this;
        }

        public void onClick(GameObject go)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk"));
        }
    }
}
