/*
 * Static hooking settings with their defaults. SendHookingData packs them into a string-keyed
 * dictionary and sends it as the sHookingData notification through AppFacade.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class HookUtil
    {
        public static int[] lifeAndMagic = { 50, 50 };
        public static int[] SliderRange = { 1, 100 };
        public static int[] transferHp = { 20, 10 };
        public static int autoUseDrug = 1;
        public static bool autoBuyDrug;
        public static bool autoRevive = true;
        public static bool autoAvoidBoss;
        public static bool[] autoUseScroll = { false, false };
        public static int autoPickUp;

        public static void SendHookingData()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            // The arrays go in by reference, so later edits to these static arrays show through
            // any kept copy of the dictionary.
            data["lifeAndMagic"] = lifeAndMagic;
            data["transferHp"] = transferHp;
            data["autoUseDrug"] = autoUseDrug;
            data["autoBuyDrug"] = autoBuyDrug;
            data["autoRevive"] = autoRevive;
            data["autoAvoidBoss"] = autoAvoidBoss;
            data["autoUseScroll"] = autoUseScroll;
            data["autoPickUp"] = autoPickUp;
            AppFacade.getInstance().SendNotification("sHookingData", data);
        }
    }
}
