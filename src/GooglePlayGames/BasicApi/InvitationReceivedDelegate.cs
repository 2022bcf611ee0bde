using System;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate representing an invitation reception event.
    /// </summary>
    /// <param name='invitation'>
    /// The invitation being received.
    /// </param>
    /// <param name='shouldAutoAccept'>
    /// <c>true</c> if we should immediately accept the invitation.
    /// This is typically <c>true</c> when the user clicks a notification
    /// in the system tray.
    /// </param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
