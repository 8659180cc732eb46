/*
 * Builds the mailbox list from the global inbox and removes rows from it. Refresh destroys the
 * existing child rows, then instantiates one row per mail, starting from the last array entry, and
 * lets each row fill itself. RemoveMailById finds rows whose mail id matches, plays a drop toward
 * a target picked by mail type, and takes the row out of the grid. The grid is laid out after each
 * change and again every frame.
 */
using UnityEngine;

public class FUMailBox : MonoBehaviour {
    private UIGrid MailGrid;
    public GameObject mailboxitem;
    public GameObject[] DropTarget;


    void Start () {
	    MailGrid = this.gameObject.GetComponent<UIGrid>();
    }

	public void InitMailBox(){
		// InitMailBox may run before Start, so the grid component is fetched here when Start has
		// not set it yet.
		if (MailGrid==null) {
			MailGrid = this.gameObject.GetComponent<UIGrid> ();
		}
		Refresh ();
	}

	void Update () {
		// Destroy takes effect only at the end of the frame, so rows removed by Refresh or
		// RemoveMailById still exist when those methods reposition; this per-frame call lays the
		// grid out again once they are gone.
		if(MailGrid){
			MailGrid.Reposition();
		}
	}

    public void Refresh(){
        RemoveAllChild();
        
        if (GameInstance.inbox.m_maillist==null)
        {
            MailGrid.Reposition();
            return;
        }
		for (int i=GameInstance.inbox.m_maillist.Length-1; i>=0; i--){
		    GameObject newmail = Instantiate(mailboxitem, Vector3.zero, Quaternion.identity) as GameObject;
		    newmail.transform.parent = this.transform;
		    newmail.transform.localScale = new Vector3(1,1,1);
            MailBoxItemDisplay newelem = newmail.GetComponent<MailBoxItemDisplay>();
            newelem.SetMailItem(GameInstance.inbox.m_maillist[i]);
		    newelem.Refresh();
        }

        MailGrid.Reposition();
    }
    private void RemoveAllChild(){
        for (int i=0; i<transform.childCount; i++){
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    public void ResetPos()
    {
		Vector3 pos = new Vector3 (0, 0, 0);
		transform.parent.localPosition= pos;
		UIPanel mPan = transform.parent.gameObject.GetComponent<UIPanel>();
		mPan.clipOffset = new Vector2(0,27f);
    }
    
    
    public void RemoveMailById(int[] ids)
    {
        for (int i=0; i<transform.childCount; i++){
             MailBoxItemDisplay child = transform.GetChild(i).gameObject.GetComponent<MailBoxItemDisplay>();
             for (int j=0; j<ids.Length; j++)
             {
                if (child.m_mail.m_id == ids[j])
                {
                    int mailType = child.GetMailType();
                    // Types 0 to 3 drop toward the target of the same index, types 4, 6 and 7
                    // share target 4, and any other type is removed without a drop.
                    switch(mailType)
                    {
                        case 0: child.DropItem(DropTarget[0].transform.position); break;
                            
                        case 1: child.DropItem(DropTarget[1].transform.position); break;
                            
                        case 2: child.DropItem(DropTarget[2].transform.position); break;
                        
                        case 3: child.DropItem(DropTarget[3].transform.position); break;
                        
                        case 4: case 6: case 7: child.DropItem(DropTarget[4].transform.position); break;
                    }
                    MailGrid.RemoveChild(transform.GetChild(i));
                    Destroy(transform.GetChild(i).gameObject);
                    break;
                }
             }
        }
        MailGrid.Reposition();
    }
}
