/*
 * Forwards a UI button's id to InGameMenu with a click sound. Id 10 fires on press and every other
 * id fires on click, so each id uses only one of the two handlers.
 */
using UnityEngine;

public class IngameButton : MonoBehaviour
{
    public int button_id;

    private void OnPress()
    {
        if (this.button_id != 10)
        {
            return;
        }
        Utils.Log("click button " + this.button_id);
        SoundManager.instance.Play(25, 1f);
        InGameMenu.Instance.OnClick(this.button_id);
    }

    private void OnClick()
    {
        if (this.button_id == 10)
        {
            return;
        }
        Utils.Log("click button " + this.button_id);
        SoundManager.instance.Play(25, 1f);
        InGameMenu.Instance.OnClick(this.button_id);
    }
}
