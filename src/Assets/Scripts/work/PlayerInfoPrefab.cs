/*
 * Scales the HP and energy bars to value over maximum, and each setter stores its pair and redraws
 * both bars. SetMaxWidth should come first, because both widths start at zero.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class PlayerInfoPrefab : MonoBehaviour
    {
        public bool isLoadChild = true;
        public long thingId;
        private int hpWidth, mpWidth;
        private long hp, maxHp, mp, maxMp;

        public void SetMaxWidth(int hpW, int mpW)
        {
            hpWidth = hpW;
            mpWidth = mpW;
        }

        public void setValue(long hp, long maxHp)
        {
            this.hp = hp;
            this.maxHp = maxHp;
            forceUpdate();
        }

        public void SetEnergy(long mp, long maxMp)
        {
            this.mp = mp;
            this.maxMp = maxMp;
            forceUpdate();
        }

        public void forceUpdate()
        {
            size("playerBlood", hpWidth, hp, maxHp);
            size("playerEnergy", mpWidth, mp, maxMp);
        }

        private void size(string name, int w, long value, long max)
        {
            Transform t = transform.Find(name);
            // Looks up the bar child by name and creates a sliced sprite only when the child is
            // missing and isLoadChild is set.
            UIWidget bar = t == null && isLoadChild ? UICreate.createSlicedSprite(gameObject, name, MyUISettings.atlas2, 0, 0, 1f) : t.GetComponent<UIWidget>();
            // Multiplies before dividing so long precision is kept: width 200 with 30 of 120 gives
            // 6000 / 120 = 50. A zero or negative max gives width 0.
            bar.width = max > 0 ? (int)(w * value / max) : 0;
        }
    }
}
