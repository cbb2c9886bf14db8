using UnityEngine;
using AssemblyCSharp;

public class HookPanel : BasePanel
{
    private UISlider[] slider = new UISlider[4];
    private UILabel[] lblSliderShow = new UILabel[2];
    private CheckBox[] autoUseDruagCheckBox = new CheckBox[3];
    private CheckBox[] autoPickUpCheckBox = new CheckBox[4];
    private CheckBox[] autoUseScrollCheckBox = new CheckBox[2];
    private int index = 0;

    protected override void OnStart()
    {
        this.transform.localPosition = new Vector3(175, -40);

        UISprite basSprte1 = UICreate.createUISprite(gameObject, "defaultBaseboard2", 400, -240);
        basSprte1.SetDimensions(803, 470);
        basSprte1.depth = -1;

        Button hookBtn = UICreate.createButton(basSprte1.gameObject, LanUtil.getValue(101800), 330, -195);
        hookBtn.onClick = OnHookBtnClick;

        basSprte1 = UICreate.createUISprite(gameObject, "defaultBaseboard6", 200, -242);
        basSprte1.SetDimensions(393, 450);

        UISprite tileSprite1 = UICreate.createUISprite(basSprte1.gameObject, "titleBg4", 0, 200);
        tileSprite1.SetDimensions(354, 33);
        tileSprite1.depth = 1;

        UILabel lbl = UICreate.createLabel(tileSprite1.gameObject, LanUtil.getValue(101801), 0, 0, 100, 30, 20);
        lbl.pivot = UIWidget.Pivot.Center;
        lbl.transform.localPosition = Vector3.zero;
        lbl.depth = 2;

        int lblLeft = -167;
        int offset = 165;
        for (int i = 0; i < 2; i++)
        {
            this.lblSliderShow[i] = UICreate.createLabel(basSprte1.gameObject, LanUtil.getValue(101802 + i), 0, 0, 100, 30, 20);
            this.lblSliderShow[i].pivot = UIWidget.Pivot.Center;
            this.lblSliderShow[i].transform.localPosition = new Vector3(0, offset);
            offset -= 30;
            float value = ((float)(HookUtil.lifeAndMagic[i] - 1)) / (float)(HookUtil.SliderRange[1] - HookUtil.SliderRange[0]);
            this.slider[i] = UICreate.createSlider(basSprte1.gameObject, 0, offset, 351, 9, value, "sliderBg", "sliderThumb");
            this.slider[i].onChange.Add(new EventDelegate(OnAutoUseDrugChange));
            offset -= 35;
        }

        tileSprite1 = UICreate.createUISprite(basSprte1.gameObject, "cutoffRule", 0, 45);
        tileSprite1.SetDimensions(365, 3);

        for (int i = 0; i < 3; i++)
        {
            this.autoUseDruagCheckBox[i] = UICreate.createCheckBox(basSprte1.gameObject, LanUtil.getValue(101804 + i), i == 0 ? lblLeft : lblLeft + 30, 15 - i * 30);
            this.autoUseDruagCheckBox[i].name = i.ToString();
            this.autoUseDruagCheckBox[i].onSelect = OnClickOfAutoUseDrug;
        }

        if (HookUtil.autoUseDrug == 0)
        {
            this.index = 1;
            this.autoUseDruagCheckBox[1].Selected = true;
            this.autoUseDruagCheckBox[1].SetGray(true);
            this.autoUseDruagCheckBox[2].SetGray(true);
        }
        else
        {
            this.index = HookUtil.autoUseDrug;
            this.autoUseDruagCheckBox[0].Selected = true;
            this.autoUseDruagCheckBox[HookUtil.autoUseDrug].Selected = true;
        }

        CheckBox their = UICreate.createCheckBox(basSprte1.gameObject, LanUtil.getValue(101807), lblLeft, -77);
        their.name = "autoBuy";
        their.onSelect = OnSelect;
        their.Selected = HookUtil.autoBuyDrug;

        tileSprite1 = UICreate.createUISprite(basSprte1.gameObject, "titleBg4", 0, -120);
        tileSprite1.SetDimensions(354, 33);
        tileSprite1.depth = 1;

        lbl = UICreate.createLabel(tileSprite1.gameObject, LanUtil.getValue(101808), 0, 0, 100, 30, 20);
        lbl.pivot = UIWidget.Pivot.Center;
        lbl.transform.localPosition = Vector3.zero;
        lbl.depth = 2;

        for (int i = 0; i < 2; i++)
        {
            their = UICreate.createCheckBox(basSprte1.gameObject, LanUtil.getValue(101809 + i), lblLeft, -160 - i * 40);
            their.onSelect = OnSelect;
            if (i == 0)
            {
                their.name = "autoRevive";
                their.Selected = HookUtil.autoRevive;
            }
            else
            {
                their.name = "autoAvoidBoss";
                their.Selected = HookUtil.autoAvoidBoss;
            }
        }

        basSprte1 = UICreate.createUISprite(gameObject, "defaultBaseboard6", 600, -242);
        basSprte1.SetDimensions(393, 450);

        tileSprite1 = UICreate.createUISprite(basSprte1.gameObject, "titleBg4", 0, 200);
        tileSprite1.SetDimensions(354, 33);
        tileSprite1.depth = 1;

        lbl = UICreate.createLabel(tileSprite1.gameObject, LanUtil.getValue(101822), 0, 0, 100, 30, 20);
        lbl.pivot = UIWidget.Pivot.Center;
        lbl.transform.localPosition = Vector3.zero;
        lbl.depth = 2;

        offset = 165;
        for (int i = 0; i < 2; i++)
        {
            this.autoUseScrollCheckBox[i] = UICreate.createCheckBox(basSprte1.gameObject, "", lblLeft, offset);
            if (i == 0) this.autoUseScrollCheckBox[i].callBack = AddHreflLabel;
            this.autoUseScrollCheckBox[i].SetTextSize(345, 100);
            this.autoUseScrollCheckBox[i].Selected = HookUtil.autoUseScroll[i];
            this.autoUseScrollCheckBox[i].name = "autoUseScroll" + i;
            this.autoUseScrollCheckBox[i].onSelect = OnSelect;
            offset -= i == 1 ? 40 : 50;
            float value = ((float)(HookUtil.transferHp[i] - 1)) / (float)(HookUtil.SliderRange[1] - HookUtil.SliderRange[0]);
            this.slider[2 + i] = UICreate.createSlider(basSprte1.gameObject, 0, offset, 351, 9, value, "sliderBg", "sliderThumb");
            this.slider[2 + i].onChange.Add(new EventDelegate(OnAutoUseScrollChange));
            offset -= 55;
        }

        tileSprite1 = UICreate.createUISprite(basSprte1.gameObject, "titleBg4", 0, -15);
        tileSprite1.SetDimensions(354, 33);
        tileSprite1.depth = 1;

        lbl = UICreate.createLabel(tileSprite1.gameObject, LanUtil.getValue(101811), 0, 0, 100, 30, 20);
        lbl.pivot = UIWidget.Pivot.Center;
        lbl.transform.localPosition = Vector3.zero;
        lbl.depth = 2;

        for (int i = 0; i < 4; i++)
        {
            autoPickUpCheckBox[i] = UICreate.createCheckBox(basSprte1.gameObject, LanUtil.getValue(101812 + i), lblLeft + (i % 2) * 175, -70 * (i / 2 + 1));
            autoPickUpCheckBox[i].name = i.ToString();
            autoPickUpCheckBox[i].onSelect = this.OnPickUpSelect;
        }

        autoPickUpCheckBox[HookUtil.autoPickUp].Selected = true;
    }

    private void AddHreflLabel()
    {
        GameObject go = autoUseScrollCheckBox[0].label.gameObject;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null)
        {
            box = go.AddComponent<BoxCollider>();
        }
        UILabel lable = autoUseScrollCheckBox[0].label;
        box.size = new Vector3(lable.width, 40);
        box.center = new Vector3(lable.width / 2f, -20);

        go.AddComponent<HreflLabel>();
    }

    private void OnAutoUseDrugChange()
    {
        int sliderRange = HookUtil.SliderRange[1] - HookUtil.SliderRange[0];
        for (int i = 0; i < 2; i++)
        {
            HookUtil.lifeAndMagic[i] = 1 + Mathf.RoundToInt(this.slider[i].value * sliderRange);
            this.lblSliderShow[i].text = string.Format(LanUtil.getValue(101802 + i), HookUtil.lifeAndMagic[i]);
        }
    }

    private void OnAutoUseScrollChange()
    {
        int sliderRange = HookUtil.SliderRange[1] - HookUtil.SliderRange[0];
        for (int i = 0; i < 2; i++)
        {
            HookUtil.transferHp[i] = 1 + Mathf.RoundToInt(this.slider[2 + i].value * sliderRange);
            autoUseScrollCheckBox[i].setText(string.Format(LanUtil.getValue(101820 + i), HookUtil.transferHp[i]));
        }
    }

    private void OnClickOfAutoUseDrug(CheckBox go, bool state)
    {
        int index = int.Parse(go.gameObject.name);
        if (index == 0)
        {
            autoUseDruagCheckBox[1].SetGray(!state);
            autoUseDruagCheckBox[2].SetGray(!state);
            HookUtil.autoUseDrug = state ? this.index : 0;
        }
        else
        {
            autoUseDruagCheckBox[index].Selected = true;
            autoUseDruagCheckBox[3 - index].Selected = false;
            this.index = index;
            HookUtil.autoUseDrug = index;
        }
    }

    private void OnPickUpSelect(CheckBox go, bool state)
    {
        int index = int.Parse(go.name);
        if (index == HookUtil.autoPickUp)
        {
            go.Selected = true;
        }
        else
        {
            autoPickUpCheckBox[HookUtil.autoPickUp].Selected = false;
            HookUtil.autoPickUp = index;
        }
    }

    private void OnSelect(CheckBox go, bool state)
    {
        switch (go.gameObject.name)
        {
            case "autoBuy":
                if (PlayerData.getInstance().data.vipType > 0)
                {
                    HookUtil.autoBuyDrug = state;
                }
                else
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(101816));
                    go.Selected = false;
                }
                break;
            case "autoRevive":
                HookUtil.autoRevive = state;
                break;
            case "autoAvoidBoss":
                HookUtil.autoAvoidBoss = state;
                break;
            case "autoUseScroll0":
                HookUtil.autoUseScroll[0] = state;
                break;
            case "autoUseScroll1":
                HookUtil.autoUseScroll[1] = state;
                break;
        }
    }

    private void OnHookBtnClick(GameObject go)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow"));
        HookControl.Instance.Reset();
        HookControl.Instance.Start();
    }

    public override void dispose()
    {
        HookUtil.SendHookingData();
        if (GlobalVar.hooking) HookControl.Instance.IsCanPickUp = true;
    }
}
