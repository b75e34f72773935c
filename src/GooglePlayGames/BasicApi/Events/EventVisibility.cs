namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// This enumeration represents the visibility status of an event.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// The Hidden value indicates that the event should remain hidden or be
        /// revealed to the player as part of a "slow reveal" experience.  Most
        /// events your game logic updates will be part of a slow reveal experience
        /// to teach the player how to use new game mechanics before it becomes
        /// important to the game.  In this state, the event is viewable in the
        /// statistics section of the player's Play Games profile.  Event instances
        /// which are not yet known by the player will state that they are hidden.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// The Revealed value indicates that the event will be revealed to the
        /// player immediately as of the next time the events are reloaded.  This
        /// value is used to teach new mechanics using a notification before the
        /// player has unlocked the mechanic in the game naturally.  In this state,
        /// the event is revealed in the statistics section of the player's Play
        /// Games profile.  It appears with an icon indicating that it is new to the
        /// player and temporarily an achievement to unlock the mechanic will
        /// appear in their player profile for a limited time.  Once the event is
        /// marked as Revealed, the visibility status will remain that value for the
        /// remained of the player's time in the game.
        /// </summary>
        Revealed = 2
    }
}
