/*
 * Mediator that splits peak notifications between the two panels of a PeakVsWindow: team info and
 * model info go to myTeam, and the division list goes to otherTeam. Bodies are cast with as, so a
 * body of the wrong type reaches the panel as null.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using Proto;

public class PeakVsMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "PeakVsMediator";

    public PeakVsMediator(object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    public PeakVsWindow view
    {
        get { return ViewComponent as PeakVsWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        // Only these names are passed to HandleNotification.
        return new List<string> { "rPeakInfo", "rPeakDivisionInfo", "rPeakModelInfo" };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "rPeakInfo":
                view.myTeam.setTeamInfo(notification.Body as Proto50101501);
                break;
            case "rPeakDivisionInfo":
                view.otherTeam.setData(notification.Body as Proto50101509);
                break;
            case "rPeakModelInfo":
                view.myTeam.setModelInfo(notification.Body as Proto50100156);
                break;
        }
    }
}
