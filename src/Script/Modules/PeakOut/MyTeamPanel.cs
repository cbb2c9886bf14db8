/*
 * Shows the player's team state for the peak contest. setTeamInfo takes a team message and shows
 * one of two views: the create/join buttons in container1, or the team view in container2 with
 * icon, name, power, three member cells and entry, dissolve and quit buttons. It also copies the
 * leader, team name and signup flags into PeakVSData. A per-second countdown started by
 * setTeamInfo updates the signup timer label and switches the entry button to its scene-entry
 * state. onEntry chooses which notification to send by reading that button's text, and
 * setModelInfo and showModel pass model data and visibility on to the member cells.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class MyTeamPanel : MonoBehaviour
{
    /// <summary>
    /// Holds the create and join buttons; setTeamInfo shows it when is_create is 0.
    /// </summary>
    private GameObject container1;
    /// <summary>
    /// Holds the full team view; setTeamInfo shows it when is_create is nonzero.
    /// </summary>
    private GameObject container2;
    private UILabel lblTeamName;
    private UILabel lblTeamBattle;
    private UILabel lblLeftTimes;
    private UILabel lblTime;
    private UIAtlasSimpleBg teamIcon;
    private PeakTeamCell cell1;
    private PeakTeamCell cell2;
    private PeakTeamCell cell3;
    private Button btnEntry;
    private Button btnDissolve;
    private Button btnQuit;

    // Use this for initialization
    void Start()
    {
        initUI();
    }

    /// <summary>
    /// Builds both containers hidden, so nothing is visible until setTeamInfo picks one.
    /// setTeamInfo and showModel use the widgets created here and must not run before Start.
    /// </summary>
    private void initUI()
    {
        container1 = UICreate.createGameObject(gameObject, 0, 0);
        container2 = UICreate.createGameObject(gameObject, 0, 0);
        container1.SetActive(false);
        container2.SetActive(false);

        UICreate.createUIAtlasSimpleBg(container1, UrlManager.ModuleAtlasPath("peakVS", "title_Tips", "uiatlas"), 0, 85, 1, 1);

        UICreate.createButton(container1, "创建战队", -92, 0, 125, 60,24).onClick = onCreate;
        UICreate.createButton(container1, "加入战队", 92, 0, 125, 60,24).onClick = onJoin;

        UICreate.createAtlasBtn(gameObject, UrlManager.ModuleAtlasPath("peakVS", "desc", "uiatlas"), "", -465, -195, 84, 91).onClick = openDesc;

        UIAtlasSimpleBg bg= UICreate.createUIAtlasSimpleBg(container2, UrlManager.ModuleAtlasPath("peakVS", "bg3", "uiatlas"), 61, 202, 1, 1);
        bg.SetDimensions(247, 60);
        UIAtlasSimpleBg title=UICreate.createUIAtlasSimpleBg(container2, UrlManager.ModuleAtlasPath("peakVS", "fg1", "uiatlas"), -9, 202, 1, 1);
        title.depth = 1;
        UISprite leftBg = UICreate.createUISprite(container2, "black_bg", 0, 204);
        leftBg.alpha = 0.5f;
        leftBg.SetDimensions(1055, 82);
        UISprite teamBg= UICreate.createUISprite(container2, "single_grid", -99, 204);
        teamBg.SetDimensions(76, 76);
        teamIcon= UICreate.createUIAtlasSimpleBg(container2, UrlManager.ModuleAtlasPath("peakVS", "team_1", "uiatlas"), -99, 204, 1, 1);
        teamIcon.depth = 1;
        lblTeamName= UICreate.createNormalLabel(container2, "战队名称", 39, 223, 150, 30, 20);
        lblTeamBattle= UICreate.createNormalLabel(container2, "战力", 39, 197, 150, 30, 20);

        lblLeftTimes = UICreate.createNormalLabel(container2, "", -302, -203, 300, 30, 20);

        cell1 = UICreate.create<PeakTeamCell>(container2, -332, -225);
        cell1.isLeader = true;
        cell2 = UICreate.create<PeakTeamCell>(container2, 0, -225);
        cell3 = UICreate.create<PeakTeamCell>(container2, 326, -225);


        btnEntry = UICreate.createButton(container2, "报 名", 0, -211, 125, 58, 24);
        btnEntry.onClick = onEntry;
        btnDissolve = UICreate.createButton(container2, "战队解散", 281, -211, 125, 58, 24);
        btnDissolve.onClick = onDissolve;
        btnQuit = UICreate.createButton(container2, "退出队伍", 431, -211, 125, 58, 24);
        btnQuit.onClick = onQuit;


        // Placed on the root object rather than in either container, so the schedule text stays
        // visible in both states.
        lblTime = UICreate.createNormalLabel(gameObject, "", -511, 226, 300, 100, 20);
        lblTime.depth = 3;
        lblTime.spacingY = 10;
    }

    /// <summary>
    /// Seconds of signup left. countDown decrements it once per tick.
    /// </summary>
    int count;
    public void setTeamInfo(Proto50101501 data)
    {
        // getDateStr treats both tick values as seconds counted from 1970.
        lblTime.text = string.Format("[00ff00]{0}进行淘汰赛\n{1}举行晋级赛[-]", getDateStr(data.knockout_tick), getDateStr(data.promot_tick));
        if (data.is_create == 0)
        {
            container2.SetActive(false);
            container1.SetActive(true);
        }
        else
        {
            container1.SetActive(false);
            container2.SetActive(true);
            count = data.left_signup_tick;

            // Stops any countdown from an earlier call, so repeated updates don't stack several
            // timers.
            CancelInvoke();
            // A value of -1 starts no countdown. Otherwise the first tick fires one second later.
            if(data.left_signup_tick!=-1)
            InvokeRepeating("countDown", 1, 1);
            // team_icon is zero-based against the atlas names: 0 shows team_1 and 4 shows team_5.
            teamIcon.Url = UrlManager.ModuleAtlasPath("peakVS", "team_" + (data.team_icon + 1), "uiatlas");
            lblTeamName.text = data.team_name;
            lblTeamBattle.text = data.team_force.ToString();
            PeakVSData.isLeader = data.leader_id == PlayerData.getInstance().data.roleId;
            // The timer label is shown only to the leader, and only while the signup tick is
            // nonzero.
            lblLeftTimes.gameObject.SetActive(PeakVSData.isLeader && data.left_signup_tick != 0);
            PeakVSData.teamName = data.team_name;
            PeakVSData.isEnroll = data.is_signup == 1;
            if (data.is_signup == 0)
            {
                // With count at 0 or below (including -1), the signup button stays disabled.
                btnEntry.enable = count > 0;
                btnEntry.setText("报 名");
            }
            else
            {
                btnEntry.enable = false;
                btnEntry.setText("已报名");
            }
            // Checked last, so a zero signup tick overrides both branches above and turns the
            // button into scene entry.
            if (data.left_signup_tick == 0)
            {
                btnEntry.enable = true;
                btnEntry.setText("进入场景");
            }

            btnDissolve.gameObject.SetActive(PeakVSData.isLeader);


            cell1.apply_amount = cell2.apply_amount = cell3.apply_amount = data.apply_amount;

            // Each cell learns whether it has a member. With two members, cell3 is given false and
            // receives no setData call.
            cell1.isEmpty(data.teamer_info.Count > 0);
            cell2.isEmpty(data.teamer_info.Count > 1);
            cell3.isEmpty(data.teamer_info.Count > 2);

            if (data.teamer_info.Count > 0) cell1.setData(data.teamer_info[0]);
            if (data.teamer_info.Count > 1) cell2.setData(data.teamer_info[1]);
            if (data.teamer_info.Count > 2) cell3.setData(data.teamer_info[2]);
        }
    }

    public void showModel(bool b)
    {
        cell1.showModel(b);
        cell2.showModel(b);
        cell3.showModel(b);
    }

    /// <summary>
    /// Converts seconds since 1970 to local time. Appending seven zeros multiplies by 10^7, turning
    /// seconds into 100 ns TimeSpan ticks, so 3600 becomes 36000000000 ticks, one hour after the
    /// local epoch. The month is written without padding, so March 5 at 14:30 gives "3月05日14:30".
    /// </summary>
    private string getDateStr(int ticks)
    {
        DateTime date = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long lTime = long.Parse(ticks + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        date = date.Add(toNow);


        return date.Month + date.ToString("月dd日HH:mm");
    }

    public void setModelInfo(Proto50100156 data)
    {
        // Matches cells by role_id. Cells without data are skipped, and a role that is not in the
        // team changes nothing.
        if (cell1.data != null && cell1.data.role_id == data.role_id) cell1.setModel(data);
        if (cell2.data != null && cell2.data.role_id == data.role_id) cell2.setModel(data);
        if (cell3.data != null && cell3.data.role_id == data.role_id) cell3.setModel(data);
    }

    /// <summary>
    /// Shows the value before decrementing it. Starting at 2, the label reads 2, then 1, then 0. On
    /// the 0 tick the button becomes "进入场景" and the timer stops, leaving count at -1.
    /// </summary>
    private void countDown()
    {
        lblLeftTimes.text = string.Format("报名剩余时间：{0}",TimeTransform.getInstance().transSeconds6(count));
        if (count <1)
        {
            btnEntry.enable = true;
            btnEntry.setText("进入场景");
            CancelInvoke();
        }
        count--;
    }

    private void onCreate(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsCreateTeam"));
    }
    private void onJoin(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsJoinTeam"));
    }

    private void onEntry(GameObject g)
    {
      
        // The text set by setTeamInfo or countDown acts as the state here: "进入场景" sends
        // sPeakEnter, and any other text sends sPeakEnroll.
        if (btnEntry.getText() == "进入场景") AppFacade.getInstance().SendNotification("sPeakEnter");
        else
            AppFacade.getInstance().SendNotification("sPeakEnroll");
    }
    private void onDissolve(GameObject g)
    {
        AppFacade.getInstance().SendNotification("sPeakDissolutionTeam");
    }
    private void onQuit(GameObject g)
    {
        AppFacade.getInstance().SendNotification("sPeakExitTeam");
    }

    private void openDesc(GameObject g)
    {
        IntroduceWindow.getInstance(LanUtil.getValue("101040")).show();
    }
}
