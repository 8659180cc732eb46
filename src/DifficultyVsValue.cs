/*
 * Reads four 32-bit integers in order from a binary reader into values, one per difficulty.
 */
using System.IO;
public class DifficultyVsValue
{
    public int[] values;//value for each difficulty
    public DifficultyVsValue() { }

    public void LoadData(BinaryReader reader)
    {
        values = new int[4];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = reader.ReadInt32();
        }
    }

}
