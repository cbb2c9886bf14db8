/*
 * Drives the hook settings window with UI messages and checks that each control writes its
 * matching static HookUtil field, and that the start button sends the settings to the server. Each
 * test calls open(), which fills boxes and sliders in the order GetComponentsInChildren returns
 * them, so the tests address controls by index. Any change to the window's child layout shifts
 * every index used here.
 */
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class HookTests : GameTest
{
    /// <summary>
    /// Refilled by each open() call, so it always refers to the window opened most recently.
    /// </summary>
    private CheckBox[] boxes;
    private UISlider[] sliders;

    private void open()
    {
        // Opens the window through the menu message and ticks twice before looking the panel up by
        // its path under UIRoot.
        send("menuOpen", new ModuleParam("SettingWindow"));
        tick(2);
        GameObject panel = GameObject.Find("UIRoot/SettingWindow");
        boxes = panel.GetComponentsInChildren<CheckBox>();
        sliders = panel.GetComponentsInChildren<UISlider>();
    }

    [Fact]
    public void SettingsShowTheSavedValuesAndTheHookButtonStartsHooking()
    {
        // The saved values are set before open() so that the labels built on opening show 30 and
        // 15.
        GlobalVar.hooking = false;
        HookUtil.lifeAndMagic[0] = 30;
        HookUtil.transferHp[1] = 15;
        open();
        Assert.Equal("生命低于30%时使用药品", GameObject.Find("UIRoot/SettingWindow/defaultBaseboard6/label").GetComponent<UILabel>().text);
        Assert.Equal("生命低于15%时使用随机卷轴", boxes[7].label.text);
        bool revive = HookUtil.autoRevive;
        // SendMessage runs the box's OnClick handler the same way a real click does.
        boxes[4].SendMessage("OnClick");
        boxes[7].SendMessage("OnClick");
        Assert.Equal(!revive, HookUtil.autoRevive);
        Assert.Equal(boxes[7].Selected, HookUtil.autoUseScroll[1]);

        click("UIRoot/SettingWindow/defaultBaseboard2/开始挂机");
        Assert.Null(GameObject.Find("UIRoot/SettingWindow"));
        // The start button both closes the window and sends sHookingData, whose JSON starts with
        // the lifeAndMagic array holding the 30 set above.
        Assert.Contains("server <- sHookingData {\"lifeAndMagic\":[30,", output.ToString());
        Assert.True(GlobalVar.hooking);

        // IsCanPickUp is cleared, the window is opened, and the menu message is sent again while
        // it is open; the assertion expects this to set IsCanPickUp back to true.
        HookControl.Instance.IsCanPickUp = false;
        open();
        send("menuOpen", new ModuleParam("SettingWindow"));
        Assert.True(HookControl.Instance.IsCanPickUp);
    }

    [Fact]
    public void SlidersSetTheirValuesFromOne()
    {
        open();
        // Slider positions run from 0 to 1 while the stored values count from one. Position 0
        // stores 1 and position 1 stores 100, with the thumb at -175.5 and 175.5.
        sliders[0].value = 0;
        sliders[1].value = 1;
        sliders[3].value = 1;
        Assert.Equal(1, HookUtil.lifeAndMagic[0]);
        Assert.Equal(100, HookUtil.lifeAndMagic[1]);
        Assert.Equal(100, HookUtil.transferHp[1]);
        Assert.Equal("生命低于100%时使用随机卷轴", boxes[7].label.text);
        Assert.Equal(new Vector3(-175.5f, 0), sliders[0].transform.Find("sliderThumb").localPosition);
        Assert.Equal(new Vector3(175.5f, 0), sliders[1].transform.Find("sliderThumb").localPosition);
        // The clickable label's collider must begin at its left edge: center.x minus half of
        // size.x is 0.
        BoxCollider link = boxes[6].label.GetComponent<BoxCollider>();
        Assert.Equal(0, link.center.x - link.size.x / 2);
    }

    [Fact]
    public void DrugChoicesActAsAPairThatTheDrugBoxGreys()
    {
        // Starting from choice 1, clicking box 0 clears the choice to 0 and box 2 then ignores its
        // click. Clicking box 0 again restores 1. After two more clicks on box 2, choice 2 is
        // selected and box 1 is cleared.
        HookUtil.autoUseDrug = 1;
        open();
        boxes[0].SendMessage("OnClick");
        Assert.Equal(0, HookUtil.autoUseDrug);
        boxes[2].SendMessage("OnClick");
        Assert.False(boxes[2].Selected);
        boxes[0].SendMessage("OnClick");
        Assert.Equal(1, HookUtil.autoUseDrug);
        boxes[2].SendMessage("OnClick");
        boxes[2].SendMessage("OnClick");
        Assert.Equal(2, HookUtil.autoUseDrug);
        Assert.True(boxes[2].Selected);
        Assert.False(boxes[1].Selected);
    }

    [Fact]
    public void OnlyVipBuysDrugsAutomatically()
    {
        HookUtil.autoBuyDrug = false;
        // With vipType 0 the click shows an OperateAlert and leaves the box clear; after vipType
        // is set to 102, the same click turns autoBuyDrug on.
        PlayerData.getInstance().data.vipType = 0;
        open();
        boxes[3].SendMessage("OnClick");
        Assert.False(boxes[3].Selected);
        Assert.False(HookUtil.autoBuyDrug);
        Assert.NotNull(GameObject.Find("UIRoot/OperateAlert/label"));
        PlayerData.getInstance().data.vipType = 102;
        boxes[3].SendMessage("OnClick");
        Assert.True(HookUtil.autoBuyDrug);
    }

    [Fact]
    public void PickUpIsOneChoiceThatCannotBeCleared()
    {
        // autoPickUp 0 appears as box 8 selected. Two clicks on box 11 leave it selected with
        // value 3, so a repeat click does not clear the choice, and box 8 is released.
        HookUtil.autoPickUp = 0;
        open();
        Assert.True(boxes[8].Selected);
        boxes[11].SendMessage("OnClick");
        boxes[11].SendMessage("OnClick");
        Assert.Equal(3, HookUtil.autoPickUp);
        Assert.True(boxes[11].Selected);
        Assert.False(boxes[8].Selected);
    }
}

/// <summary>
/// Opens the flower window over a rank model panel whose model is hidden. Giving sends sGiveFlower
/// with the item id, and closing the window brings the model back.
/// </summary>
public class FlowerTests : GameTest
{
    [Fact]
    public void FlowersAreGivenAndClosingShowsTheRankModel()
    {
        GameObject root = GameObject.Find("UIRoot");
        // The model is hidden first, so the final NotNull can pass only if closing the flower
        // window shows it again; GameObject.Find skips inactive objects.
        UICreate.create<RankModelPanel>(root, 0, 0).SetModelVisible(false);
        UICreate.create<ChooseFlowerWindow>(root, 0, 0);
        tick();
        Assert.Equal("999元宝", GameObject.Find("ChooseFlowerWindow/content/200001006/label").GetComponent<UILabel>().text);
        click("ChooseFlowerWindow/content/200001005/赠 送");
        Assert.Contains("server <- sGiveFlower 200001005", output.ToString());
        click("ChooseFlowerWindow/content/btnClose");
        Assert.Null(GameObject.Find("ChooseFlowerWindow"));
        Assert.NotNull(GameObject.Find("RankModelPanel/model"));
    }
}
