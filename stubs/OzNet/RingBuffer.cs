// Stand-in for OzNet's RingBuffer<T>: a fixed-size first-in first-out queue.
namespace OzNet.Client
{
    public class RingBuffer<T>
    {
        private readonly T[] items;
        private int head;
        private int count;

        public RingBuffer(int capacity)
        {
            items = new T[capacity];
        }

        public int Count
        {
            get { return count; }
        }

        /// <summary>Adds an item at the end; false, and nothing kept, when the buffer is full.</summary>
        public bool WriteOne(T item)
        {
            if (count == items.Length)
            {
                return false;
            }
            items[(head + count) % items.Length] = item;
            count++;
            return true;
        }

        /// <summary>The oldest item, or default when the buffer is empty.</summary>
        public T ReadOne()
        {
            if (count == 0)
            {
                return default(T);
            }
            T item = items[head];
            items[head] = default(T);
            head = (head + 1) % items.Length;
            count--;
            return item;
        }
    }
}
