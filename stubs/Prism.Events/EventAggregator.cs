// Stand-in for Prism.Events: only the types the add-in names; it publishes no events itself.
namespace Prism.Events
{
    public interface IEventAggregator
    {
    }

    public class EventAggregator : IEventAggregator
    {
    }
}
