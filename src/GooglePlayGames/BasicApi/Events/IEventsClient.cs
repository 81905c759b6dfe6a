/*
 * Events client contract: both fetches read from the given DataSource and reply through a callback
 * carrying a ResponseStatus, and IncrementEvent adds steps to an event by ID.
 */
using GooglePlayGames.BasicApi.Events;
using System.Collections.Generic;
using System;

namespace GooglePlayGames.BasicApi.Events
{
  public interface IEventsClient
  {
    void FetchAllEvents (DataSource source, Action<ResponseStatus, List<IEvent>> callback);

    void FetchEvent (DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

    void IncrementEvent (string eventId, uint stepsToIncrement);
  }
}
