/*
 * Mediator that forwards team info, a bid list and a turn count to a PeakBidWindow view. The view
 * property casts ViewComponent with as, so it gives null when the component is of another type.
 * rPeakBidTurns expects a boxed int body.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using Proto;

public class PeakVsBidMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "PeakVsBidMediator";

    public PeakVsBidMediator(object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    public PeakBidWindow view
    {
        get { return ViewComponent as PeakBidWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        // Only these three notification names are passed to HandleNotification.
        return new List<string> { "rPeakTeamInfo", "rPeakBidList", "rPeakBidTurns" };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "rPeakTeamInfo":
                view.setData(notification.Body as Proto50101510);
                break;
            case "rPeakBidList":
                view.setBidList(notification.Body as List<int>);
                break;
            case "rPeakBidTurns":
                view.setTurns((int)notification.Body);
                break;
        }
    }
}
