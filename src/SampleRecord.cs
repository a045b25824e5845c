/*
 * SampleRecord is a plain holder for three ints that start at zero. Customer2.Fill sets Score from
 * 0 to 499999 and Weight from 0 to 999, and queries filter and sort on Score.
 */
using System.Web;

namespace LinqApp
{
/// <summary>
/// Id matches the array index in Customer2.Fill.
/// </summary>
public class SampleRecord
{
    private int id = 0;
    private int score = 0;
    private int weight = 0;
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
            return score;
        }
        set
        {
            score = value;
        }
    }
    public int Weight
    {
        get
        {
            return weight;
        }
        set
        {
            weight = value;
        }
    }
}
}
