using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace iSyncrWiFi
{
    // a thread-safe queue.
    class BlockingQueue
    {
        /// <summary>
        /// Every access goes through Queue.Synchronized wrappers, which share this queue's
        /// SyncRoot, so all the locks below guard the same object.
        /// </summary>
        private Queue queue;

        public BlockingQueue()
        {
            this.queue = new Queue();
        }

        public void EnqueueNotify(object message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            // Pulse must be called while holding SyncRoot. It wakes one thread waiting in Block.
            Queue wrappedQueue = Queue.Synchronized(this.queue);
            // get the lock, so I can wake up the other threads
            lock (wrappedQueue.SyncRoot)
            {
                wrappedQueue.Enqueue(message);
                Monitor.Pulse(wrappedQueue.SyncRoot);
            }
        }

        /// <summary>
        /// Takes the next message off the queue.
        /// </summary>
        /// <remarks>
        /// This function will block indefinitely until such time as a message is received.
        /// </remarks>
        /// <returns>The next message put on this queue.</returns>
        public object DequeueBlocking()
        {
            return DequeueBlocking(Timeout.Infinite);
        }

        /// <summary>
        /// Takes the next message off the queue.
        /// </summary>
        /// <param name="timeOutMilliseconds">The maximum time to wait for a message.</param>
        /// <remarks>
        /// This function will block until a message is received or the timeout elapses.
        /// </remarks>
        /// <returns>The next message, or null if none was available.</returns>
        public object DequeueBlocking(int timeOutMilliseconds)
        {
            // Waiting and dequeuing take the lock separately, so another consumer can take the
            // message in between. The second count check then leaves ret null.
            Queue wrapped = Queue.Synchronized(this.queue);
            // see if there is a new instruction
            Block(wrapped, timeOutMilliseconds);

            object ret = null;
            if (wrapped.Count > 0)
            {
                //and then pulse the monitor and lock again
                lock (wrapped.SyncRoot)
                {
                    //need this extra check in the off chance that between the wait above and this lock
                    //that queue got drained, like in the race conidition
                    if (wrapped.Count > 0)
                    {
                        ret = this.queue.Dequeue();
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Blocks until a message is received.
        /// </summary>
        private bool Block(Queue syncQueue)
        {
            return Block(syncQueue, Timeout.Infinite);
        }

        /// <summary>
        /// Blocks until a message is received, or up to the timeout.
        /// </summary>
        private bool Block(Queue syncQueue, int timeOutMilliseconds)
        {
            bool success = true;

            lock (syncQueue.SyncRoot)
            {
                // Loops because Wait can return after a pulse whose message another consumer
                // already took. The timeout restarts on each wait.
                while (syncQueue.Count <= 0)
                {
                    // Monitor.Wait returns false when the timeout elapses without a pulse. The
                    // loop then stops and the caller finds the queue still empty.
                    success = Monitor.Wait(syncQueue.SyncRoot, timeOutMilliseconds);
                    if (!success)
                        break;
                }
            }

            return success;
        }
    }
}
