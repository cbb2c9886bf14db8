/*
 * Card for one trial task in the choose-task window. createChildren builds the fixed layout, and
 * setData fills it from a Proto.ProtoTrialTask. It reads the trial level and description from the
 * "trial" config and shows the buttons that match the task status. All button labels share onExe,
 * which switches on the clicked object's name and sends a task notification keyed by task_id.
 * After any press the cell polls check every 0.1s until the local task state differs from the
 * shown status, then requests fresh trial info.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class ChooseTaskCell : ListCell
{
    UIAtlasSimpleBg type;
    UILabel lblDesc;
    UISprite bg;
    ToolImage award;
    UILabel lblExp;
    UILabel lblCopper;

    GameObject btnFinish;
    GameObject btnAbandon;
    
    Button btnAccept;
    Button btnSubmit;
    SimpleBg bossBg;

    /// <summary>
    /// Trial level read from config in setData. onExe uses it as an index into the fast-finish cost
    /// table, so setData must run before a fast-finish click.
    /// </summary>
    int trialLvl = 0;

    protected override void createChildren()
    {
        UICreate.createUISprite(gameObject, "defaultBaseboard5", 0, 0).SetDimensions(285, 350);

        UICreate.createUISprite(gameObject, "titleBg4", 0, 140).SetDimensions(211, 32);

        UICreate.createUISprite(gameObject, "money_1", 41, -96);
        UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("loopTask", "bg2", "uiatlas"), 23, 140).depth = 1;


        UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("loopTask", "exp", "uiatlas"), -100, -96).depth = 1;

        UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("loopTask", "line", "uiatlas"), 0, -75, 249, 3).depth = 1;

        // The sprite name comes from the object's name, e.g. "cell2" becomes "lvl2". setData later
        // overwrites it with "lvl" plus the trial level.
        type = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("loopTask", gameObject.name.Replace("cell", "lvl"), "uiatlas"), -41, 140);
        type.depth = 1;

        lblDesc = UICreate.createNormalLabel(gameObject, "", -100, -10, 210, 60, 20);
        lblDesc.color = Color.green;
        // The collider makes the description label clickable; a click starts auto-routing in
        // onClick.
        BoxCollider col = lblDesc.gameObject.AddComponent<BoxCollider>();
        col.center = new Vector3(100,-25,0);
        col.size = new Vector3(200,50,1);
        UIEventListener.Get(lblDesc.gameObject).onClick = onClick;

        UICreate.createNormalLabel(gameObject, LanUtil.getValue("100137"), -121, -51, 100, 30, 20);

        lblExp = UICreate.createNormalLabel(gameObject, "", -77, -88, 100, 30, 20);

        lblCopper = UICreate.createNormalLabel(gameObject, "", 57, -88, 100, 30, 20);

        btnFinish = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("loopTask", "button_bg2", "uiatlas"), -81, -136, 86, 36).gameObject;
        btnFinish.GetComponent<UISprite>().depth = 1;

        btnAbandon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("loopTask", "button_bg2", "uiatlas"), 79, -136, 86, 36).gameObject;
        btnAbandon.GetComponent<UISprite>().depth = 1;

        // The label, not the background sprite, carries the collider and the name that onExe
        // switches on.
        UILabel lbl = UICreate.createNormalLabel(btnFinish, LanUtil.getValue("100138"), -40,8, 100, 30, 20);
        lbl.name = "fastFinish";
        col = lbl.gameObject.AddComponent<BoxCollider>();
        col.center = new Vector3(40, -4, 0);
        col.size = new Vector3(85, 50, 0);
        UIEventListener.Get(lbl.gameObject).onClick = onExe;

        lbl = UICreate.createNormalLabel(btnAbandon, LanUtil.getValue("100139"), -40,8, 100, 30, 20);
        lbl.name = "abandon";
        col = lbl.gameObject.AddComponent<BoxCollider>();
        col.center = new Vector3(40, -4, 0);
        col.size = new Vector3(85, 50, 0);
        UIEventListener.Get(lbl.gameObject).onClick = onExe;

        btnAccept = UICreate.createButton(gameObject, LanUtil.getValue("100140"), 0, -135, 104, 55, 24);
        btnAccept.name = "accept";
        btnAccept.onClick = onExe;
        btnAccept.gameObject.SetActive(false);

        btnSubmit = UICreate.createButton(gameObject, LanUtil.getValue("100105"), 0, -135, 125, 55, 24);
        btnSubmit.name = "finish";
        btnSubmit.onClick = onExe;
        btnSubmit.gameObject.SetActive(false);

        btnAccept.gameObject.SetActive(false);
        btnFinish.gameObject.SetActive(false);
        btnAbandon.gameObject.SetActive(false);


    }

    protected override void setData(System.Object obj)
    {
        Proto.ProtoTrialTask task = obj as Proto.ProtoTrialTask;
        var miniJson = ConfigManager.getInstance().getMiniJson("trial");

        trialLvl = JsonUtil.getInt(miniJson, task.task_id + ".trial_lvl");
        // The boss image is created only on the first data. Later calls change its Url below
        // instead of creating another one.
        if (bossBg == null)
            bossBg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("trial/boss_" + trialLvl + ".png"), 0, 56);
     

        // Sprite and boss image are swapped only when the level changes, so refreshes at the same
        // level leave them alone.
        if (type.spriteName != "lvl" + trialLvl) { 
            type.spriteName = "lvl" + trialLvl;
            bossBg.Url = UrlManager.GetImagesPath("trial/boss_" + trialLvl + ".png");
        }
        // Every "$" in the tracked description text is replaced by final_value.
        lblDesc.text = new TaskTrackVO(JsonUtil.getString(miniJson, task.task_id + ".after_accept.desc")).trackText.Replace("$", task.final_value.ToString());
        lblExp.text = task.award_exp.ToString();
        lblCopper.text = (task.money.copper + task.money.bind_copper).ToString();


        // Status picks the buttons: 2 shows Accept, 3 shows fast-finish and abandon, and 4 shows
        // Submit. Any other value shows none.
        btnAccept.gameObject.SetActive(task.status == 2);
        btnSubmit.gameObject.SetActive(task.status == 4);
        btnFinish.SetActive(task.status == 3);
        btnAbandon.SetActive(task.status == 3);


    }

    /// <summary>
    /// The route target is fixed and ignores the task. It always moves the player to the same scene
    /// point with the FIGHT action.
    /// </summary>
    void onClick(GameObject go)
    {
        WorldMapUtil.endPoint = new AutoRouteVO
        {
            sceneId = 40103,
            thingId = 506003505,
            absolute = new Vector2(3582, 1630),
            action = RolePlayer.FIGHT,
        };
        WorldMapUtil.moveTo(WorldMapUtil.endPoint);
    }

    void onExe(GameObject go)
    {
        if (go.name == "fastFinish")
        {
            bool tip = true;
            // A stored true under "TrialTask" skips the prompt and confirms at once. Otherwise the
            // no-more-tips popup asks first.
            if (NoMoreTipsWindow.tipsDic2.TryGetValue("TrialTask", out tip) && tip)
            {
                onConfirm();
            }
            else
            {
                NoMoreTipsWindow.boxShow = true;
                // The cost argument is looked up by trial level, e.g. trialLvl 2 gives 7.
                NoMoreTipsWindow.showPopup("TrialTask", string.Format(LanUtil.getValue("100141"), new int[] { 0, 5, 7, 10 }[trialLvl]), onConfirm, null, LanUtil.getValue("101300"), LanUtil.getValue("100142"));
            }
        }

        if (go.name == "accept")
        {
            AppFacade.getInstance().SendNotification("sAcceptTask", (data as Proto.ProtoTrialTask).task_id);
        }
        if (go.name == "finish")            
            AppFacade.getInstance().SendNotification("sDeliverTask",(data as Proto.ProtoTrialTask) .task_id);

        if (go.name == "abandon")
            AppFacade.getInstance().SendNotification("sAbandonTask", (data as Proto.ProtoTrialTask).task_id);
        // Polling starts after every button, including fast-finish before its prompt is answered.
        // check stops it.
        InvokeRepeating("check", 0.5f, 0.1f);
    }

    void onConfirm()
    {
        AppFacade.getInstance().SendNotification("sFastFinish", (data as Proto.ProtoTrialTask).task_id);
    }

    /// <summary>
    /// Only the Accept button is toggled by this flag.
    /// </summary>
    public void setEnable(bool b)
    {
        if(btnAccept!=null)
           btnAccept.enable = b;
    }

    /// <summary>
    /// Compares TaskControl's state for this task_id with the status being shown. A missing task or
    /// a changed state sends a refresh request, and CancelInvoke then stops all repeating calls on
    /// this component.
    /// </summary>
    void check()
    {
        var t = data as Proto.ProtoTrialTask;
        TaskVO task = TaskControl.getInstance().getTaskVO(t.task_id);
        if (task == null || task.state != t.status)
        {
            AppFacade.getInstance().SendNotification("sTrialTaskInfo");
            CancelInvoke();
        }
    }
}
