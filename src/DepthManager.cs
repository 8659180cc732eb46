/*
 * Sets NGUI draw depth and switches box colliders across a GameObject hierarchy by recursing
 * through every child. setDepth gives the sprite, label and texture on each object one depth, and
 * each level below it one more. setColider sets each BoxCollider it finds to the given state.
 */
using UnityEngine;

public class DepthManager  {

    public static void setDepth(GameObject Obj, int value, bool justThisObj = false)
    {
        

        if (Obj != null)
        {
            UISprite uiSprite = Obj.GetComponent<UISprite>();
            UILabel uiLabel = Obj.GetComponent<UILabel>();
            UITexture uiTexture = Obj.GetComponent<UITexture>();

            if (uiSprite) // is sprite
            {
                uiSprite.depth = value;
            }
            if (uiLabel)    // is label
            {
                uiLabel.depth = value;
            }
            if (uiTexture)  // is texture
            {
                uiTexture.depth = value;
            }
            if (justThisObj == false)
            {
                // Each child gets value + 1 and its own children value + 2, so a root, child and
                // grandchild set with value 10 get 10, 11 and 12, and siblings share one depth.
                for (int i = 0; i < Obj.transform.childCount; i++)
                {
                    GameObject myChild = Obj.transform.GetChild(i).gameObject;
                    setDepth(myChild, value + 1, false);
                }
            }
        }
        else
        {
            // A null object is only logged: nothing is changed and no children are visited.
            Utils.Log("<color=red>Error: Missing obj</color>");
        }
    }
    public static void setColider(GameObject Obj, bool value, bool justThisObj)
    {
        // disable this object
        BoxCollider collider = Obj.GetComponent<BoxCollider>();
        // An object without a BoxCollider is skipped, but its children are still visited.
        if (collider && collider.enabled != value)
        {
            collider.enabled = value;
        }

        // disable all child objs
        if (justThisObj == false)
        {
            for (int i = 0; i < Obj.transform.childCount; i++)
            {
                GameObject myChild = Obj.transform.GetChild(i).gameObject;
                setColider(myChild, value, false);
            }
        }
    }
}
