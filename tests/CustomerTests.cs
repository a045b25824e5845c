/*
 * Seeds dbo.GOODS through plain parameterized SqlCommands, then checks that Customer's
 * RetrievePage and RowCount return the expected slice and total over those rows. The seeding
 * connection is closed before Customer is used, so Customer reads only what was committed.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace LinqApp.Tests
{
public class CustomerTests
{
    [Fact]
    public void RetrievePageAndRowCountPageGoodsAboveValueById()
    {
        using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["NBSampleConnectionString"].ConnectionString))
        {
            con.Open();
            // Clears IDs from 1000 up first, so a second run against the same database starts from
            // the same 36 rows instead of failing on duplicates.
            SqlCommand delete = new SqlCommand("DELETE FROM dbo.GOODS WHERE ID >= @id", con);
            delete.Parameters.AddWithValue("@id", 1000);
            delete.ExecuteNonQuery();
            SqlCommand insert = new SqlCommand("INSERT INTO dbo.GOODS (ID, Item, Cost) VALUES (@id, @item, @cost)", con);
            SqlParameter id = insert.Parameters.Add("@id", SqlDbType.Int);
            SqlParameter item = insert.Parameters.Add("@item", SqlDbType.NVarChar, 50);
            SqlParameter cost = insert.Parameters.Add("@cost", SqlDbType.Float);
            // Inserted from the highest ID down, so only the query's order puts them in order.
            for (int i = 1035; i >= 1000; i--)
            {
                id.Value = i;
                item.Value = "Item " + i;
                // Cost is a quarter of the ID, e.g. 1021 gives 255.25, so every row has a
                // distinct, predictable float.
                cost.Value = i / 4.0;
                insert.ExecuteNonQuery();
            }
        }
        Customer customer = new Customer();
        // Of the 36 IDs 1000 to 1035, the asserts expect a count of 35 and a page of 1021 to 1030,
        // which matches taking IDs strictly above 1000, skipping 20 and taking 10.
        List<GOODS> page = customer.RetrievePage(null, 20, 10, 1000).ToList();
        Assert.Equal(Enumerable.Range(1021, 10), page.Select(g => g.ProductId.Value));
        Assert.Equal("Item 1021", page[0].Item);
        Assert.Equal(35, customer.RowCount(null, 20, 10, 1000));
    }
}
}
