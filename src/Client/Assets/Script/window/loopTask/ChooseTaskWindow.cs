/*
 * Window that shows up to three trial task cards and offers a paid fast-finish of all of them.
 * OnStart registers a ChooseTaskMediator, builds cells named cell1 to cell3 and requests trial
 * info. setData then fills the cells in order from task_list and computes leftTimes, which onFast
 * turns into the price shown in its confirmation. destroy removes the mediator registered on
 * start.
 */
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class ChooseTaskWindow : Window
{
    UILabel lblLeft;
    UILabel lblDesc;
    public Button btnFast;
    ChooseTaskMediator mediator;
    int leftTimes;
    protected override void OnStart()
    {
        updateRenderQ(3400);
        mediator = new ChooseTaskMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        InitUI();
    }

    void InitUI()
    {
        setSize(974, 535);
        UICreate.createUISprite(content, "defaultBaseboard2", 499, -277).SetDimensions(935, 467);

        lblLeft = UICreate.createNormalLabel(content,"" ,320,-48,500,50,20);
        lblLeft.text = string.Format(LanUtil.getValue(110373),1,5);

        lblDesc = UICreate.createNormalLabel(content, "", 44, -426, 800, 100, 20);
        lblDesc.text = LanUtil.getValue(110374);

        // The fast-finish button stays usable only while left_times is above zero, which setData
        // sets.
        btnFast = UICreate.createButton(content,"一键完成高级试炼", 843, -465,220,60,24);
        btnFast.onClick = onFast;

        ChooseTaskCell cell = UICreate.create<ChooseTaskCell>(content, 186  , -247, 0);
        cell.name = "cell1";

        cell = UICreate.create<ChooseTaskCell>(content, 498  , -247, 0);
        cell.name = "cell2";

        cell = UICreate.create<ChooseTaskCell>(content, 810 , -247, 0);
        cell.name = "cell3";
        
        AppFacade.getInstance().SendNotification("sTrialTaskInfo");

    }

    public void setData(Proto51400347 data)
    {
        lblLeft.text = string.Format(LanUtil.getValue(110375), data.left_times);
        btnFast.enable = data.left_times > 0;
        leftTimes = data.left_times;
        for (int i = 0; i < data.task_list.Count; i++) {
            // Cells are found by name, so the order of task_list decides which card shows which
            // task.
            var t = content.transform.FindChild("cell" + (i + 1));
            t.gameObject.SetActive(true);
            t.GetComponent<ChooseTaskCell>().setValue(data.task_list[i]);
            t.GetComponent<ChooseTaskCell>().setEnable(data.left_times > 0);
            // leftTimes counts what is still to do. The first two tasks count down unless still
            // waiting to be accepted (status 2); the third counts down only once it can be
            // submitted (status 4). E.g. left_times 5 with statuses 2, 3, 4 gives 3.
            if (i < 2)
            {
                if (data.task_list[i].status != 2)
                    leftTimes--;
            }
            else {
                if (data.task_list[i].status == 4)
                    leftTimes--;
            }
        }

    }

    void onFast(GameObject g)
    {
        MyAlert.cancelEnable = true;
        // The price is leftTimes times 10, e.g. 3 gives 30.
        MyAlert.getInstance().showWindow(string.Format("您确定花费{0}元宝\n一键完成高级试炼吗？", leftTimes*10), onConfirm,"");
    }

    void onConfirm() {
        AppFacade.getInstance().SendNotification("sTrialFinishAll");
    }

    public override void destroy()
    {
        base.destroy();
        AppFacade.getInstance().RemoveMediator(ChooseTaskMediator.NAME);
    }
}
