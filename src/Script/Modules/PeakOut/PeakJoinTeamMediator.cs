/*
 * Connects PeakJoinTeamWindow to PureMVC notifications. A team list notification passes its body
 * to the window's setData as a List of ProtoTravelTeam, and a join result makes the window refresh
 * through update.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using Proto;

public class PeakJoinTeamMediator : PureMVC.Patterns.Mediator
{
    /// <summary>
    /// Hides the base NAME; this value is the key the constructor registers the mediator under.
    /// </summary>
    public new const string NAME = "PeakJoinTeamMediator";


    public PeakJoinTeamMediator(object viewComponent)
        : base(PeakJoinTeamMediator.NAME, viewComponent)
    {

    }

    public PeakJoinTeamWindow view
    {
        // Yields null if the view component is not a PeakJoinTeamWindow.
        get { return ViewComponent as PeakJoinTeamWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> lst = new List<string>();
        lst.Add("rPeakTeamList");
        lst.Add("rPeakJoinTeam");
        return lst;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object data = notification.Body;
        switch (name)
        {
            case "rPeakTeamList":
                view.setData(data as List<ProtoTravelTeam>);
                break;
            case "rPeakJoinTeam":
                view.update();
                break;
        }
    }
}
