using UnityEngine;

namespace AssemblyCSharp
{
    public class Image : UISprite
    {
        public UIEventListener.VoidDelegate onClick;
        public bool enable;
        private string url;

        public string Url
        {
            get { return url; }
            set
            {
                url = value;
                spriteName = value;
            }
        }

        public void setDepth(int d)
        {
            depth = d;
        }

        public void setLocation(float x, float y, float z)
        {
            transform.localPosition = new Vector3(x, y, z);
        }

        void OnClick()
        {
            if (enable && onClick != null)
                onClick(gameObject);
        }
    }
}
