/*
 * Item icon sprite. Setting Value shows the item's sprite and count, and shows the bind mark only
 * when showBind is on and bind equals 1. The child labels are made in Awake, so Value must not be
 * set before Awake has run.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class ToolVO
    {
        public string id;
        public int bind;
        public int counts;
    }

    public class ToolImage : UISprite
    {
        public bool showBind;
        public int cellType;
        private ToolVO vo;
        private UILabel lblCount;
        private UISprite imgBind;

        void Awake()
        {
            lblCount = UICreate.createLabel(gameObject, "", 20, -20, 40, 20, 16);
            lblCount.name = "count";
            imgBind = UICreate.createUISprite(gameObject, "bind", -20, 20);
        }

        public ToolVO Value
        {
            get { return vo; }
            set
            {
                vo = value;
                spriteName = vo.id;
                lblCount.text = vo.counts.ToString();
                imgBind.gameObject.SetActive(showBind && vo.bind == 1);
            }
        }

        public void setSize(int w, int h)
        {
            SetDimensions(w, h);
        }

        public void setPackImageDepth(int d)
        {
            depth = d;
            // Count label and bind mark draw one depth above the icon so they stay on top.
            lblCount.depth = imgBind.depth = d + 1;
        }
    }
}
