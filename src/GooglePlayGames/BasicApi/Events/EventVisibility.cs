namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Visibility of an event instance.
    /// </summary>
    /// <remarks>
    /// Visibility for public events is hidden by default, while for hidden events it is revealed by
    /// default. The client is responsible for implementing the discovery of hidden events if
    /// desired.
    /// </remarks>
    /// \ingroup events_native
    public enum EventVisibility
    {
        /// <summary>
        /// Hidden.
        /// </summary>
        Hidden = 1,
        /// <summary>
        /// Revealed.
        /// </summary>
        Revealed = 2
    };
}
