/*
 * One shared instance: Start sets GlobalVar.hooking, and Reset clears it and allows pickup again.
 */
namespace AssemblyCSharp
{
    public class HookControl
    {
        public static HookControl Instance = new HookControl();
        public bool IsCanPickUp = true;

        public void Reset()
        {
            GlobalVar.hooking = false;
            IsCanPickUp = true;
        }

        public void Start()
        {
            GlobalVar.hooking = true;
        }
    }
}
