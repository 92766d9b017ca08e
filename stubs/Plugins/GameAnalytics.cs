// Stand-in for the GameAnalytics SDK: design and business events are kept and printed; the SDK's
// JSON decoder is handed on to System.Text.Json and gives Hashtable, ArrayList, string, double and bool.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        /// <summary>
        /// Only this stub keeps events in a list that callers can read; the real SDK sends them to
        /// its servers.
        /// </summary>
        public static readonly List<string> Events = new List<string>();

        static void Keep(string e) { Events.Add(e); Console.WriteLine("[analytics] " + e); }

        public static void NewDesignEvent(string eventName) => Keep("design " + eventName);

        public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature) =>
            Keep($"business {currency} {amount} {itemType} {itemId} {cartType} receipt:{receipt} signature:{signature}");
    }
}

namespace GameAnalyticsSDK.Utilities
{
    public static class GA_MiniJSON
    {
        public static object JsonDecode(string json)
        {
            try { using (var doc = JsonDocument.Parse(json)) return Convert(doc.RootElement); }
            catch (JsonException) { return null; }
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var table = new Hashtable();
                    foreach (var p in e.EnumerateObject()) table[p.Name] = Convert(p.Value);
                    return table;
                case JsonValueKind.Array: return new ArrayList(e.EnumerateArray().Select(Convert).ToList());
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
