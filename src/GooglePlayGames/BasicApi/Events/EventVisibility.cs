/*
 * Marks an event as Hidden or Revealed, numbered from 1.
 */
using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        Hidden = 1, Revealed = 2
    }
}
