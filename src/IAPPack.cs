using UnityEngine;

public class IAPPack : MonoBehaviour
{
    public int Diamonds;

    public GameObject promotion;
    public GameObject txt_promotion;
    public GameObject total_diamond;
    //promotion  --illumina sprite frame tooplay
    //label text show text promotion. -- "30%"
    //total display new total diamond
    public void UpdatePromtion(int promotion_mount)
    {
        if (promotion_mount <= 0)
        {
            promotion.SetActive(false);
        }
        else
        {
            promotion.SetActive(true);
            //"30%"
            txt_promotion.GetComponent<UILabel>().text = promotion_mount.ToString() + "%";
            // [00FF00] and [-] are NGUI colour tags that turn the bonus green.
            total_diamond.GetComponent<UILabel>().text = (Diamonds + "[00FF00] + " + (Diamonds * promotion_mount / 100) +"[-]");
        }
    }
}
