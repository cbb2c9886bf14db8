/*
 * Base list cell. createChildren runs once, in Start or on the first setValue, whichever comes
 * first; setValue then stores the item and passes it to setData.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class ListCell : MonoBehaviour
    {
        public object data;
        private bool created;

        void Start()
        {
            create();
        }

        private void create()
        {
            // The flag stops children being built twice when setValue runs before Start.
            if (created)
                return;
            created = true;
            createChildren();
        }

        public void setValue(object obj)
        {
            create();
            data = obj;
            setData(obj);
        }

        protected virtual void createChildren()
        {
        }

        protected virtual void setData(object obj)
        {
        }
    }
}
