// Replacement for PureMVC (not served by NuGet): notifications, mediators, and a facade dispatching to them.
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
    public interface INotification
    {
        string Name { get; }
        object Body { get; }
    }
}

namespace PureMVC.Patterns
{
    using PureMVC.Interfaces;

    public class Notification : INotification
    {
        public string Name { get; private set; }
        public object Body { get; private set; }

        public Notification(string name, object body)
        {
            Name = name;
            Body = body;
        }
    }

    public class Mediator
    {
        public const string NAME = "Mediator";
        public string MediatorName { get; private set; }
        public object ViewComponent { get; set; }

        public Mediator(string name, object viewComponent)
        {
            MediatorName = name;
            ViewComponent = viewComponent;
        }

        public virtual IList<string> ListNotificationInterests()
        {
            return new List<string>();
        }

        public virtual void HandleNotification(INotification notification)
        {
        }
    }

    public class Facade
    {
        private List<Mediator> mediators = new List<Mediator>();

        public virtual void RegisterMediator(Mediator mediator)
        {
            // Replaces any mediator already registered under that name; PureMVC instead ignores a
            // second registration of a taken name and calls OnRegister, which this stub lacks.
            RemoveMediator(mediator.MediatorName);
            mediators.Add(mediator);
        }

        public virtual Mediator RemoveMediator(string name)
        {
            Mediator mediator = RetrieveMediator(name);
            if (mediator != null) mediators.Remove(mediator);
            return mediator;
        }

        public Mediator RetrieveMediator(string name)
        {
            foreach (Mediator mediator in mediators)
                if (mediator.MediatorName == name) return mediator;
            return null;
        }

        public bool HasMediator(string name)
        {
            return RetrieveMediator(name) != null;
        }

        public virtual void SendNotification(string name, object body = null)
        {
            INotification notification = new Notification(name, body);
            foreach (Mediator mediator in mediators.ToArray())
                if (mediators.Contains(mediator) && mediator.ListNotificationInterests().Contains(name))
                    mediator.HandleNotification(notification);
        }
    }
}
