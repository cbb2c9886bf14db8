/*
 * Window listing teams to join. OnStart sizes it, registers its mediator and requests the team
 * list, and setData redraws one row per team with a join button that sends that team's id. destroy
 * removes the mediator so it stops updating a closed window.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class PeakJoinTeamWindow : Window
{
    private GameObject teams;

    protected override void OnStart()
    {
        setSize(700, 450);
        AppFacade.getInstance().RegisterMediator(new PeakJoinTeamMediator(this));
        update();
    }

    public void setData(List<ProtoTravelTeam> list)
    {
        // Each call rebuilds the whole list and drops the previous rows.
        if (teams != null)
            Destroy(teams);
        teams = UICreate.createGameObject(content, 30, -60);
        teams.name = "teams";
        foreach (ProtoTravelTeam team in list)
        {
            // Rows stack 50 apart: childCount is read before the new row is added, so it is the
            // row index, and the third row lands at y -100.
            GameObject row = UICreate.createGameObject(teams, 0, -teams.transform.childCount * 50);
            row.name = team.team_id.ToString();
            UICreate.createNormalLabel(row, team.team_name + "  " + team.leader_name + "  " + team.team_force + "  " + team.teamer_amount + "/3", 0, 0, 500, 30, 20);
            UICreate.createButton(row, "加 入", 570, -15, 100, 40, 20).onClick = delegate { AppFacade.getInstance().SendNotification("sPeakJoinTeam", team.team_id); };
        }
    }

    public void update()
    {
        AppFacade.getInstance().SendNotification("sPeakTeamList");
    }

    public override void destroy()
    {
        base.destroy();
        AppFacade.getInstance().RemoveMediator(PeakJoinTeamMediator.NAME);
    }
}
