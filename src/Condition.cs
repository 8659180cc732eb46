using System.IO;

//data size:  12 bytes
public class Condition
{
    public int _objectType;//target to be checked
    public int _operator;
    public int _value;//bonus value

    public Condition()
    {
    }
    public void LoadData(BinaryReader reader)
    {
        _objectType = reader.ReadInt32();
        _operator = reader.ReadInt32();
        _value = reader.ReadInt32();
    }
}
