namespace AssemblyCSharp
{
    public class BloodPoolData
    {
        public int currentHp;
        public int MaxHp;
    }
}
