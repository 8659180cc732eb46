/*
 * Decodes and holds a list of gift rewards from an FBDecode binary. Slot 0 holds the count, and
 * slots 1..count each hold one encoded element.
 */
using System;

[Serializable]
public class GiftRewards
{
    private GiftRewardsElem[] rewardElem;

    public void LoadData(byte[] bin)
    {
        FBDecode fbdecode = new FBDecode();
        // If decoding fails, the error is logged and the previous list is kept.
        if (!fbdecode.decode(bin))
        {
            Utils.LogError("Can't decode Gift Reward info");
            return;
        }
        int @int = fbdecode.getInt(0);
        this.rewardElem = new GiftRewardsElem[@int];
        for (int i = 0; i < @int; i++)
        {
            this.rewardElem[i] = new GiftRewardsElem();
            this.rewardElem[i].LoadData(fbdecode.getBinary(1 + i));
        }
    }

    public GiftRewardsElem[] getRewardElem()
    {
        return this.rewardElem;
    }

    public bool isEmpty()
    {
        return this.rewardElem == null || this.rewardElem.Length == 0;
    }
}
