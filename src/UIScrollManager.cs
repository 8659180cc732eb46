/*
 * Runs a carousel in which each element moves among the fixed positions recorded at Start, and its
 * ElementIndex names the slot it occupies. ScrollElem shifts every element one slot using a
 * TweenPosition. Update keeps turning until the selected element reaches slot 0, taking the
 * shorter way round, and rescales and re-depths elements while a tween runs. SetSelect with effect
 * starts a spin that speeds up, runs freely, slows down and stops on the chosen element, then
 * fires SelectedScrollFinishedEvent.
 */
using UnityEngine;
using System.Collections;

public class UIScrollManager : MonoBehaviour {

    public GameObject[] ScrollElement; /// danh sách các element.
    public int MaxY; // Y tối đa . Thông số điều kiện để điều chỉnh size
    public int LowY; // Y thấp nhất điều kiện để điều chỉnh size

    public float MaxScale; // size lớn nhất khi lên cao
    public float MinScale; // size nhỏ nhất khi hạ thấp

    public bool isUpdateScale; // có cập nhật size hay ko.
    public bool isUpdateDepth; // có cập nhật depth hay ko.

    Vector3[] ListPos; // danh sách vị trí cụ thể của các element..
    public float ScrollTime; // thời gian lướt qua 1 element
    float OrginalScrollTime; // thời gian ban đầu.

    public EventDelegate ScrollFinishedEvent;

    public EventDelegate SelectedScrollFinishedEvent;

    /// <summary>
    /// Limits of the effect spin: step time goes from 0.35 s down to 0.15 s and back, changing by
    /// 3.5 times the frame time per change, with 1.5 s at full speed.
    /// </summary>
    float MinScrollTime = 0.15f;
    float MaxScrollTime = 0.35f;
    float ScrollingAcceleration = 3.5f;
    float FreeScrollingTime = 1.5f;

    /// <summary>
    /// Time when the current tween ends; both scrolling and rescaling key off it.
    /// </summary>
    float lasttimescrolling; // thời gian scroll.
    float timestopscrolling;
    UIScrollElement SellectElemt; // element được chọn

    UIScrollElement SellectElemtWithEffect;
    bool scrollingeffect = false;
    int scrolilngstate = 0;

    public void SetSelect(UIScrollElement sellected , bool effect =false)
    {
         
        if (effect)
        {
            SellectElemtWithEffect = sellected;
            scrollingeffect = true;
            ScrollTime = MaxScrollTime;
            scrolilngstate = 0;
        }
        SellectElemt = sellected;
    }
    public UIScrollElement GetSellect()
    {
        return SellectElemt;
    }

    /// <summary>
    /// Returns the element in slot 0, or the current selection if no element is there.
    /// </summary>
    public UIScrollElement GetCurrentDisplay()
    {
        for (int i = 0; i < ScrollElement.Length; ++i)
        {
            if (ScrollElement[i].GetComponent<UIScrollElement>().ElementIndex == 0)
            {
                return ScrollElement[i].GetComponent<UIScrollElement>();
            }
        }
        return SellectElemt;
    }
    IEnumerator ScrollElemtDone()
    {
        yield return new WaitForSeconds(ScrollTime);
        if (ScrollFinishedEvent != null)
            ScrollFinishedEvent.Execute();
    }


    void OnDisable()
    {
        DisableTweenPos();
    }

    void Start () {
        // Saved before any effect spin changes ScrollTime, so the spin can restore it afterwards.
        OrginalScrollTime = ScrollTime;
        InitListPos();
        InitElementIndex();
        // The first array element starts selected, matching slot 0 as set by InitElementIndex.
        SellectElemt = ScrollElement[0].GetComponent<UIScrollElement>();
        UpdateScaleAndDepth();
	}
	
	// Update is called once per frame
	void Update () {
        if (scrollingeffect)
        {
            // nếu đang scroll len min srolltime
            if (Time.time > lasttimescrolling)
            {
                // In effect mode, a new forward step starts each time the previous one ends,
                // whichever element is selected.
                ScrollElem();
                UpdateScrollingAndSellect();
            }
        }
        else
                if (Time.time > lasttimescrolling && SellectElemt.ElementIndex != 0)
                {
                    // Outside effect mode, each finished step is followed by another until the
                    // selected element is in slot 0.
                    ScrollTargetElement();
                }
        if (Time.time < lasttimescrolling)
        {
            UpdateScaleAndDepth();
        }
	}
    // cập nhật scroll và element được selected 
    void UpdateScrollingAndSellect()
    {
        // Runs only when a new step starts, so ScrollTime moves by ScrollingAcceleration times one
        // frame's deltaTime per step.
        if (scrolilngstate == 0)
        {
            if (ScrollTime > MinScrollTime)
            {
                ScrollTime -= ScrollingAcceleration * Time.deltaTime;
                if (ScrollTime < MinScrollTime)
                {
                    // Falling below the minimum starts the free-running period; state 1 begins
                    // once that period ends.
                    timestopscrolling = Time.time + FreeScrollingTime;
                }
            }
            else
            {
                if (Time.time > timestopscrolling)
                {
                    scrolilngstate = 1;
                }
            }
        }
        else
        {
            if (ScrollTime < MaxScrollTime)
            {
                ScrollTime += ScrollingAcceleration * Time.deltaTime;
            }
            else
            {
                // After slowing back to full step time, spinning continues until the effect
                // element arrives in slot 0.
                if (SellectElemtWithEffect.ElementIndex == 0)
                {
                    scrollingeffect = false;
                    ScrollTime = OrginalScrollTime;
                    SelectedScrollFinishedEvent.Execute();
                }
            }
        }
    }

    void DisableTweenPos()
    {
        for (int i = 0; i < ScrollElement.Length; ++i)
        {
            ScrollElement[i].GetComponent<TweenPosition>().enabled = false;
        }
    }
    public void ScrollNext()
    {
        // Moves the selection to its neighbour in array order, wrapping past the ends; Update then
        // turns the carousel to it.
        int Next = SellectElemt.ArrayIndex + 1;
        if(Next >  ScrollElement.Length -1 )
            Next = 0;
        SellectElemt = ScrollElement[Next].GetComponent<UIScrollElement>();
    }

    public void ScrollPre()
    {
        int Next = SellectElemt.ArrayIndex - 1;
        if (Next < 0)
            Next = ScrollElement.Length - 1;
        SellectElemt = ScrollElement[Next].GetComponent<UIScrollElement>();
    }
    
    void ScrollTargetElement()
    {
        // Chooses the shorter direction. With 6 elements, slot 2 is at most 3, so it scrolls
        // forward through slot 1 to 0; slot 4 scrolls back through slot 5 and wraps to 0.
        if (SellectElemt.ElementIndex <= ScrollElement.Length / 2f)
            ScrollElem();
        else ScrollElem(false);
    }

    void UpdateScaleAndDepth()
    {
        if (isUpdateDepth == false && isUpdateScale == false)
            return;
        for (int i = 0; i < ScrollElement.Length; ++i)
        {
            if (isUpdateScale)
            {
                // Scale is linear in local y: MaxScale at LowY and MinScale at MaxY, unclamped
                // outside that range. With LowY 0, MaxY 100 and scales 1 and 0.5, y 50 gives 0.75.
                float scale = MaxScale - ((ScrollElement[i].transform.localPosition.y - LowY) / (MaxY - LowY)) * (MaxScale - MinScale);
                ScrollElement[i].transform.localScale = new Vector3(scale, scale, scale);
            }
            if (isUpdateDepth)
            {
                // Lower elements draw on top: y 100 gives depth 9000, and y 200 gives 8000.
                int depth = (int)((1000 - ScrollElement[i].transform.localPosition.y) * 10);
                ScrollElement[i].GetComponent<UIScrollElement>().UpdateDepth(depth);
            }
        }
    }

    void InitElementIndex()
    {
        for (int i = 0; i < ScrollElement.Length; ++i)
        {
            ScrollElement[i].GetComponent<UIScrollElement>().ElementIndex = i;
            ScrollElement[i].GetComponent<UIScrollElement>().ArrayIndex = i;
            ScrollElement[i].GetComponent<UIScrollElement>().SetScrollManager(this);
        }
    }

    void InitListPos()
    {
        ListPos = new Vector3[ScrollElement.Length];
        for (int i = 0; i < ScrollElement.Length; ++i)
        {
            ListPos[i] = new Vector3();
            ListPos[i].x = ScrollElement[i].transform.localPosition.x;
            ListPos[i].y = ScrollElement[i].transform.localPosition.y;
            ListPos[i].z = ScrollElement[i].transform.localPosition.z;
        }
    }


    public void ScrollElem(bool forward = true)
    {
        // Fires ScrollFinishedEvent once the tween time has passed.
        StartCoroutine(ScrollElemtDone());
        lasttimescrolling = Time.time + ScrollTime;
        for (int i =0; i < ScrollElement.Length; ++i)
        {
            ScrollElem(i, forward);
        }
    }

    void ScrollElem(int index , bool forward = true)
    {
        TweenPosition tp = ScrollElement[index].GetComponent<TweenPosition>();
        tp.enabled = true;
        tp.style = UITweener.Style.Once;
        tp.duration = ScrollTime;
        // The tween starts from the element's current position rather than its slot position.
        tp.from = ScrollElement[index].transform.localPosition;
        // set ElementIndex , 
        int ElementIndex = ScrollElement[index].GetComponent<UIScrollElement>().ElementIndex;

        // Forward moves every element one slot toward 0, with slot 0 wrapping to the last slot;
        // backward wraps the last slot to 0.
        if (forward) ElementIndex--;
        else ElementIndex++;
        if (ElementIndex < 0)
            ElementIndex = ScrollElement.Length - 1;
        if (ElementIndex > ScrollElement.Length - 1)
            ElementIndex = 0;

        tp.to = ListPos[ElementIndex];
        tp.ResetToBeginning();
        tp.Play(true);
        ScrollElement[index].GetComponent<UIScrollElement>().ElementIndex = ElementIndex; 
    }
}
