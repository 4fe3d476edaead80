/*
 * Tracks where the next fixed-size block goes in a ring-shaped event file. A BUFFERLENGTH-byte
 * header region comes first, followed by maxNoOfBlocks blocks. Increment advances the write
 * position and wraps back to the body start once the end is reached. The event-file publisher
 * serializes this object into that header region.
 */
using System;

namespace LANSANIA.Diagnostics.Logging
{
    [Serializable]
    public class EventFileBlockHeader
    {
        public const int BUFFERLENGTH = 512;

        int block_BufferLength;
        int block_Counter;
        
        int maxNoOfBlocks;

        long currentBlockPosition;

        public EventFileBlockHeader(int block_bufferLength, int maxNoOfBlocks)
        {
            this.block_BufferLength = block_bufferLength;
            this.maxNoOfBlocks = maxNoOfBlocks;
            this.currentBlockPosition = GetBodyBeginPosition();
        }

        public int Block_Counter
        {
            get { return this.block_Counter; }
        }

        public int Block_BufferLength
        {
            get { return this.block_BufferLength; }
        }
        public long CurrentBlockPosition
        {
            get { return this.currentBlockPosition; }
        }
        public int MaxNoOfBlocks
        {
            get { return this.maxNoOfBlocks; }
        }

        /// <summary>
        /// Example with 8192-byte blocks and 100 blocks: positions run 512, 8704, and so on. At
        /// counter 99 the position is 811520, and the next end, 819712, is not below GetMaxSize().
        /// The position therefore returns to 512 and Block_Counter stays pinned at 100, which marks
        /// a wrapped file.
        /// </summary>
        public void Increment()
        {
            if (block_Counter + 1 < maxNoOfBlocks)
            {
                block_Counter++;
                currentBlockPosition += block_BufferLength;
                return;
            }

            long maxSize = GetMaxSize();
            long overflow = currentBlockPosition + block_BufferLength;
            block_Counter = maxNoOfBlocks;

            if (maxSize > overflow)
            {
                currentBlockPosition += block_BufferLength;
                return;
            }
 
            currentBlockPosition = GetBodyBeginPosition();        
        }

        public int GetBodyBeginPosition()
        {
            return BUFFERLENGTH;
        }

        public long GetMaxSize()
        {
            return GetBodyBeginPosition() + maxNoOfBlocks * this.block_BufferLength; 
        }

        internal void SetMaxNoOfBlocks(int value)
        {
            if (CanSetMaxNoOfBlocks(value))
            {
                this.maxNoOfBlocks = value;
            }
        }

        internal void SetMaxNoOfBlocksFast(int value)
        {
            this.maxNoOfBlocks = value;
        }

        /// <summary>
        /// Allowed only while the file has not yet wrapped (the counter is below the current
        /// maximum) and the new maximum is not below the blocks already written.
        /// </summary>
        internal bool CanSetMaxNoOfBlocks(int value)
        {
            
            if ((value >= block_Counter) &&
                (block_Counter < maxNoOfBlocks))
            {
                return true;
            }
            return false;
        }
        
    }
}
