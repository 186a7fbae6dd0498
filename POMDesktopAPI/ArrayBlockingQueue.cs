/*
 * Keeps a FIFO bounded by capacity, and every member locks the instance itself, so producers and
 * consumers share one monitor. After each enqueue or dequeue, PulseAll wakes every waiter,
 * producer or consumer, and each rechecks its own condition in a loop. Count and Peek take the
 * same lock but never wait.
 */
using System;
using System.Collections;
using System.Threading;

namespace ArrayBlockingQueue
{
    /// <summary>
    /// Bounded queue shared between the SDK threads. AgentEnqueue waits while the queue is full,
    /// AgentDequeue waits while it is empty.
    /// </summary>
    class BlockingQueue
    {
        private Queue queue = new Queue();
        private int capacity;

        public BlockingQueue(int capacity)
        {
            this.capacity = capacity;
        }

        public int Count
        {
            get
            {
                lock (this)
                {
                    return queue.Count;
                }
            }
        }

        public void AgentEnqueue(object item)
        {
            lock (this)
            {
                // With a capacity of 0 or less, every enqueue waits indefinitely.
                while (queue.Count >= capacity)
                {
                    Monitor.Wait(this);
                }
                queue.Enqueue(item);
                Monitor.PulseAll(this);
            }
        }

        public object AgentDequeue()
        {
            lock (this)
            {
                while (queue.Count == 0)
                {
                    Monitor.Wait(this);
                }
                object item = queue.Dequeue();
                Monitor.PulseAll(this);
                return item;
            }
        }

        public object Peek()
        {
            lock (this)
            {
                // Unlike Queue.Peek, an empty queue gives null instead of throwing, so a queued
                // null item looks the same as an empty queue.
                return queue.Count == 0 ? null : queue.Peek();
            }
        }
    }
}
