/*
 * Fixed-size array stack whose top index wraps around: pushing past the last slot restarts at slot
 * 0, and popping below slot 0 moves to the last slot. Count scans the array for non-null slots
 * rather than using Top.
 */
namespace IED_Config_Tool
{
    //custom stack class.
    class CustomStack<T>
    {
        private T[] StackItems;
        /// <summary>
        /// -1 means nothing pushed yet, and Pop and Peek then return default(T).
        /// </summary>
        private int Top = -1;

        public CustomStack(int Size)
        {
            // Non-positive sizes fall back to 10 slots.
            if (Size <= 0)
            {
                Size = 10;
            }
            StackItems = new T[Size];
            Top = -1;
        }

        public int Size
        {
            get
            {
                return StackItems.Length;
            }
        }

        public int Count
        {
            get 
            {
                int count = 0;
                for (int i = 0; i < StackItems.Length; i++)
                {
                    // Slots emptied by Pop or Clear hold default(T).
                    if (StackItems[i] != null) { count++; }
                }
                return count;
            }
        }

        public void Clear()
        {
            for (int i = 0; i < StackItems.Length; i++)
            {
                StackItems[i] = default(T);
            }
            Top = -1;
        }

        public void Push(T t)
        {
            if (Top < StackItems.Length - 1)
            {
                Top = Top + 1;
                StackItems[Top] = t;
            }
            else if (Top == StackItems.Length - 1)
            {
                // When the stack is full, slot 0 is overwritten: with size 3, pushing a, b, c, d
                // leaves d, b, c with Top at 0.
                Top = 0;
                StackItems[Top] = t;
            }
        }

        public T Pop()
        {
            if (Top >= 0 && Top < StackItems.Length)
            {
                T t = StackItems[Top];
                StackItems[Top] = default(T);
                Top = Top - 1;
                if (Top < 0)
                {
                    // After wrapping, Top stays in range, so later Pops walk back through older
                    // slots.
                    Top = StackItems.Length - 1;
                }
                return t;
            }
            else
            {
                return default(T);
            }
        }

        public T Peek()
        {
            if (Top >= 0 && Top < StackItems.Length)
            {
                return StackItems[Top];
            }
            else
            {
                return default(T);
            }
        }
    }

    //custom stack class end.
}
