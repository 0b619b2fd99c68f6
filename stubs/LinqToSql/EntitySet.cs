// Stand-in for LINQ to SQL (System.Data.Linq), whose queries and changes go on to linq2db: the
// collection behind an entity's one-to-many member, a plain list that XmlSerializer can handle.
using System.Collections.ObjectModel;

namespace System.Data.Linq
{
	public sealed class EntitySet<TEntity> : Collection<TEntity> where TEntity : class
	{
	}
}
