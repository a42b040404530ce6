/*
 * Fills one leaderboard row. Ranks 1 to 3 hide the number label, show a rank sprite and wrap every
 * text in an NGUI color tag that differs per rank. Any other rank, including zero or a negative
 * one, shows the plain number with uncolored text. In each branch, job codes 100, 101 and 102 map
 * to three job names.
 */
using UnityEngine;

public class RankList : MonoBehaviour
{

    public UISprite mRankSprite;
    public UILabel mRankLabel;

    public UILabel mPlayerName;
    public UILabel mLevel;
    public UILabel mJob;
    public UILabel mIntergral;

    public void SetData(int rank,string playerName,int level,int job,int intergral)
    {

        if (rank == 1)
        {
            mRankLabel.gameObject.SetActive(false);
            mRankSprite.gameObject.SetActive(true);
            mRankSprite.spriteName = "rank_num_1";
            // In NGUI, [ff0000] opens a hex color and [-] closes it, so only the enclosed text is
            // recolored.
            mPlayerName.text = "[ff0000]"+playerName+"[-]";
            mLevel.text = "[ff0000]"+level.ToString() + "[-]";
            mIntergral.text = "[ff0000]"+intergral.ToString() + "[-]";
            // A job code other than 100, 101 or 102 leaves mJob's existing text unchanged.
            switch(job)
            {
                case 100:
                    mJob.text = "[ff0000]战士[-]";
                    break;
                case 101:
                    mJob.text = "[ff0000]法师[-]";
                    break;
                case 102:
                    mJob.text = "[ff0000]道士[-]";
                    break;
            }
        }else if(rank==2)
        {

            mRankLabel.gameObject.SetActive(false);
            mRankSprite.gameObject.SetActive(true);
            // Same layout as first place, with the second-place sprite and color.
            mRankSprite.spriteName = "rank_num_2";
            mPlayerName.text = "[ff8400]"+playerName+"[-]";
            mLevel.text = "[ff8400]"+level.ToString() + "[-]";
            mIntergral.text = "[ff8400]"+intergral.ToString() + "[-]";
            switch(job)
            {
                case 100:
                    mJob.text = "[ff8400]战士[-]";
                    break;
                case 101:
                    mJob.text = "[ff8400]法师[-]";
                    break;
                case 102:
                    mJob.text = "[ff8400]道士[-]";
                    break;
            }
        }else if(rank==3)
        {

            mRankLabel.gameObject.SetActive(false);
            mRankSprite.gameObject.SetActive(true);
            mRankSprite.spriteName = "rank_num_3";
            mPlayerName.text = "[f100ff]"+playerName+"[-]";
            mLevel.text = "[f100ff]"+level.ToString() + "[-]";
            mIntergral.text = "[f100ff]"+intergral.ToString() + "[-]";
            switch(job)
            {
                case 100:
                    mJob.text = "[f100ff]战士[-]";
                    break;
                case 101:
                    mJob.text = "[f100ff]法师[-]";
                    break;
                case 102:
                    mJob.text = "[f100ff]道士[-]";
                    break;
            }
        }else
        {
            // Both objects are toggled in every branch, so a row set from a top-three rank to a
            // lower one swaps the sprite back for the number label.
            mRankLabel.gameObject.SetActive(true);
            mRankSprite.gameObject.SetActive(false);
            // mRankLabel's text is set only in this branch, because the top three hide the label.
            mRankLabel.text = rank.ToString();
            mPlayerName.text = playerName;
            mLevel.text = level.ToString();
            mIntergral.text = intergral.ToString();

            switch(job)
            {
                case 100:
                    mJob.text = "战士";
                    break;
                case 101:
                    mJob.text = "法师";
                    break;
                case 102:
                    mJob.text = "道士";
                    break;
            }
        }

        
    }

    
}
