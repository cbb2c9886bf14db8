/*
 * Relays two PureMVC notifications to a LoopTaskWindow view. "rLoopTaskInfo" carries a
 * Proto51400344 body that is cast and handed to setData, while "rDeliverTask" triggers
 * awardResult. A name must be listed in ListNotificationInterests for HandleNotification to
 * receive it.
 */
using System;
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class LoopTaskMediaor : Mediator
{
    public new const String NAME = "LoopTaskMediaor";

    public LoopTaskMediaor(object viewComponent)
        : base(NAME, viewComponent)
    {

    }

    new public LoopTaskWindow getView()
    {
        return ViewComponent as LoopTaskWindow;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> names = new List<string>();
        names.Add("rLoopTaskInfo");
		names.Add("rDeliverTask");
        return names;
    }

    public override void HandleNotification(INotification notification)
    {
        String name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rLoopTaskInfo":
                getView().setData(body as Proto51400344);
                break;
            case "rDeliverTask":
                // This case never reads the notification body; the notification alone triggers
                // awardResult.
                getView().awardResult();
                break;
			
        }
    }
}
