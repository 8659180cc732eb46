/*
 * Shows a prefixed number on a label and shows the diamond or star icon by type.
 */
using UnityEngine;

public class PriceElement : MonoBehaviour {

    public UILabel price;
    public GameObject diamond;
    public GameObject star;

    public void SetPrice(int number, int type, string pre) {
        price.text = pre + number.ToString();
        // Type 1 shows the diamond and 0 the star; any other value hides both.
        diamond.SetActive(type == 1);
        star.SetActive(type == 0);
    }
}
