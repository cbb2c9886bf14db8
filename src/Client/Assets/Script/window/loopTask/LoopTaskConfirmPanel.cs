/*
 * Standalone prompt shown after a drama scene. Start closes other popups, plays drama "0",
 * publishes itself in instance and builds its Yes/No labels 0.2s later. Either answer reopens npc
 * talk. Yes also opens the loop task window when the player's level is at least 32, and then the
 * panel destroys itself, which clears instance.
 */
using UnityEngine;
using AssemblyCSharp;

public class LoopTaskConfirmPanel : MonoBehaviour
{

    public static LoopTaskConfirmPanel instance;
    UILabel label1;
    UILabel label2;

	void Start () {
        PopupUtil.closeAllWin();
        PopupUtil.z = 15;
        PopupUtil.openNum = 0;
        instance = this;
        DramaPopup.play("0");
        DramaPopup.instance.onPlayEnd = onOver;
        Invoke("initUI", 0.2f);


	}

    /// <summary>
    /// The drama end callback does nothing, so the panel stays until a label is clicked.
    /// </summary>
    void onOver(GameObject g) { 
        
    }

    void initUI() {
        gameObject.AddComponent<UIPanel>().depth = 500;
        gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
        gameObject.GetComponent<UIPanel>().startingRenderQueue = 4500;
        // Places the panel near the bottom of the screen. With fullScreenHeight 640, y = (-640 +
        // 140) / 2 + 35 = -215.
        transform.localPosition = new Vector3(0, (-GlobalVar.fullScreenHeight + 140) / 2 + 35, 0);

        UILabel lbl = UICreate.createLabel(gameObject, LanUtil.getValue(110376), -175, 0, 100, 30, 20);
        lbl.fontSize = 20;
        label1 = UICreate.createLabel(gameObject, LanUtil.getValue(110377), -115, -60, 100, 30, 20);
        label1.transform.localScale = new Vector3(1.1f, 1.1f, 1);
        label1.name = "Yes";

        label2 = UICreate.createLabel(gameObject, LanUtil.getValue(110378), 52, -60, 100, 30, 20);
        label2.transform.localScale = new Vector3(1.1f, 1.1f, 1);
        label2.name = "No";

        BoxCollider col = label1.gameObject.AddComponent<BoxCollider>();
        col.center = new Vector3(35, 0, 0);
        col.size = new Vector3(85, 50, 0);

        UIEventListener.Get(label1.gameObject).onClick = onClick;

        col = label2.gameObject.AddComponent<BoxCollider>();
        col.center = new Vector3(45, 0, 0);
        col.size = new Vector3(100, 50, 0);
        UIEventListener.Get(label2.gameObject).onClick = onClick;
    }

    void onClick(GameObject g) {

        // Sent for both answers, before the Yes check.
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", -1, 2));
        if (g.name == "Yes")
        {
            if (PlayerData.getInstance().data.lvl >= 32)
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("loopTaskWindow", 0, 0));
        }

        Destroy(gameObject);
    }

    /// <summary>
    /// Clears the static reference so the destroyed panel is no longer reachable through instance.
    /// </summary>
    void OnDestroy() {
        instance = null;
    }
}
