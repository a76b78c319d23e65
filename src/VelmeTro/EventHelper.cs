/*
 * Runs every subscriber of an event as its own asynchronous delegate call, so the thread raising
 * the event does not wait for any handler. Each of the three InvokeEventsInThread overloads
 * handles one event-argument type and is paired with a callback that completes the call through
 * EndInvoke. Any exception a handler throws comes back in that callback and is swallowed there, so
 * one failing subscriber does not affect the others or the caller.
 */
using Communication;
using System;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using VelmeTro.Views.QuickSelection;
namespace VelmeTro
{
    internal class EventHelper
    {
        public static void InvokeEventsInThread(EventHandler<EventArgs> eventHandler, object sender, EventArgs eventArgs)
        {
            if (eventHandler != null)
            {
                // BeginInvoke accepts only a delegate with a single target, so the multicast
                // handler is split into its subscribers and each one is started separately.
                Delegate[] invkList = eventHandler.GetInvocationList();
                // Calls are started in subscription order, but they run concurrently on
                // thread-pool threads, so their finishing order is not fixed.
                for (int i = 0; i < invkList.Count(); i++)
                {
                    ((EventHandler<EventArgs>)invkList[i]).BeginInvoke(sender, eventArgs, new AsyncCallback(EndAsyncEventArgs), null);
                }
            }
        }

        private static void EndAsyncEventArgs(IAsyncResult iar)
        {
            // Delegate BeginInvoke returns an AsyncResult, and its AsyncDelegate gives back the
            // exact delegate that must be used to call EndInvoke.
            var ar = (AsyncResult)iar;
            var invkEvent = (EventHandler<EventArgs>)ar.AsyncDelegate;
            try
            {
                // EndInvoke ends the asynchronous call and rethrows any exception the handler
                // raised; the empty catch discards it so it never leaves this callback.
                invkEvent.EndInvoke(iar);
            }
            catch
            {
            }

        }

        public static void InvokeEventsInThread(EventHandler<ResponseReceivedEventArgs> eventHandler, object sender, ResponseReceivedEventArgs eventArgs)
        {
            if (eventHandler != null)
            {
                // Same per-subscriber dispatch as the EventArgs overload, finished by
                // EndAsyncEventResponseReceived.
                Delegate[] invkList = eventHandler.GetInvocationList();
                for (int i = 0; i < invkList.Count(); i++)
                {
                    ((EventHandler<ResponseReceivedEventArgs>)invkList[i]).BeginInvoke(sender, eventArgs, new AsyncCallback(EndAsyncEventResponseReceived), null);
                }
            }
        }

        private static void EndAsyncEventResponseReceived(IAsyncResult iar)
        {
            var ar = (AsyncResult)iar;
            var invkEvent = (EventHandler<ResponseReceivedEventArgs>)ar.AsyncDelegate;
            try
            {
                invkEvent.EndInvoke(iar);
            }
            catch
            {
            }
        }

        public static void InvokeEventsInThread(EventHandler<CommandSelectedEventArgs> eventHandler, object sender, CommandSelectedEventArgs eventArgs)
        {
            if (eventHandler != null)
            {
                // Same per-subscriber dispatch, finished by EndAsyncCommandSelectedEventArgs.
                Delegate[] invkList = eventHandler.GetInvocationList();
                for (int i = 0; i < invkList.Count(); i++)
                {
                    ((EventHandler<CommandSelectedEventArgs>)invkList[i]).BeginInvoke(sender, eventArgs, new AsyncCallback(EndAsyncCommandSelectedEventArgs), null);
                }
            }
        }

        private static void EndAsyncCommandSelectedEventArgs(IAsyncResult iar)
        {
            var ar = (AsyncResult)iar;
            var invkEvent = (EventHandler<CommandSelectedEventArgs>)ar.AsyncDelegate;
            try
            {
                invkEvent.EndInvoke(iar);
            }
            catch
            {
            }

        }
    }
}
