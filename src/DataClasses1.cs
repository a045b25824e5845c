/*
 * Maps a database named NBSample for LINQ to SQL, exposing one table, dbo.GOODS, through a
 * DataContext. The context turns the table property into a queryable Table of GOODS rows. The
 * attributes on GOODS tie each property to a column and to the backing field that LINQ to SQL
 * fills when it reads rows.
 */
#pragma warning disable 1591

namespace LinqApp {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="NBSample")]
	public class DataClasses1DataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// The mapping source is static, so every context built without its own mapping source
		/// shares one set of attribute metadata.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
    /// <summary>
    /// This reads the NBSampleConnectionString entry from configuration; if that entry is absent,
    /// the indexer returns null and reading ConnectionString throws.
    /// </summary>
    public DataClasses1DataContext() : 
    base(global::System.Configuration.ConfigurationManager.ConnectionStrings["NBSampleConnectionString"].ConnectionString, mappingSource)
    {
    }

    public DataClasses1DataContext(string connection) : 
 base(connection, mappingSource)
    {
    }

    public DataClasses1DataContext(System.Data.IDbConnection connection) : 
        base(connection, mappingSource)
    {
    }

    public DataClasses1DataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
base(connection, mappingSource)
    {
    }

    public DataClasses1DataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                    base(connection, mappingSource)
    {
    }

    public System.Data.Linq.Table<GOODS> GOODS
    {
      get
      {
        // GetTable returns the table for GOODS, and queries over it are translated into SQL
        // against dbo.GOODS.
        return this.GetTable<GOODS>();
      }
    }
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GOODS")]
	public class GOODS
	{
		
		private System.Nullable<int> _ID;
		
		private string _Item;
		
		private System.Nullable<double> _Cost;
    public GOODS()
    {
    }

    /// <summary>
    /// Name maps the column ID to the property ProductId, and Storage lets LINQ to SQL write _ID
    /// directly when it loads a row.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ID", Storage="_ID", DbType="Int")]
    public System.Nullable<int> ProductId
    {
      get
      {
        return this._ID;
      }
      set
      {
        // For nullable ints, two nulls compare equal, so setting null over null assigns nothing.
        if ((this._ID != value))
        {
          this._ID = value;
        }
      }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Item", DbType="VarChar(50)")]
    public string Item
    {
      get
      {
        return this._Item;
      }
      set
      {
        if ((this._Item != value))
        {
          this._Item = value;
        }
      }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cost", DbType="Float")]
    public System.Nullable<double> Cost
    {
      get
      {
        return this._Cost;
      }
      set
      {
        if ((this._Cost != value))
        {
          this._Cost = value;
        }
      }
    }
  }
}
#pragma warning restore 1591
