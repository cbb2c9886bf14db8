/*
 * Alert layer under UIRoot, created on first use, that stacks text labels and removes each one
 * about two seconds after it is shown.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class OperateAlert : MonoBehaviour
    {
        private static OperateAlert instance;
        private List<GameObject> labels = new List<GameObject>();

        public static OperateAlert getInstance()
        {
            if (instance == null)
                instance = UICreate.create<OperateAlert>(GameObject.Find("UIRoot"), 0, 100);
            return instance;
        }

        public void show(string text)
        {
            labels.Add(UICreate.createLabel(gameObject, text, 0, 0, 400, 30, 22).gameObject);
            // Each Invoke removes the oldest label, so labels leave in the order they were added.
            Invoke("hide", 2f);
        }

        private void hide()
        {
            Destroy(labels[0]);
            labels.RemoveAt(0);
        }
    }
}
