/*
 * PureMVC mediator that keeps one static flag, isShow. It is true after a showExpPanel
 * notification and false after a hideExpPanel notification.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
    public class ExpPanel : Mediator
    {
        /// <summary>
        /// Hides the base NAME constant and is passed to the base constructor as this mediator's
        /// name.
        /// </summary>
        public new const string NAME = "ExpPanel";
        public static bool isShow;

        public ExpPanel()
            : base(NAME, null)
        {
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string> { "showExpPanel", "hideExpPanel" };
        }

        public override void HandleNotification(INotification notification)
        {
            isShow = notification.Name == "showExpPanel";
        }
    }
}
