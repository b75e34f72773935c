namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// An interface to the Google Play Games Events API (Developer Preview Only).
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Loads all events visible to the currently signed in player.
        /// </summary>
        /// <param name="source">Source.</param>
        /// <param name="callback">Callback.</param>
        void FetchAllEvents(DataSource source,
                              Action<ResponseStatus,List<IEvent>> callback);

        /// <summary>
        /// Loads an event visible to the currently signed in player.
        /// </summary>
        /// <param name="source">Source.</param>
        /// <param name="eventId">Event identifier to load.</param>
        /// <param name="callback">Callback.</param>
        void FetchEvent(DataSource source,
                          string eventId,
                          Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event for the currently signed in player.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="stepsToIncrement">Steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
