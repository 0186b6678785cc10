// Stand-in for the analytics service: it keeps the events it is given and sends nothing.
using System.Collections.Generic;

namespace DordeZa.DataAnalytics
{
    public class TelemetryEvent
    {
        public string Name { get; private set; }
        public string Value { get; private set; }
        public int Count { get; private set; }

        public static TelemetryEvent Create(string name, string value, int count) =>
            new TelemetryEvent { Name = name, Value = value, Count = count };
    }
}

namespace DordeZa.DataAnalytics.GoogleAnalytics
{
    public static class Ga4Helper
    {
        /// <summary>The events waiting to be sent.</summary>
        public static readonly List<TelemetryEvent> Pending = new List<TelemetryEvent>();
        /// <summary>The events that SendEvents took; nothing leaves the machine.</summary>
        public static readonly List<TelemetryEvent> Sent = new List<TelemetryEvent>();
        public static string UserId { get; private set; }

        public static void InitializeGA4Tracking(string userId, string measurementId, string apiSecret,
            string softwareVersion, string packageName, string packageVersion)
        {
            UserId = userId;
        }

        public static void SendCommandEventToGa(string command, string result, string details) =>
            Pending.Add(TelemetryEvent.Create(command, result + "/" + details, 1));

        public static void SendEvents()
        {
            Sent.AddRange(Pending);
            Pending.Clear();
        }
    }
}
