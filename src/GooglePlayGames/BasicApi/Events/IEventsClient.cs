using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Provides access to Granite's Events service.
    /// </summary>
    /// <remarks>
    /// This service provides lightweight metrics collection which is surfaced
    /// directly to games in real time via games APIs (see
    /// https://developers.google.com/games/services/android/events). The event data will be treated
    /// as a metric to be examined for by quests, and the event_id will be the metric name.
    /// </remarks>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all accesible event instances.
        /// </summary>
        /// <remarks>The callback will return a list of all accessible event instances.</remarks>
        /// <param name="source">Whether to read from cache or from network.</param>
        /// <param name="callback">Callback.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the event instance for a specific event ID.
        /// </summary>
        /// <remarks>
        /// If no event with the given ID has been recorded, the operation will succeed and the event
        /// parameter will be null.
        /// </remarks>
        /// <param name="source">Whether to read from cache or from network.</param>
        /// <param name="eventId">The ID to lookup event data for.</param>
        /// <param name="callback">Callback.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the event with the passed in ID by some number of steps
        /// </summary>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
