/*
 * A plain record for one equipment position: its job type, opening level, and four paired hold
 * levels and hold types.
 */
namespace InterMsg
{
    public class EquipBarGemInfo
    {
        public int mPosID;
        public int mJobType;
        public int mOpenLevel;
        public int mHoldLevel1;
        public int mHoldLevel2;
        public int mHoldLevel3;
        public int mHoldLevel4;
        public int mHoldType1;
        public int mHoldType2;
        public int mHoldType3;
        public int mHoldType4;
    }
}
