/*
 * Two-tab window for the peak team mode. OnStart sizes it and centres both team panels in content.
 * initTabs runs 0.1 s later: it hides the other team, adds the tabs, registers PeakVsMediator and
 * requests peak info. destroy removes that mediator again.
 */
using UnityEngine;
using AssemblyCSharp;

public class PeakVsWindow : Window
{
    public MyTeamPanel myTeam;
    public OtherTeamPanel otherTeam;
    private Button btnMyTeam;

    protected override void OnStart()
    {
        setSize(1100, 560);
        windowBg.depth = -1;
        myTeam = UICreate.create<MyTeamPanel>(content, 550, -280);
        otherTeam = UICreate.create<OtherTeamPanel>(content, 550, -280);
        // Invoke finds initTabs by name, so this string must follow any rename.
        Invoke("initTabs", 0.1f);
    }

    private void initTabs()
    {
        otherTeam.gameObject.SetActive(false);
        btnMyTeam = UICreate.createButton(content, "我的战队", 80, 30, 125, 50, 22);
        btnMyTeam.onClick = onTab;
        UICreate.createButton(content, "战队列表", 215, 30, 125, 50, 22).onClick = onTab;
        AppFacade.getInstance().RegisterMediator(new PeakVsMediator(this));
        AppFacade.getInstance().SendNotification("sPeakInfo");
        AppFacade.getInstance().SendNotification("sPeakDivisionInfo", 0);
    }

    private void onTab(GameObject g)
    {
        bool mine = g == btnMyTeam.gameObject;
        myTeam.showModel(mine);
        myTeam.gameObject.SetActive(mine);
        otherTeam.gameObject.SetActive(!mine);
    }

    public override void destroy()
    {
        base.destroy();
        AppFacade.getInstance().RemoveMediator(PeakVsMediator.NAME);
    }
}
