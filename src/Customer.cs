/*
 * Serves pages of GOODS rows whose ProductId exceeds a threshold, plus their total count; both
 * public methods build on one shared filtered query.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace LinqApp
{
    public class Customer
    {
        // Return the result set as an IQueryable(Of GOODS)
        private IQueryable<GOODS> GetQuery(int value)
        {
            // Each call creates its own data context, and the returned query runs against it when
            // enumerated.
            DataClasses1DataContext db = new
            DataClasses1DataContext();

            var q =
                from c in db.GOODS
                where c.ProductId > value
                select c;
            return q;
        }
        public IQueryable<GOODS> RetrievePage(string sort, int startRowIndex, int
        maximumRows, int value)
        {
            // Retrieve the table and sort it by ID.
            var q = from c in GetQuery(value)
                    orderby c.ProductId
                    select c;

            // With startRowIndex 20 and maximumRows 10, this yields the 21st to 30th rows in
            // ProductId order.
            return (q.Skip(startRowIndex).Take(maximumRows));
        }
        public int RowCount(string sort, int startRowIndex, int maximumRows, int value)
        {
            var q = GetQuery(value);
            // Counts the same filter, so the total matches the rows that RetrievePage pages
            // through.
            return (q.Count());
        }
    }
}
