using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace LinqApp
{
public class Customer2
{
    public static SampleRecord[] Records;
    static readonly object FillLock = new object();
    public static void Fill()  
    {
  	    System.Random rnd = new Random(171717) ;
        Records = new SampleRecord[500000];
        for(int i =0;i<Records.Length;i++)
        {
            Records[i] = new SampleRecord();
            Records[i].Id = i;
            // The fixed seed 171717 makes every fill produce the same scores, each in 0 to 499999.
            Records[i].Score = rnd.Next(500000);
            Records[i].Weight = rnd.Next(1000);
        }
    }
    IEnumerable<SampleRecord> GetQuery(int value)
    {
        // Records is static, so the first call fills it once per application domain and later
        // requests reuse it; the lock makes requests that arrive during the fill wait for it.
        lock (FillLock)
            if (Records == null)
                Fill();
        // The query is deferred; each enumeration rescans all 500000 records, and both paging and
        // counting enumerate it separately.
        IEnumerable<SampleRecord> query = from tr in Records
                                 where tr.Score > value
                                 select tr;
        return query;
    }


    public IEnumerable<SampleRecord> RetrievePage(string sort, int startRowIndex, int maximumRows, int value)
    {
        IEnumerable<SampleRecord> query = GetQuery(value);
        // The sort argument is ignored; rows are always ordered by Score ascending before skipping
        // startRowIndex and taking maximumRows.
        return query.OrderBy(a => a.Score).Skip(startRowIndex).Take(maximumRows);
    }
    public int RowCount(string sort, int startRowIndex, int maximumRows, int value)
    {
        return GetQuery(value).Count();
    }
}
}
