/*
 * Sprite whose Url setter takes the sprite name from the file name without its extension and asks
 * LoadManager to load that path; "bg/map1.unity3d" gives sprite "map1".
 */
using System.IO;
using UnityEngine;

namespace AssemblyCSharp
{
    public class UIAtlasSimpleBg : UISprite
    {
        private string url;

        public string Url
        {
            get { return url; }
            set
            {
                url = value;
                spriteName = Path.GetFileNameWithoutExtension(value);
                LoadManager.getInstance().LoadSceneUnity3d(value, null);
            }
        }

        public void SetLocScale(float x, float y, float z)
        {
            transform.localScale = new Vector3(x, y, z);
        }
    }
}
