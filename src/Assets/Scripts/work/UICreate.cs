/*
 * Static factory for the UI. Each widget is a new GameObject under the given parent at local (x,
 * y, z), named after its component type and often renamed by the caller. Sprites take their
 * sprite's name, and a button is a sprite background with a collider and a centered label. An
 * effect is a placeholder object that an asset bundle fills once it has loaded.
 */
using System.IO;
using UnityEngine;

namespace AssemblyCSharp
{
    public class UICreate
    {
        public static GameObject createGameObject(GameObject parent, float x, float y, float z = 0)
        {
            GameObject go = new GameObject("GameObject");
            go.transform.parent = parent.transform;
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        /// <summary>
        /// AddComponent runs the component's Awake at once, before this method or its caller sets
        /// anything, so Awake must not rely on those values. Window builds its whole frame there.
        /// </summary>
        public static T create<T>(GameObject parent, float x, float y, float z = 0) where T : Component
        {
            GameObject go = createGameObject(parent, x, y, z);
            go.name = typeof(T).Name;
            return go.AddComponent<T>();
        }

        public static Image createImage(GameObject parent, string url, float x, float y, int w, int h)
        {
            Image image = create<Image>(parent, x, y);
            image.SetDimensions(w, h);
            image.Url = url;
            return image;
        }

        /// <summary>
        /// The object's name doubles as the sprite name, so paths such as ".../btnClose" find the
        /// sprite; a null atlas is stored as given.
        /// </summary>
        private static T sprite<T>(GameObject parent, string name, float x, float y, UIAtlas atlas) where T : UISprite
        {
            T s = create<T>(parent, x, y);
            s.name = name;
            s.spriteName = name;
            s.atlas = atlas;
            return s;
        }

        public static UISprite createUISprite(GameObject parent, string sprite, float x = 0, float y = 0, UIEventListener.VoidDelegate onClick = null, UIAtlas atlas = null)
        {
            UISprite s = sprite<UISprite>(parent, sprite, x, y, atlas);
            // A collider is added only with a handler. Get reuses a listener already on the
            // object, so a second call replaces its onClick.
            if (onClick != null)
            {
                s.gameObject.AddComponent<BoxCollider>();
                UIEventListener.Get(s.gameObject).onClick = onClick;
            }
            return s;
        }

        public static UISlicedSprite createSlicedSprite(GameObject parent, string sprite, UIAtlas atlas, float x, float y, float scale)
        {
            UISlicedSprite s = sprite<UISlicedSprite>(parent, sprite, x, y, atlas);
            s.transform.localScale = Vector3.one * scale;
            return s;
        }

        public static VIPSprite CreateVIPSprite(GameObject parent, int vipType, float x, float y, int w, int h)
        {
            VIPSprite s = create<VIPSprite>(parent, x, y);
            s.SetDimensions(w, h);
            s.SetType(vipType);
            return s;
        }

        public static UILabel createLabel(GameObject parent, string text, float x = 0, float y = 0, int w = 100, int h = 30, int fontSize = 20)
        {
            UILabel label = create<UILabel>(parent, x, y);
            label.name = "label";
            label.text = text;
            label.SetDimensions(w, h);
            label.fontSize = fontSize;
            return label;
        }

        public static UILabel createNormalLabel(GameObject parent, string text, float x = 0, float y = 0, int w = 100, int h = 30, int fontSize = 20)
        {
            UILabel label = createLabel(parent, text, x, y, w, h, fontSize);
            label.pivot = UIWidget.Pivot.TopLeft;
            return label;
        }

        public static UILabel createColorLabel(GameObject parent, string text, float x, float y, int w, int h, int fontSize)
        {
            return createLabel(parent, text, x, y, w, h, fontSize);
        }

        public static Button createButton(GameObject parent, string text, float x, float y, int w = 125, int h = 60, int fontSize = 24)
        {
            Button button = makeButton(createUISprite(parent, "button_bg", x, y), text, w, h, fontSize);
            button.name = text;
            return button;
        }

        public static Button createAtlasBtn(GameObject parent, string url, string text, float x, float y, int w, int h)
        {
            return makeButton(createUIAtlasSimpleBg(parent, url, x, y), text, w, h, 24);
        }

        /// <summary>
        /// The collider matches the w by h sprite with zero depth, and the label is a child
        /// centered on the background at the same size.
        /// </summary>
        private static Button makeButton(UISprite bg, string text, int w, int h, int fontSize)
        {
            bg.SetDimensions(w, h);
            bg.gameObject.AddComponent<BoxCollider>().size = new Vector3(w, h, 0);
            Button button = bg.gameObject.AddComponent<Button>();
            button.label = createLabel(bg.gameObject, text, 0, 0, w, h, fontSize);
            return button;
        }

        /// <summary>
        /// The name is whatever spriteName holds after Url is set. A w of 0 or 1 leaves the size
        /// untouched, so the default keeps it.
        /// </summary>
        public static UIAtlasSimpleBg createUIAtlasSimpleBg(GameObject parent, string url, float x, float y, int w = 0, int h = 0)
        {
            UIAtlasSimpleBg bg = create<UIAtlasSimpleBg>(parent, x, y);
            bg.Url = url;
            bg.name = bg.spriteName;
            if (w > 1)
                bg.SetDimensions(w, h);
            return bg;
        }

        public static SimpleBg createSimpleBg(GameObject parent, string url, float x, float y)
        {
            SimpleBg bg = create<SimpleBg>(parent, x, y);
            bg.Url = url;
            return bg;
        }

        /// <summary>
        /// Returns the empty holder at once; the load callback adds the effect later and does
        /// nothing if the holder has been destroyed by then. The bundle asset must carry the file
        /// name without its extension: a url ending in fire.unity3d loads asset fire.
        /// </summary>
        public static GameObject createEffect(GameObject parent, string url)
        {
            string name = Path.GetFileNameWithoutExtension(url);
            GameObject holder = createGameObject(parent, 0, 0);
            holder.name = name;
            LoadManager.getInstance().LoadSceneUnity3d(url, delegate(LoadParam param)
            {
                if (holder == null)
                    return;
                GameObject effect = Object.Instantiate(param.assetbundle.Load(name, typeof(GameObject))) as GameObject;
                effect.transform.parent = holder.transform;
                effect.transform.localPosition = Vector3.zero;
            });
            return holder;
        }

        public static UISlider createSlider(GameObject parent, float x, float y, int w, int h, float value, string bg, string thumb)
        {
            UISlider slider = create<UISlider>(parent, x, y);
            slider.backgroundWidget = createUISprite(slider.gameObject, bg);
            slider.backgroundWidget.SetDimensions(w, h);
            slider.thumb = createUISprite(slider.gameObject, thumb).transform;
            // Set after both children exist, since setting the value may place the thumb against
            // the background.
            slider.value = value;
            return slider;
        }

        public static CheckBox createCheckBox(GameObject parent, string text, float x, float y)
        {
            CheckBox box = create<CheckBox>(parent, x, y);
            // CheckBox must provide its label as soon as it is added, because the label is written
            // to right away.
            box.label.text = text;
            return box;
        }

        public static TextInput createInput(GameObject parent, float x, float y, int w, int h)
        {
            // UIInput is added first because TextInput's Awake looks it up on the same object. The
            // top-left label shows the typed text.
            UIInput input = create<UIInput>(parent, x, y);
            createUISprite(input.gameObject, "inputBg").SetDimensions(w, h);
            input.label = createNormalLabel(input.gameObject, "", 0, 0, w, h);
            return input.gameObject.AddComponent<TextInput>();
        }
    }
}
