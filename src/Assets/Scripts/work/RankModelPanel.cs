/*
 * Panel that holds a static reference to itself while it is alive and owns a child named "model"
 * whose visibility callers toggle.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class RankModelPanel : MonoBehaviour
    {
        public static RankModelPanel instance;
        private GameObject model;

        void Awake()
        {
            instance = this;
            // The model holder is created in Awake, so SetModelVisible works right after the
            // component is added.
            model = UICreate.createGameObject(gameObject, 0, 0);
            model.name = "model";
        }

        void OnDestroy()
        {
            instance = null;
        }

        public void SetModelVisible(bool b)
        {
            model.SetActive(b);
        }
    }
}
