/*
 * Controls a box-opening animation and stores the box result. PlayAnim switches a PixmaRenderer
 * between three named sequences, and setBoxOpen/getBoxOpen keep the result as the enum's int
 * value.
 */
using UnityEngine;
using System.Net.Sockets;

public class OpenTheBoxIndex : MonoBehaviour
{
    public enum BOXOPEN
    {
        ERROR,
        BANANA,
        YOLO
    }
    public enum OPENBOX
    {
        STANDBY,
        START,
        FINISH
    }
    public Transform box;

    private int boxOpen;

    public void PlayAnim(Transform obj, OPENBOX id)
    {
        PixmaRenderer pixmaRender = obj.GetComponent<PixmaRenderer>();
        if (pixmaRender == null)
        {
            Utils.CLog("Error: Missing pixmaRender - " + obj.name);
            return;
        }
        // STANDBY and START loop, while FINISH plays once. Refresh applies the new name and loop
        // setting.
        switch (id)
        {
            case OPENBOX.STANDBY:
                pixmaRender.name = "0";
                pixmaRender.loop = true;
                break;
            case OPENBOX.START:
                pixmaRender.name = "1";
                pixmaRender.loop = true;
                break;
            case OPENBOX.FINISH:
                pixmaRender.name = "2";
                pixmaRender.loop = false;
                break;
        }
        pixmaRender.Refresh();
    }

    /// <summary>
    /// Stored as an int, so getBoxOpen returns 0 for ERROR, 1 for BANANA and 2 for YOLO. It also
    /// returns 0 before this is ever called.
    /// </summary>
    public void setBoxOpen(BOXOPEN value)
    {
        this.boxOpen = (int)value;
    }

    public int getBoxOpen()
    {
        return boxOpen;
    }
}
