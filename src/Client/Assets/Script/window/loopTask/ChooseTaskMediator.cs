/*
 * Connects a ChooseTaskWindow view to PureMVC notifications. It registers interest only in
 * "rTrialTaskInfo", and when that notification arrives it casts the body to Proto51400347 and
 * passes it to the window's setData.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using Proto;
using UnityEngine;


public class ChooseTaskMediator:Mediator
{
    public new const string NAME = "ChooseTaskMediator";

    public ChooseTaskMediator(object viewComponent)
        : base(NAME, viewComponent)
    {

    }

    new public ChooseTaskWindow getView()
    {
        return ViewComponent as ChooseTaskWindow;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> names = new List<string>();
        names.Add("rTrialTaskInfo");
        return names;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rTrialTaskInfo":
                // The as casts give null instead of throwing: getView returns null if the view
                // component is not a ChooseTaskWindow, and setData receives null if the body is
                // another type.
                getView().setData(body as Proto51400347);

                break;
        }
    }
}
