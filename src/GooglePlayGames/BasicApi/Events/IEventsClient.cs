using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi.Events
{

    /// <summary>
    /// The fetch methods are asynchronous, and results arrive through the callback together with a
    /// status. IncrementEvent takes a uint, so steps cannot be negative. DataSource chooses between
    /// cache and network.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Asynchronously retrieves all of the events defined for the current game and
        /// player.
        /// </summary>
        /// <param name="source">Where to load events from.</param>
        /// <param name="callback">To be invoked when the data is available.</param>
        void FetchAllEvents(DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Asynchronously retrieves the Event with the given event Id.
        /// </summary>
        /// <param name="source">Where to load events from.</param>
        /// <param name="eventId">Network independent id of event.</param>
        /// <param name="callback">To be invoked when the data is available.</param>
        void FetchEvent(DataSource source, string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event by the specified number of steps.
        /// </summary>
        /// <param name="eventId">Network independent id of event.</param>
        /// <param name="stepsToIncrement">Steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
