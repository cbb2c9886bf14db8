/*
 * Scrollable list built from a UIPanel, a DragListView that holds the cells, and a hidden loading
 * label. Call setCell before adding data, because it fixes the cell component type, the cell size
 * and the column count used to place each new cell in a grid. Scroll events on the view are
 * forwarded to scroll, which moves the view inside its content height. At the bottom, scroll shows
 * the loading label and asks autoRefreshNextPageCallBack for the next page once, and addNewData
 * hides the label again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class DragListCell : ListCell
    {
    }

    public class DragListView : MonoBehaviour
    {
        public List<DragListCell> items = new List<DragListCell>();
        public DragList owner;

        void OnScroll(float delta)
        {
            owner.scroll(delta);
        }
    }

    public class DragList
    {
        public const int Horizontal = 0;
        public DragListView list;
        public bool isNeedToLoadNextData;
        public System.Action autoRefreshNextPageCallBack;
        private UIPanel panel;
        private UILabel loading;
        private Vector4 clip;
        private Type cellType;
        private int cellH;
        private int cellW;
        private int cols;

        public DragList(GameObject parent, Vector4 clip, int arrangement, string name)
        {
            panel = UICreate.create<UIPanel>(parent, 0, 0);
            panel.name = name;
            list = UICreate.create<DragListView>(panel.gameObject, 0, 0);
            list.owner = this;
            loading = UICreate.createLabel(panel.gameObject, "加载中...");
            loading.gameObject.SetActive(false);
            this.clip = clip;
        }

        public int depth
        {
            set { panel.depth = value; }
        }

        public void setCell<T>(int cellH, int cellW, int cols, int rows) where T : DragListCell
        {
            cellType = typeof(T);
            this.cellH = cellH;
            this.cellW = cellW;
            this.cols = cols;
        }

        public void setLocation(float x, float y)
        {
            panel.transform.localPosition = new Vector3(x, y, 0);
        }

        public void setAutoRefreshPos(float x, float y)
        {
            loading.transform.localPosition = new Vector3(x, y, 0);
        }

        public void updateClipRange(Vector4 clip)
        {
            this.clip = clip;
            // Changing the clip also resets the view to the top.
            list.transform.localPosition = Vector3.zero;
        }

        public void setListData(List<object> data)
        {
            foreach (DragListCell cell in list.items)
                UnityEngine.Object.Destroy(cell.gameObject);
            list.items.Clear();
            addNewData(data);
        }

        public void addNewData(List<object> data)
        {
            loading.gameObject.SetActive(false);
            foreach (object obj in data)
            {
                int i = list.items.Count;
                // Cells are placed row by row. With cols 3, cellW 100 and cellH 50, index 4 goes
                // to x 100, y -50.
                DragListCell cell = (DragListCell)UICreate.createGameObject(list.gameObject, i % cols * cellW, -(i / cols) * cellH).AddComponent(cellType);
                cell.name = "cell" + i;
                cell.setValue(obj);
                list.items.Add(cell);
            }
        }

        public void scroll(float delta)
        {
            // End is how far the content is taller than the clip height, and never below zero.
            // With 10 items in 3 columns there are 4 rows, so cellH 50 and clip.w 120 give 200 -
            // 120 = 80.
            float end = Mathf.Max(0, (list.items.Count + cols - 1) / cols * cellH - clip.w);
            float y = Mathf.Clamp(list.transform.localPosition.y - delta, 0, end);
            list.transform.localPosition = new Vector3(0, y, 0);
            // A page is requested only at the end, only while paging is on, and only if the
            // visible loading label does not show a pending request.
            if (y < end || !isNeedToLoadNextData || loading.gameObject.activeSelf)
                return;
            loading.gameObject.SetActive(true);
            // This callback must be set whenever isNeedToLoadNextData is true.
            autoRefreshNextPageCallBack();
        }
    }
}
