/*
 * Shows a star pack's price and star total. When there is a promotion, the bonus stars are added
 * in green.
 */
using UnityEngine;

public class StarPack : MonoBehaviour
{
    public GameObject promotion;
    public UILabel txt_promotion;
    public UILabel total_stars;
    public int Stars;
    public UILabel txt_price;
   
    public void UpdateInfo(int price, int promotion_mount)
    {
       
        txt_price.text = price.ToString();

        if (promotion_mount <= 0)
        {
            promotion.SetActive(false);
            total_stars.text = Stars.ToString();
        }
        else
        {
            promotion.SetActive(true);
            
            txt_promotion.text = promotion_mount.ToString() + "%";

            // The bonus uses integer division, for example 150 stars at 30% gives 45, shown as
            // "150[00FF00] + 45[-]"; [00FF00]…[-] is NGUI colour markup.
            total_stars.text = (Stars + "[00FF00] + " + (Stars * promotion_mount / 100) + "[-]");
        }
    }
}
