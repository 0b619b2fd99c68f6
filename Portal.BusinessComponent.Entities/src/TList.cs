using System;
using System.Collections.Generic;

namespace Portal.BusinessComponent.Entities
{
	/// <summary>
	/// A list of entities.
	/// </summary>
	[Serializable]
	public class TList<T> : List<T> where T : IEntity
	{
		public TList()
		{
		}

		public TList(IEnumerable<T> items) : base(items)
		{
		}

		/// <summary>
		/// True when every entity in the list is valid.
		/// </summary>
		public bool IsValid
		{
			get { return TrueForAll(item => item.IsValid); }
		}
	}

	/// <summary>
	/// A list of rows read from a view.
	/// </summary>
	[Serializable]
	public class VList<T> : List<T>
	{
	}
}
