/*
 * A static event hub keyed by enum values. The listeners for one key must share a delegate shape
 * and are combined into a single multicast delegate. Broadcast invokes that delegate with zero to
 * six arguments, either directly on the calling thread or queued through loom. Adding a listener
 * fixes the delegate type for its key, removal checks that type, and a key whose last listener
 * goes is dropped. Mismatches raise ListenerException on add or remove and BroadcastException on
 * send.
 */
using System;
using System.Collections.Concurrent;

namespace BraroNia.Utils
{
    public static class EventSystem
    {
		/// <summary>
		/// Keys compare by enum type as well as value, so two enums with the same number never
		/// share listeners. A fresh key holds null until the combine that follows OnListenerAdding.
		/// </summary>
		private static ConcurrentDictionary<Enum, Delegate> mEventTable = new ConcurrentDictionary<Enum, Delegate>();
        
        /// <summary>
        /// Must be assigned before any Broadcast with onMainThread true, otherwise such calls throw
        /// LoomException.
        /// </summary>
        public static ILoom loom;

        /// <summary>
        /// Thrown when the stored delegate for a key does not pass the type test of the Broadcast
        /// overload used.
        /// </summary>
        public class BroadcastException : Exception
	    {
            public BroadcastException(string msg)
                : base(msg)
            {
            }
	    }

	    /// <summary>
	    /// Thrown when an add or remove disagrees with the delegate type stored for a key, or
	    /// targets an unknown or empty key.
	    /// </summary>
	    public class ListenerException : Exception
	    {
            public ListenerException(string msg)
                : base(msg)
	        {
	        }
	    }
		
		/// <summary>
		/// Thrown when a main-thread broadcast is requested while loom is unset.
		/// </summary>
		public class LoomException : Exception
	    {
            public LoomException(string msg)
                : base(msg)
	        {
	        }
	    }

        /// <summary>
        /// Creates the key with a null value on first use, so the cast-and-combine in AddListener
        /// can start from null. Once a key has listeners, the new handler's runtime type must equal
        /// theirs exactly, so an Action&lt;int&gt; cannot join Action&lt;long&gt; listeners.
        /// </summary>
        private static void OnListenerAdding(Enum eventType, Delegate listenerBeingAdded)
        {
            if (!mEventTable.ContainsKey(eventType))
			{
				mEventTable.TryAdd(eventType,null);
            }

            Delegate d = mEventTable[eventType];
            if (d != null && d.GetType() != listenerBeingAdded.GetType())
            {
                throw new ListenerException(string.Format(
					"Attempting to add listener with inconsistent signature for event type {0}. Current listeners have type {1} and listener being added has type {2}", eventType, d.GetType().Name, listenerBeingAdded.GetType().Name));
            }
        }

        /// <summary>
        /// Rejects removal for an unknown key, for a key holding null, or for a handler whose
        /// delegate type differs. A handler of the right type that was never added passes this
        /// check, and the subtraction that follows leaves the list unchanged.
        /// </summary>
        private static void OnListenerRemoving(Enum eventType, Delegate listenerBeingRemoved)
		{
			if (mEventTable.ContainsKey(eventType))
			{
                Delegate d = mEventTable[eventType];

				if(d == null)
				{
					throw new ListenerException(string.Format("Attempting to remove listener with for event type \"{0}\" but current listener is null.", eventType));
				}
                if(d.GetType() != listenerBeingRemoved.GetType())
				{
					throw new ListenerException(string.Format("Attempting to remove listener with inconsistent signature for event type {0}. Current listeners have type {1} and listener being removed has type {2}", eventType, d.GetType().Name, listenerBeingRemoved.GetType().Name));
				}
			}
			else
			{
				throw new ListenerException(string.Format("Attempting to remove listener for type \"{0}\" but Messenger doesn't know about this event type.", eventType));
			}
		}

        /// <summary>
        /// Drops the key once subtraction has left null. After that, a RemoveListener for the key
        /// throws and a Broadcast for it does nothing.
        /// </summary>
        private static void OnListenerRemoved(Enum eventType)
		{
			if (mEventTable[eventType] == null)
			{
                mEventTable.TryRemove(eventType, out _);
            }
        }

        /// <summary>
        /// Empty hook called at the start of every Broadcast overload.
        /// </summary>
        private static void OnBroadcasting(Enum eventType)
        {
        }
        
        /// <summary>
        /// Shared by all Broadcast overloads so the message names the offending event.
        /// </summary>
        private static BroadcastException CreateBroadcastSignatureException(Enum eventType)
        {
            return new BroadcastException(string.Format("Broadcasting message \"{0}\" but listeners have a different signature than the broadcaster.", eventType));
        }

        #region Public addition/removal of listeners

        public static void AddListener(Enum eventType, Action handler)
        {
            OnListenerAdding(eventType, handler);
            // The cast succeeds because OnListenerAdding has checked the stored type. Combining
            // appends, so handlers run in the order they were added, and adding the same handler
            // twice makes it run twice.
            mEventTable[eventType] = (Action)mEventTable[eventType] + handler;
        }

        //Single parameter
        public static void AddListener<T>(Enum eventType, Action<T> handler)
        {
            OnListenerAdding(eventType, handler);
            mEventTable[eventType] = (Action<T>)mEventTable[eventType] + handler;
        }

        //Two parameters
        public static void AddListener<T,U>(Enum eventType, Action<T,U> handler)
        {
            OnListenerAdding(eventType, handler);
            mEventTable[eventType] = (Action<T, U>)mEventTable[eventType] + handler; 
        }

        //Three parameters
        public static void AddListener<T,U,V>(Enum eventType, Action<T,U,V> handler)
        {
            OnListenerAdding(eventType, handler);
            mEventTable[eventType] = (Action<T, U, V>)mEventTable[eventType] + handler;
        }

        public static void AddListener<T, U, V, X>(Enum eventType, Action<T, U, V, X> handler)
        {
            OnListenerAdding(eventType, handler);
            mEventTable[eventType] = (Action<T, U, V, X>)mEventTable[eventType] + handler;
        }

        public static void AddListener<T, U, V, X, Y>(Enum eventType, Action<T, U, V, X, Y> handler)
        {
            OnListenerAdding(eventType, handler);
            mEventTable[eventType] = (Action<T, U, V, X, Y>)mEventTable[eventType] + handler;
        }

        public static void AddListener<T, U, V, X, Y,Z>(Enum eventType, Action<T, U, V, X, Y, Z> handler)
        {
            OnListenerAdding(eventType, handler);
            mEventTable[eventType] = (Action<T, U, V, X, Y, Z>)mEventTable[eventType] + handler;
        }

        public static void RemoveListener(Enum eventType, Action handler)
		{
            OnListenerRemoving(eventType, handler);
            
            // Subtraction removes the last occurrence of the handler from the invocation list. If
            // that was the only listener, the result is null and OnListenerRemoved clears the key.
            mEventTable[eventType] = (Action)mEventTable[eventType] - handler;

            OnListenerRemoved(eventType);
        }

		//Single parameter
        public static void RemoveListener<T>(Enum eventType, Action<T> handler)
		{
            OnListenerRemoving(eventType, handler);

            mEventTable[eventType] = (Action<T>)mEventTable[eventType] - handler;

            OnListenerRemoved(eventType);
        }

		//Two parameters
        public static void RemoveListener<T, U>(Enum eventType, Action<T, U> handler)
		{
            OnListenerRemoving(eventType, handler);
            
            mEventTable[eventType] = (Action<T, U>)mEventTable[eventType] - handler;

            OnListenerRemoved(eventType);
        }
        
		//Three parameters
        public static void RemoveListener<T,U,V>(Enum eventType, Action<T,U,V> handler)
		{
            OnListenerRemoving(eventType, handler);
            
            mEventTable[eventType] = (Action<T, U, V>)mEventTable[eventType] - handler;

            OnListenerRemoved(eventType);
        }

        public static void RemoveListener<T, U, V, X>(Enum eventType, Action<T, U, V, X> handler)
        {
            OnListenerRemoving(eventType, handler);
            
            mEventTable[eventType] = (Action<T, U, V, X>)mEventTable[eventType] - handler;
            

            OnListenerRemoved(eventType);
        }

        public static void RemoveListener<T, U, V, X, Y>(Enum eventType, Action<T, U, V, X, Y> handler)
        {
            OnListenerRemoving(eventType, handler);
            
            mEventTable[eventType] = (Action<T, U, V, X, Y>)mEventTable[eventType] - handler;
            

            OnListenerRemoved(eventType);
        }

        public static void RemoveListener<T, U, V, X, Y, Z>(Enum eventType, Action<T, U, V, X, Y, Z> handler)
        {
            OnListenerRemoving(eventType, handler);

            mEventTable[eventType] = (Action<T, U, V, X, Y, Z>)mEventTable[eventType] - handler;

            OnListenerRemoved(eventType);
        }
        #endregion

        #region Public broadcasting (sending) functions

        //No parameters
        public static void Broadcast(Enum eventType,bool onMainThread=false)
        {
            OnBroadcasting(eventType);

            // An event with no listeners is not in the table, so broadcasting it does nothing and
            // raises no error.
            if(mEventTable.TryGetValue(eventType, out var del))
            {
                // The pattern test fails for a null value as well as for a different delegate
                // type, and both cases throw.
                if (!(del is Action callback))
                {
                    throw CreateBroadcastSignatureException(eventType);
                }
                
                if(onMainThread)
                {
                    if(loom != null)
                    {
                        // The delegate is captured now, and delegates are immutable, so listeners
                        // added or removed before the queued call runs do not affect it.
                        loom.RunOnMainThread(()=>callback());
                    }
                    else
                    {
                        throw new LoomException("Loom is null,please set loom .");
                    }
                }
                else
                {
                    // Handlers run in order on the calling thread. An exception from one of them
                    // stops the rest and propagates to the broadcaster.
                    callback();
                }
            }
        }

        //Single parameter
        public static void Broadcast<T>(Enum eventType, T arg1,bool onMainThread=false)
        {
            OnBroadcasting(eventType);
            
            if(mEventTable.TryGetValue(eventType, out var del))
            {
                // The check is a runtime is-test on the type arguments chosen here. Broadcast<int>
                // against Action<long> listeners throws, while Action's contravariance lets
                // Broadcast<string> reach Action<object> listeners.
                if (!(del is Action<T> callback))
                {
                    throw CreateBroadcastSignatureException(eventType);
                }
                
                if(onMainThread)
                {
                    if(loom != null)
                    {
                        // The closure captures the argument references, so a reference-type
                        // argument changed before the main thread runs the call shows its new
                        // state.
                        loom.RunOnMainThread(()=>callback(arg1));
                    }
                    else
                    {
                        throw new LoomException("Loom is null,please set loom .");
                    }
                }
                else
                {
                    callback(arg1);
                }
            }
        }

        //Two parameters
        public static void Broadcast<T,U>(Enum eventType, T arg1, U arg2,bool onMainThread=false)
        {
            OnBroadcasting(eventType);

            if(mEventTable.TryGetValue(eventType, out var del))
            {
                if (!(del is Action<T, U> callback))
                {
                    throw CreateBroadcastSignatureException(eventType);
                }
                
                if(onMainThread)
                {
                    if(loom != null)
                    {
                        loom.RunOnMainThread(()=>callback(arg1,arg2));
                    }
                    else
                    {
                        throw new LoomException("Loom is null,please set loom .");
                    }
                }
                else
                {
                    callback(arg1, arg2);
                }
            }
        }

        //Three parameters
        public static void Broadcast<T,U,V>(Enum eventType, T arg1, U arg2, V arg3,bool onMainThread=false)
        {
            OnBroadcasting(eventType);

            if(mEventTable.TryGetValue(eventType, out var del))
            {
                if (!(del is Action<T, U, V> callback))
                {
                    throw CreateBroadcastSignatureException(eventType);
                }
                
                if(onMainThread)
                {
                    if(loom != null)
                    {
                        loom.RunOnMainThread(()=>callback(arg1,arg2,arg3));
                    }
                    else
                    {
                        throw new LoomException("Loom is null,please set loom .");
                    }
                }
                else
                {
                    callback(arg1, arg2, arg3);
                }
            }
        }

        //Four parameters
        public static void Broadcast<T, U, V, X>(Enum eventType, T arg1, U arg2, V arg3, X arg4, bool onMainThread = false)
        {
            OnBroadcasting(eventType);

            if(mEventTable.TryGetValue(eventType, out var del))
            {
                if (!(del is Action<T, U, V, X> callback))
                {
                    throw CreateBroadcastSignatureException(eventType);
                }
                
                if(onMainThread)
                {
                    if(loom != null)
                    {
                        loom.RunOnMainThread(()=>callback(arg1,arg2,arg3,arg4));
                    }
                    else
                    {
                        throw new LoomException("Loom is null,please set loom .");
                    }
                }
                else
                {
                    callback(arg1, arg2, arg3, arg4);
                }
            }
        }

        //Five parameters
        public static void Broadcast<T, U, V, X, Y>(Enum eventType, T arg1, U arg2, V arg3, X arg4, Y arg5,bool onMainThread=false)
        {
	
            OnBroadcasting(eventType);

            if(mEventTable.TryGetValue(eventType, out var del))
            {
                if (!(del is Action<T, U, V, X, Y> callback))
                {
                    throw CreateBroadcastSignatureException(eventType);
                }
                
                if(onMainThread)
                {
                    if(loom != null)
                    {
                        loom.RunOnMainThread(()=>callback(arg1,arg2,arg3,arg4,arg5));
                    }
                    else
                    {
                        throw new LoomException("Loom is null,please set loom .");
                    }
                }
                else
                {
                    callback(arg1, arg2, arg3, arg4, arg5);
                }
            }
        }
        
        /// <summary>
        /// Six is the largest arity. Each Broadcast arity reaches only listeners whose delegate
        /// passes its is-test, in practice those added through the AddListener overload with the
        /// same type arguments.
        /// </summary>
        public static void Broadcast<T, U, V, X, Y, Z>(Enum eventType, T arg1, U arg2, V arg3, X arg4, Y arg5, Z arg6, bool onMainThread =false)
        {
	
            OnBroadcasting(eventType);

            if(mEventTable.TryGetValue(eventType, out var del))
            {
                if (!(del is Action<T, U, V, X, Y, Z> callback))
                {
                    throw CreateBroadcastSignatureException(eventType);
                }
                
                if(onMainThread)
                {
                    if(loom != null)
                    {
                        loom.RunOnMainThread(()=>callback(arg1,arg2,arg3,arg4,arg5,arg6));
                    }
                    else
                    {
                        throw new LoomException("Loom is null,please set loom .");
                    }
                }
                else
                {
                    callback(arg1, arg2, arg3, arg4, arg5, arg6);
                }
            }
        }

        #endregion
    }
}
