/*
 * Chooses a VIP sprite: a type of 0 or below gives vip0, and any other type gives type mod 100
 * plus one, so 105 gives vip6.
 */
namespace AssemblyCSharp
{
    public class VIPSprite : UISprite
    {
        public void SetType(int vipType)
        {
            spriteName = "vip" + (vipType > 0 ? vipType % 100 + 1 : 0);
        }

        public void setDepth(int d)
        {
            depth = d;
        }
    }
}
