using System;

namespace GooglePlayGames
{
    /// <summary>
    /// Delegate representing the reporting of an achievement or event's progress.
    /// </summary>
    /// <param name='id'>
    /// The identifier.
    /// </param>
    /// <param name='progress'>
    /// The progress being reported.
    /// </param>
    /// <param name='callback'>
    /// Callback to register the reporting results.
    /// Note that the callback may come on a separate thread.
    /// The success code is a boolean indicating the return code
    /// of the native call.
    /// </param>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
