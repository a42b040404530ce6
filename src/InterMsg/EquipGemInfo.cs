/*
 * Maps a slot index to the item id held there for one position; GetGem returns 0 for an empty or
 * unknown slot.
 */
using System.Collections.Generic;

namespace InterMsg
{
    public class EquipGemInfo
    {
        public int mPosID;
        public Dictionary<int, int> mHoldItemIds = new Dictionary<int, int>();

        public int GetGem(int index)
        {
            if (mHoldItemIds.ContainsKey(index))
            {
                return mHoldItemIds[index];
            }
            return 0;
        }
    }
}
