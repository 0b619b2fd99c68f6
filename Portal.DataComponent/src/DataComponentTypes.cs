using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Portal.BusinessComponent.Entities;

namespace Portal.DataComponent
{
	/// <summary>
	/// How a deep load treats the child types it is given.
	/// </summary>
	public enum DeepLoadType
	{
		IncludeChildren,
		ExcludeChildren
	}

	/// <summary>
	/// How a deep save treats the child types it is given.
	/// </summary>
	public enum DeepSaveType
	{
		IncludeChildren,
		ExcludeChildren
	}

	/// <summary>
	/// Which loaded values win when a tracked entity is read again.
	/// </summary>
	public enum LoadPolicy
	{
		PreserveChanges,
		DiscardChanges
	}

	/// <summary>
	/// One deep load or save: the relations already visited, so each is visited once.
	/// </summary>
	public class DeepSession
	{
		private readonly Type[] _childTypes;
		private readonly HashSet<KeyValuePair<object, string>> _visited = new HashSet<KeyValuePair<object, string>>();

		public DeepSession(Type[] childTypes)
		{
			_childTypes = childTypes ?? Type.EmptyTypes;
		}

		/// <summary>
		/// Set while a parent is loaded for its child, so the parent's child collections are not walked.
		/// </summary>
		public bool SkipChildren { get; set; }

		/// <summary>
		/// Whether the relation ("Type|Property") is to be walked: with include, when the child
		/// types list its type or list none; with exclude, when they do not list it. A list type
		/// such as TList&lt;T&gt; stands for T.
		/// </summary>
		internal bool Includes(string relation, bool include)
		{
			string typeName = relation.Substring(0, relation.IndexOf('|'));
			bool listed = Array.Exists(_childTypes, t => (t.IsGenericType ? t.GetGenericArguments()[0] : t).Name == typeName);
			return include ? (_childTypes.Length == 0 || listed) : !listed;
		}

		/// <summary>
		/// Records the relation of the entity; false when it was visited already.
		/// </summary>
		internal bool Visit(object entity, string relation)
		{
			return _visited.Add(new KeyValuePair<object, string>(entity, relation));
		}
	}

	/// <summary>
	/// The command a provider is about to run or has run, with what it reads or writes.
	/// </summary>
	public class CommandEventArgs : EventArgs
	{
		public CommandEventArgs(DbCommand command, string methodName)
		{
			Command = command;
			MethodName = methodName;
		}

		public CommandEventArgs(DbCommand command, string methodName, IList entityList) : this(command, methodName)
		{
			EntityList = entityList;
		}

		public CommandEventArgs(DbCommand command, string methodName, IEntity entity) : this(command, methodName)
		{
			Entity = entity;
		}

		public DbCommand Command { get; private set; }

		public string MethodName { get; private set; }

		public IList EntityList { get; private set; }

		public IEntity Entity { get; private set; }
	}
}
