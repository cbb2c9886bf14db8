/*
 * Sprite whose Url setter also uses the same string as the sprite name.
 */
namespace AssemblyCSharp
{
    public class SimpleBg : UISprite
    {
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
    }
}
