using System.Web;

namespace LinqApp
{
/// <summary>
/// Score and Weight are stored in field1 and field2; Id matches the array index in Customer2.Fill.
/// </summary>
public class SampleRecord
{
    private int id = 0;
    private int field1 = 0;
    private int field2 = 0;
    public int Id 
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }
    public int Score
    {
        get
        {
            return field1;
        }
        set
        {
            field1 = value;
        }
    }
    public int Weight
    {
        get
        {
            return field2;
        }
        set
        {
            field2 = value;
        }
    }
}
}
