using System;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Delegate representing a match event.
    /// </summary>
    /// <param name='match'>
    /// The match.
    /// </param>
    /// <param name='shouldAutoLaunch'>
    /// <c>true</c> if we should automatically launch this match.
    /// This is typically <c>true</c> for matches coming in via a
    /// system tray notification, where the user intent is to go
    /// play a match.
    /// </param>
    public delegate void MatchDelegate (TurnBasedMatch match, bool shouldAutoLaunch);
}
