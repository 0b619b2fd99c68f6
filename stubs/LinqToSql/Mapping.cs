// Stand-in for LINQ to SQL's mapping attributes (System.Data.Linq.Mapping), handing the mapping on
// to linq2db: they derive from linq2db's, so linq2db reads them, under LINQ to SQL's member names.
namespace System.Data.Linq.Mapping
{
	public sealed class TableAttribute : LinqToDB.Mapping.TableAttribute
	{
	}

	public sealed class ColumnAttribute : LinqToDB.Mapping.ColumnAttribute
	{
		private string _dbType;

		public bool IsDbGenerated
		{
			get { return IsIdentity; }
			set { IsIdentity = value; }
		}

		/// <summary>
		/// A SQL Server type, not handed on to PostgreSQL; only an Xml column changes how its
		/// value is sent (as XML, which an xml column needs).
		/// </summary>
		public new string DbType
		{
			get { return _dbType; }
			set
			{
				_dbType = value;
				if (value.StartsWith("Xml", StringComparison.OrdinalIgnoreCase))
					DataType = LinqToDB.DataType.Xml;
			}
		}
	}
}
