/*
 * Routes marriage notifications to CoupleRide. Cruise start and stop fetch CoupleRide.getInstance
 * for a role id, a wedding plays an effect on a new CoupleRide, and a wedding end disposes the
 * current instance when there is one. rMarryCruise expects a ProtoMarryCruise body, and
 * rMarryCruiseEnd expects a boxed long role id.
 */
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MarryMediator : Mediator
{
    public new const string NAME = "MarryMediator";

    /// <summary>
    /// Registered with no view component, because it acts only on CoupleRide.
    /// </summary>
    public MarryMediator()
        : base(NAME, null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { "rMarryCruise", "rMarryCruiseEnd", "rWedding", "rWeddingEnd" };
    }

    public override void HandleNotification(INotification notification)
    {
        object data = notification.Body;
        switch (notification.Name)
        {
            case "rMarryCruise":
                ProtoMarryCruise msg = data as ProtoMarryCruise;
                CoupleRide.getInstance(msg.role_id).cruise(msg.type);
                break;
            case "rMarryCruiseEnd":
                CoupleRide.getInstance((long)data).stop();
                break;
            case "rWedding":
                new CoupleRide().playEffect(data as Proto80101401);
                break;
            case "rWeddingEnd":
                if (CoupleRide.instance != null)
                    CoupleRide.instance.dispose();
                break;
        }
    }
}
