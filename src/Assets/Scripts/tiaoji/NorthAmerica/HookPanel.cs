/*
 * Builds a two-board settings panel for automatic play, where each slider and check box takes its
 * start state from static fields on HookUtil and writes changes back to them from its handler.
 * Slider positions map to integer thresholds as 1 + round(value × range), with range =
 * SliderRange[1] − SliderRange[0], and the panel applies the inverse when it places each thumb.
 * The drug boxes are a master switch plus two options that exclude each other, and the pick-up
 * boxes act as a radio group. On dispose the collected settings go out through
 * HookUtil.SendHookingData.
 */
using UnityEngine;
using AssemblyCSharp;

public class HookPanel : BasePanel
{
    /// <summary>
    /// Slots 0 and 1 hold the life and magic drug thresholds, and slots 2 and 3 hold the two scroll
    /// thresholds.
    /// </summary>
    private UISlider[] slider = new UISlider[4];
    private UILabel[] lblSliderShow = new UILabel[2];
    private CheckBox[] autoUseDrugCheckBox = new CheckBox[3];
    private CheckBox[] autoPickUpCheckBox = new CheckBox[4];
    private CheckBox[] autoUseScrollCheckBox = new CheckBox[2];
    /// <summary>
    /// Remembers the last drug option chosen (1 or 2), so turning the master box back on restores
    /// that option, while HookUtil.autoUseDrug itself is 0 when the master is off.
    /// </summary>
    private int index = 0;

    protected override void OnStart()
    {
        this.transform.localPosition = new Vector3(175, -40);

        UISprite baseSprite = UICreate.createUISprite(gameObject, "defaultBaseboard2", 400, -240);
        baseSprite.SetDimensions(803, 470);
        baseSprite.depth = -1;

        Button hookBtn = UICreate.createButton(baseSprite.gameObject, LanUtil.getValue(101800), 330, -195);
        hookBtn.onClick = OnHookBtnClick;

        baseSprite = UICreate.createUISprite(gameObject, "defaultBaseboard6", 200, -242);
        baseSprite.SetDimensions(393, 450);

        UISprite titleSprite = UICreate.createUISprite(baseSprite.gameObject, "titleBg4", 0, 200);
        titleSprite.SetDimensions(354, 33);
        titleSprite.depth = 1;

        UILabel lbl = UICreate.createLabel(titleSprite.gameObject, LanUtil.getValue(101801), 0, 0, 100, 30, 20);
        lbl.pivot = UIWidget.Pivot.Center;
        lbl.transform.localPosition = Vector3.zero;
        lbl.depth = 2;

        int lblLeft = -167;
        int offset = 165;
        for (int i = 0; i < 2; i++)
        {
            this.lblSliderShow[i] = UICreate.createLabel(baseSprite.gameObject, LanUtil.getValue(101802 + i), 0, 0, 100, 30, 20);
            this.lblSliderShow[i].pivot = UIWidget.Pivot.Center;
            this.lblSliderShow[i].transform.localPosition = new Vector3(0, offset);
            offset -= 30;
            // Inverts the mapping in OnAutoUseDrugChange: if range were 99 and the stored value
            // 50, the thumb sits at 49/99, which maps back to 1 + 49 = 50.
            float value = (HookUtil.lifeAndMagic[i] - 1) / (float)(HookUtil.SliderRange[1] - HookUtil.SliderRange[0]);
            this.slider[i] = UICreate.createSlider(baseSprite.gameObject, 0, offset, 351, 9, value, "sliderBg", "sliderThumb");
            this.slider[i].onChange.Add(new EventDelegate(OnAutoUseDrugChange));
            offset -= 35;
        }

        titleSprite = UICreate.createUISprite(baseSprite.gameObject, "cutoffRule", 0, 45);
        titleSprite.SetDimensions(365, 3);

        for (int i = 0; i < 3; i++)
        {
            // Box 0 is the master switch, and boxes 1 and 2 are indented 30 units under it.
            this.autoUseDrugCheckBox[i] = UICreate.createCheckBox(baseSprite.gameObject, LanUtil.getValue(101804 + i), i == 0 ? lblLeft : lblLeft + 30, 15 - i * 30);
            // The name carries the box index, which OnClickOfAutoUseDrug parses back.
            this.autoUseDrugCheckBox[i].name = i.ToString();
            this.autoUseDrugCheckBox[i].onSelect = OnClickOfAutoUseDrug;
        }

        // A stored 0 means auto-use is off, so option 1 is ticked as the default but shown gray
        // along with option 2. Otherwise the stored value is the chosen option, and both the
        // master and that option are ticked.
        if (HookUtil.autoUseDrug == 0)
        {
            this.index = 1;
            this.autoUseDrugCheckBox[1].Selected = true;
            this.autoUseDrugCheckBox[1].SetGray(true);
            this.autoUseDrugCheckBox[2].SetGray(true);
        }
        else
        {
            this.index = HookUtil.autoUseDrug;
            this.autoUseDrugCheckBox[0].Selected = true;
            this.autoUseDrugCheckBox[HookUtil.autoUseDrug].Selected = true;
        }

        CheckBox checkBox = UICreate.createCheckBox(baseSprite.gameObject, LanUtil.getValue(101807), lblLeft, -77);
        // OnSelect dispatches on this name, so it must match a case label there.
        checkBox.name = "autoBuy";
        checkBox.onSelect = OnSelect;
        checkBox.Selected = HookUtil.autoBuyDrug;

        titleSprite = UICreate.createUISprite(baseSprite.gameObject, "titleBg4", 0, -120);
        titleSprite.SetDimensions(354, 33);
        titleSprite.depth = 1;

        lbl = UICreate.createLabel(titleSprite.gameObject, LanUtil.getValue(101808), 0, 0, 100, 30, 20);
        lbl.pivot = UIWidget.Pivot.Center;
        lbl.transform.localPosition = Vector3.zero;
        lbl.depth = 2;

        for (int i = 0; i < 2; i++)
        {
            checkBox = UICreate.createCheckBox(baseSprite.gameObject, LanUtil.getValue(101809 + i), lblLeft, -160 - i * 40);
            checkBox.onSelect = OnSelect;
            if (i == 0)
            {
                checkBox.name = "autoRevive";
                checkBox.Selected = HookUtil.autoRevive;
            }
            else
            {
                checkBox.name = "autoAvoidBoss";
                checkBox.Selected = HookUtil.autoAvoidBoss;
            }
        }

        baseSprite = UICreate.createUISprite(gameObject, "defaultBaseboard6", 600, -242);
        baseSprite.SetDimensions(393, 450);

        titleSprite = UICreate.createUISprite(baseSprite.gameObject, "titleBg4", 0, 200);
        titleSprite.SetDimensions(354, 33);
        titleSprite.depth = 1;

        lbl = UICreate.createLabel(titleSprite.gameObject, LanUtil.getValue(101822), 0, 0, 100, 30, 20);
        lbl.pivot = UIWidget.Pivot.Center;
        lbl.transform.localPosition = Vector3.zero;
        lbl.depth = 2;

        offset = 165;
        for (int i = 0; i < 2; i++)
        {
            // The label starts empty, and OnAutoUseScrollChange fills it from format text 101820 +
            // i.
            this.autoUseScrollCheckBox[i] = UICreate.createCheckBox(baseSprite.gameObject, "", lblLeft, offset);
            // Only the first scroll box gets AddHreflLabel as its callBack.
            if (i == 0) this.autoUseScrollCheckBox[i].callBack = AddHreflLabel;
            this.autoUseScrollCheckBox[i].SetTextSize(345, 100);
            this.autoUseScrollCheckBox[i].Selected = HookUtil.autoUseScroll[i];
            this.autoUseScrollCheckBox[i].name = "autoUseScroll" + i;
            this.autoUseScrollCheckBox[i].onSelect = OnSelect;
            // Traced from 165: the first slider goes at 115 and the second box at 60, then the
            // second slider goes at 20 and the offset ends at −35.
            offset -= i == 1 ? 40 : 50;
            float value = (HookUtil.transferHp[i] - 1) / (float)(HookUtil.SliderRange[1] - HookUtil.SliderRange[0]);
            this.slider[2 + i] = UICreate.createSlider(baseSprite.gameObject, 0, offset, 351, 9, value, "sliderBg", "sliderThumb");
            this.slider[2 + i].onChange.Add(new EventDelegate(OnAutoUseScrollChange));
            offset -= 55;
        }

        titleSprite = UICreate.createUISprite(baseSprite.gameObject, "titleBg4", 0, -15);
        titleSprite.SetDimensions(354, 33);
        titleSprite.depth = 1;

        lbl = UICreate.createLabel(titleSprite.gameObject, LanUtil.getValue(101811), 0, 0, 100, 30, 20);
        lbl.pivot = UIWidget.Pivot.Center;
        lbl.transform.localPosition = Vector3.zero;
        lbl.depth = 2;

        for (int i = 0; i < 4; i++)
        {
            // Lays the boxes out in two columns and two rows: x is −167 or 8, and y is −70 for i =
            // 0 and 1, −140 for i = 2 and 3. For example, i = 3 sits at (8, −140).
            autoPickUpCheckBox[i] = UICreate.createCheckBox(baseSprite.gameObject, LanUtil.getValue(101812 + i), lblLeft + (i % 2) * 175, -70 * (i / 2 + 1));
            autoPickUpCheckBox[i].name = i.ToString();
            autoPickUpCheckBox[i].onSelect = this.OnPickUpSelect;
        }

        // HookUtil.autoPickUp is used as an index into this four-slot array, so it must be 0 to 3.
        autoPickUpCheckBox[HookUtil.autoPickUp].Selected = true;
    }

    /// <summary>
    /// Gives the first scroll box's label a collider as wide as the label and 40 high, reusing an
    /// existing collider if one is present. The center is offset by half the width and −20, so the
    /// box extends right and down from the label's origin.
    /// </summary>
    private void AddHreflLabel()
    {
        GameObject go = autoUseScrollCheckBox[0].label.gameObject;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null)
        {
            box = go.AddComponent<BoxCollider>();
        }
        UILabel label = autoUseScrollCheckBox[0].label;
        box.size = new Vector3(label.width, 40);
        box.center = new Vector3(label.width / 2f, -20);

        go.AddComponent<HreflLabel>();
    }

    /// <summary>
    /// Both thresholds are recomputed whenever either slider moves. If range were 99, a value of
    /// 0.25 gives 1 + round(24.75) = 26, which is stored and formatted into the label.
    /// </summary>
    private void OnAutoUseDrugChange()
    {
        int sliderRange = HookUtil.SliderRange[1] - HookUtil.SliderRange[0];
        for (int i = 0; i < 2; i++)
        {
            HookUtil.lifeAndMagic[i] = 1 + Mathf.RoundToInt(this.slider[i].value * sliderRange);
            this.lblSliderShow[i].text = string.Format(LanUtil.getValue(101802 + i), HookUtil.lifeAndMagic[i]);
        }
    }

    /// <summary>
    /// Same mapping as the drug sliders, applied to sliders 2 and 3, with the result written into
    /// the scroll check box texts.
    /// </summary>
    private void OnAutoUseScrollChange()
    {
        int sliderRange = HookUtil.SliderRange[1] - HookUtil.SliderRange[0];
        for (int i = 0; i < 2; i++)
        {
            HookUtil.transferHp[i] = 1 + Mathf.RoundToInt(this.slider[2 + i].value * sliderRange);
            autoUseScrollCheckBox[i].setText(string.Format(LanUtil.getValue(101820 + i), HookUtil.transferHp[i]));
        }
    }

    /// <summary>
    /// A master click grays the options when it is switched off, and stores either the remembered
    /// option or 0. An option click forces the clicked box to stay ticked, and 3 − index clears the
    /// other one (1 and 2 swap).
    /// </summary>
    private void OnClickOfAutoUseDrug(CheckBox go, bool state)
    {
        int index = int.Parse(go.gameObject.name);
        if (index == 0)
        {
            autoUseDrugCheckBox[1].SetGray(!state);
            autoUseDrugCheckBox[2].SetGray(!state);
            HookUtil.autoUseDrug = state ? this.index : 0;
        }
        else
        {
            autoUseDrugCheckBox[index].Selected = true;
            autoUseDrugCheckBox[3 - index].Selected = false;
            this.index = index;
            HookUtil.autoUseDrug = index;
        }
    }

    /// <summary>
    /// Keeps exactly one box ticked: clicking the current box re-ticks it, while clicking another
    /// unticks the old box and records the new index.
    /// </summary>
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
                // Automatic buying is allowed only when vipType is above 0. Otherwise an alert is
                // shown and the box is unticked again, so the setting stays unchanged.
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

    /// <summary>
    /// Asks for the SettingWindow through a "menuOpen" notification, then resets HookControl before
    /// starting it.
    /// </summary>
    private void OnHookBtnClick(GameObject go)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow"));
        HookControl.Instance.Reset();
        HookControl.Instance.Start();
    }

    /// <summary>
    /// Sends the settings gathered by this panel, and if hooking is active, re-enables pick-up on
    /// HookControl.
    /// </summary>
    public override void dispose()
    {
        HookUtil.SendHookingData();
        if (GlobalVar.hooking) HookControl.Instance.IsCanPickUp = true;
    }
}
