/*
 * Team creation dialog: the player types a name and picks one of five icons. changeName checks the
 * name and then sends sPeakCreateTeam with the icon number and the name. The chosen icon is kept
 * as teamIcon's sprite name, which onSelect copies from the clicked icon's object name. A
 * character filter is attached to the input one second after setup.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class PeakCreateTeamWindow : Window
{
    private Button btnSure;
    private TextInput nameInput;
    private UISprite teamIcon;
    private UISprite selectBg;

    protected override void OnStart()
    {
        initUI();
    }

    private void initUI()
    {
        setSize(485, 315);

        windowBg.depth = -1;

        UISprite bg = UICreate.createUISprite(content,"defaultBaseboard2", 242, -104);
        bg.SetDimensions(458, 183);

        UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "title_bg", "uiatlas"), 245, 14, 1, 1);
        UIAtlasSimpleBg myBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "creat", "uiatlas"), 256, 16, 1, 1);
        myBg.depth = 2;

        UILabel lbl = UICreate.createNormalLabel(content, "[1b241b]创建战队需要消耗[00ff00]10W[-]绑铜[-]", 160, -167,290,30,20);
        lbl.depth = 2;

        nameInput = UICreate.createInput(content, 129, -127, 315, 30);
        // The placeholder is padded with spaces. changeName strips all spaces, so this text then
        // equals the bare placeholder it checks for.
        nameInput.setText("                   请输入战队名");
        nameInput.maxLines = 1;
        // Caps the name at 12 bytes.
        nameInput.maxBytes = 12;

        // The icons sit at x 76, 161, 246, 331 and 416 and are named team_1 to team_5, matching
        // their atlas sprites.
        for (int i = 0; i < 5; i++)
        {
            UISprite icon = UICreate.createUISprite(content, "single_grid", 76+i*85, -63, onSelect);
            icon.name = "team_" + (i + 1);
            icon.SetDimensions(76, 76);
            UIAtlasSimpleBg iconImage= UICreate.createUIAtlasSimpleBg(icon.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (i + 1), "uiatlas"), 0, 0, 1, 1);
            iconImage.depth = 2;
            if (i == 0)
            {
                // Only one highlight exists; it starts on the first icon, and onSelect reparents
                // it to the clicked one.
                selectBg = UICreate.createUISprite(icon.gameObject, "cellSelect");
                selectBg.depth = 1;
                selectBg.SetDimensions(82, 82);
            }
        }
        UISprite line = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "line", "uiatlas"), 251, -107, 1, 1);
        line.depth = 1;
        line.SetDimensions(439, 2);

        UISprite bg1 = UICreate.createUISprite(content, "single_grid", 76, -150);
        bg1.SetDimensions(76, 76);
        teamIcon = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "team_1", "uiatlas"), 76, -150, 1, 1);
        teamIcon.depth = 2;

        btnSure = UICreate.createButton(content, LanUtil.getValue("创 建"), 256, -226, 123, 57,24);
        btnSure.onClick = changeName;

        // The validator is attached after one second through delay rather than directly here.
        Invoke("delay", 1);
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        // Moves the close button to x 470 once the base layout has run.
        btnClose.transform.localPosition = new Vector3(470, 0, 0);
    }

    private void delay()
    {
        nameInput.GetComponent<UIInput>().onValidate = OnRoleNameValidate;
    }

    /// <summary>
    /// Allows CJK ideographs from 0x4E00 to 0x9FA5, ASCII letters and digits. Returning char 0
    /// makes UIInput drop the character, so spaces and symbols cannot be typed once this is
    /// attached.
    /// </summary>
    private char OnRoleNameValidate(string text, int charIndex, char addedChar)
    {
        if (addedChar >= 0x4E00 && addedChar <= 0x9FA5)
            return addedChar;
        if (addedChar >= 'A' && addedChar <= 'Z')
            return addedChar;
        if (addedChar >= 'a' && addedChar <= 'z')
            return addedChar;
        if (addedChar >= '0' && addedChar <= '9')
            return addedChar;

        return (char)0;
    }

    private void onSelect(GameObject go)
    {
        teamIcon.spriteName=go.name;
        selectBg.transform.parent = go.transform;
        selectBg.transform.localPosition = Vector3.zero;
    }

    private void changeName(GameObject go)
    {
        // Removes every space, including ones inside the name.
        string str = nameInput.getText().Replace(" ", "");
        if (str.Length == 0 || str=="请输入战队名")
        {
            OperateAlert.getInstance().show(LanUtil.getValue("请先输入战队名称"));
            return;
        }

        // Rejects names caught by the text filter, and any name containing a backslash.
        if (FilterText.GetInstance().IsInvalid(str, true) || str.Contains("\\"))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100686"));
            return;
        }

        
        // Sends the icon number as a string, for example team_3 becomes "3", followed by the name.
        AppFacade.getInstance().SendNotification("sPeakCreateTeam", new List<string> { teamIcon.spriteName.Replace("team_", ""), str});
    }
}
