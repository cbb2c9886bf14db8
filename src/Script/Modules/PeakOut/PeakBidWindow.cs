/*
 * Betting window for a match between two teams. setData is called once per team, filling the left
 * side first and the right side afterwards, and setBidList fills in three preset amounts. Clicking
 * a team panel or an amount moves a highlight and stores selectTeam or copper. onBid checks the
 * player's copper and asks for confirmation, then bid sends the turns, team and amount through the
 * facade. OnStart registers PeakVsBidMediator and destroy removes it, so the mediator lives only
 * as long as the window.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class PeakBidWindow : Window
{
	/// <summary>
	/// Team id to bet on. It defaults to the first team passed to setData.
	/// </summary>
	private long selectTeam=0;
	/// <summary>
	/// Bet amount, parsed from the selected amount button's object name.
	/// </summary>
	private int copper = 0;

    private Button btnBid;
    private PeakTeamTitle teamTitle1;
    private PeakTeamTitle teamTitle2;
    private PeakMemberCell teamCell1;
    private PeakMemberCell teamCell2;
    private UISprite btn1;
    private UISprite btn2;
    private UISprite btn3;
    private UISprite select_bg;
    private UIAtlasSimpleBg select_bg2;
    private GameObject container;
    private PeakVsBidMediator mediator;
    private Proto50101510 data1;
    private Proto50101510 data2;
	/// <summary>
	/// Round value set by setTurns and passed through unchanged in the bid notification.
	/// </summary>
	private int turns;
    protected override void OnStart()
    {
        initUI();
        mediator = new PeakVsBidMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);

    }

    private void initUI()
    {
        setSize(890, 555);        
        windowBg.depth = -1;

        setBGStyle("cellbg1");
        UISprite title = UICreate.createUISprite(content, "defaultBaseboard2", 445, -202);
        title.SetDimensions(858, 375);
        // Both team panels share onClick, which tells them apart by their x position (193 or 697).
        UISprite team1 = UICreate.createUISprite(content, "defaultBaseboard1", 193, -202, onClick);
        team1.SetDimensions(335, 357);
        UISprite team2 = UICreate.createUISprite(content, "defaultBaseboard1", 697, -202, onClick);
        team2.SetDimensions(335, 357);
        UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "title_bg", "uiatlas"), 428, 14, 1, 1);
        UIAtlasSimpleBg myBg=UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "guess", "uiatlas"), 443, 16, 1, 1);
        myBg.depth = 2;
        UIAtlasSimpleBg otherBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "opponent", "uiatlas"), 444, -200, 1, 1);
        otherBg.depth = 1;
        
        UIAtlasSimpleBg line = UICreate.createUIAtlasSimpleBg(content.gameObject, UrlManager.ModuleAtlasPath("peakVS", "line", "uiatlas"), 196, -115, 316, 2);
        line.depth = 3;
        UIAtlasSimpleBg line2 = UICreate.createUIAtlasSimpleBg(content.gameObject, UrlManager.ModuleAtlasPath("peakVS", "line", "uiatlas"), 707, -115, 316, 2);
        line2.depth = 3;

        UICreate.createNormalLabel(content, "[1b241b]下注金额:[-]", 160, -406, 150, 30, 24);

        container = UICreate.createGameObject(content, 0, 0);
        // A separate panel with a higher depth than the window, so the titles and member cells
        // draw over the backgrounds.
        container.AddComponent<UIPanel>().depth = getParentDepth()+3;
        teamTitle1 = UICreate.create<PeakTeamTitle>(container, 86, -71);
        teamTitle2 = UICreate.create<PeakTeamTitle>(container, 590, -71);

        teamCell1 = UICreate.create<PeakMemberCell>(container, 86, -162);
        teamCell1.isLeader = true;
        teamCell2 = UICreate.create<PeakMemberCell>(container, 590, -162);

        select_bg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "select_bg", "uiatlas"), 193, -202, 1, 1);
        select_bg.depth = 1;
        select_bg.SetDimensions(340, 365);


        // The amount highlight starts at btn1's position, matching the default that setBidList
        // selects.
        select_bg2 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "select_bg", "uiatlas"), 322, -413, 1, 1);
        select_bg2.SetDimensions(106, 64);
        select_bg2.SetLocScale(1, 0.58f, 1);
        btn1 = UICreate.createUISprite(content, "chatInput", 322, -413, onSelect);
        btn1.SetDimensions(100, 34);
        UICreate.createNormalLabel(btn1.gameObject, "", -31, 9, 100, 30,21);

        btn2 = UICreate.createUISprite(content, "chatInput", 443, -413, onSelect);
        btn2.SetDimensions(100, 34);
        UICreate.createNormalLabel(btn2.gameObject, "", -31, 9, 100, 30,21);

        btn3 = UICreate.createUISprite(content, "chatInput", 562, -413, onSelect);
        btn3.SetDimensions(100, 34);
        UICreate.createNormalLabel(btn3.gameObject, "", -31, 9, 100, 30,21);

        btnBid = UICreate.createButton(content, "下 注", 443, -464, 100, 57,24);
        btnBid.onClick = onBid;
    }

    public void setData(Proto50101510 data)
    {
        // The first call fills the left column and makes that team the default choice; any later
        // call fills or replaces the right column. Each team needs at least one member because
        // teamer_list[0] is read. A second and third member get newly created cells at y -246 and
        // -331.
        if (data1 == null)
        {
            data1 = data;
            selectTeam = data.team_id;
            teamTitle1.setData(data);
            teamCell1.setData(data.teamer_list[0]);
            if (data.teamer_list.Count > 1) UICreate.create<PeakMemberCell>(container, 86, -246).setData(data.teamer_list[1]);
            if (data.teamer_list.Count > 2) UICreate.create<PeakMemberCell>(container, 86, -331).setData(data.teamer_list[2]);
        }
        else
        {
            data2 = data;
            teamTitle2.setData(data);
            teamCell2.setData(data.teamer_list[0]);
            if (data.teamer_list.Count > 1) UICreate.create<PeakMemberCell>(container, 590, -246).setData(data.teamer_list[1]);
            if (data.teamer_list.Count > 2) UICreate.create<PeakMemberCell>(container, 590, -331).setData(data.teamer_list[2]);
        }
        
    }

    public void setBidList(List<int> list)
    {
        // Each amount is stored as the sprite's object name so onSelect can parse it back. The
        // list must hold at least three entries.
        btn1.name = list[0].ToString();
        btn1.transform.GetChild(0).GetComponent<UILabel>().text = btn1.name;
        btn2.name = list[1].ToString();
        btn2.transform.GetChild(0).GetComponent<UILabel>().text = btn2.name;
        btn3.name = list[2].ToString();
        btn3.transform.GetChild(0).GetComponent<UILabel>().text = btn3.name;
        // Selects the first amount by default, setting copper and the highlight.
        onSelect(btn1.gameObject);
    }

    private void onClick(GameObject g)
    {
        select_bg.transform.localPosition = g.transform.localPosition;
        // The left panel sits at exactly 193, so only the right panel at 697 passes this test.
        if (g.transform.localPosition.x > 193) selectTeam = data2.team_id;
        else selectTeam = data1.team_id;
    }
    private void onSelect(GameObject g)
    {
        select_bg2.transform.localPosition = g.transform.localPosition;
        copper = int.Parse(g.name);
    }

    private void onBid(GameObject g)
    {
        // Copper and bound copper are counted together: with 600 plus 500, a bet of 1000 passes
        // and a bet of 1200 is refused.
        if(PlayerData.getInstance().data.moneyData.copper+PlayerData.getInstance().data.moneyData.bind_copper<copper)
        { 
            OperateAlert.getInstance().show("铜钱不足");
            return;
        }
        // Nothing is sent until the player confirms; bid is the confirm callback.
        MyAlert.getInstance().showWindow(string.Format("[1a251b]是否下注[00ff00]{0}[-]战队[00ff00]{1}[-]铜钱?[-]", selectTeam == data1.team_id ? data1.team_name : data2.team_name, copper), bid, "", null);
    }

    private void bid()
    {
        AppFacade.getInstance().SendNotification("sPeakBid", new List<object> { turns, selectTeam, copper });
    }

	public void setTurns(int turns)
	{
		this.turns = turns;
	}

    public override void destroy()
    {
        base.destroy();
        // Undoes the registration made in OnStart.
        AppFacade.getInstance().RemoveMediator(PeakVsBidMediator.NAME);
    }
}
