/*
 * One reward entry with a type, a value, an fx code and an optional int array, either built
 * directly or decoded from binary.
 */
using System;

[Serializable]
public class GiftRewardsElem
{
    private int type;

    private int value;

    private int fx;

    private int[] arrValues;

    public GiftRewardsElem()
    {
        this.type = 0;
        this.value = 0;
        this.fx = 0;
        this.arrValues = null;
    }

    /// <summary>
    /// Keeps the caller's array reference and leaves fx at 0, unlike the four-argument form, which
    /// copies the array element by element.
    /// </summary>
    public GiftRewardsElem(int _type, int _value, int[] _arrValues)
    {
        this.type = _type;
        this.value = _value;
        this.arrValues = _arrValues;
    }

    public GiftRewardsElem(int _type, int _value, int _fx, int[] _arrValues)
    {
        this.type = _type;
        this.value = _value;
        this.fx = _fx;
        if (_arrValues != null)
        {
            this.arrValues = new int[_arrValues.Length];
            for (int i = 0; i < _arrValues.Length; i++)
            {
                this.arrValues[i] = _arrValues[i];
            }
        }
    }

    /// <summary>
    /// Reads type, value and fx from slots 0..2. Only type 2 also reads slot 3 as a length n and
    /// slots 4..3+n as array values, so n = 2 reads slots 4 and 5. Other types leave arrValues as
    /// it was. A failed decode logs an error and changes no field.
    /// </summary>
    public void LoadData(byte[] bin)
    {
        FBDecode fbdecode = new FBDecode();
        if (!fbdecode.decode(bin))
        {
            Utils.LogError("Can't decode Reward LevelUp element info");
            return;
        }
        this.type = fbdecode.getInt(0);
        this.value = fbdecode.getInt(1);
        this.fx = fbdecode.getInt(2);
        if (this.type == 2)
        {
            int @int = fbdecode.getInt(3);
            this.arrValues = new int[@int];
            for (int i = 0; i < @int; i++)
            {
                this.arrValues[i] = fbdecode.getInt(4 + i);
            }
        }
    }

    public int getType()
    {
        return this.type;
    }

    public int getValue()
    {
        return this.value;
    }

    public int getFx()
    {
        return this.fx;
    }

    public int[] getArrValues()
    {
        return this.arrValues;
    }
}
