/*
 * Base popup built in Awake: a UIPanel with depth from PopupUtil, a background, a content holder,
 * and a close button inside that holder. Subclasses fill content in OnStart, then OnLaterStart,
 * and each frame in OnUpdate.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class Window : MonoBehaviour
    {
        public GameObject content;
        public UISprite windowBg;
        public UISprite btnClose;
        private UIPanel panel;

        void Awake()
        {
            panel = gameObject.AddComponent<UIPanel>();
            // openNum grows by one per window and nothing here lowers it, so each new window sorts
            // above the last: z, then z + 1.
            panel.depth = PopupUtil.z + PopupUtil.openNum++;
            windowBg = UICreate.createUISprite(gameObject, "windowBg");
            windowBg.name = "bg";
            content = UICreate.createGameObject(gameObject, 0, 0);
            content.name = "content";
            btnClose = UICreate.createUISprite(content, "btnClose", 0, 0, onClose);
        }

        void Start()
        {
            OnStart();
            OnLaterStart();
        }

        void Update()
        {
            OnUpdate();
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnLaterStart()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        public void setSize(int w, int h)
        {
            windowBg.SetDimensions(w, h);
            // setSize(1100, 560) moves content's origin to (-550, 280), the top-left corner. The
            // close button at (1100, 0) inside content then sits on the top-right corner. Odd
            // sizes round the half toward zero.
            content.transform.localPosition = new Vector3(-w / 2, h / 2, 0);
            btnClose.transform.localPosition = new Vector3(w, 0, 0);
        }

        public void setBGStyle(string sprite)
        {
            windowBg.spriteName = sprite;
        }

        public int getParentDepth()
        {
            return panel.depth;
        }

        public void updateRenderQ(int queue)
        {
            panel.renderQueue = UIPanel.RenderQueue.StartAt;
            panel.startingRenderQueue = queue;
        }

        private void onClose(GameObject go)
        {
            destroy();
        }

        /// <summary>
        /// Both the close button and AppFacade.menuOpen end here, so an override runs on either
        /// path.
        /// </summary>
        public virtual void destroy()
        {
            Destroy(gameObject);
        }
    }
}
