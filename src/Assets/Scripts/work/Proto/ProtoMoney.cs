/*
 * Amounts of gold, copper and bound copper, each zero by default.
 */
namespace Proto
{
    public class ProtoMoney
    {
        public int gold;
        public int copper;
        public int bind_copper;
    }
}
