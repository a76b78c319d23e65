/*
 * Contract for a watcher of positions of type T. It can be started plainly, without prompting, or
 * within a timeout via TryStart, and then stopped. It exposes the latest position and status, with
 * events for their changes.
 */
#pragma warning disable 1591

using System;

namespace System.Device.Location
{
    public interface IGeoPositionWatcher<T>
    {
        void Start();

        void Start(bool suppressPermissionPrompt);

        bool TryStart(bool suppressPermissionPrompt, TimeSpan timeout);

        void Stop();

        GeoPosition<T> Position { get; }

        event EventHandler<GeoPositionChangedEventArgs<T>> PositionChanged;

        GeoPositionStatus Status { get; }

        event EventHandler<GeoPositionStatusChangedEventArgs> StatusChanged;
    }
}
