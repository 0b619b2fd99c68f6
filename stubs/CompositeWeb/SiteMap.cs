// Stand-in for the web host's composition library (Microsoft.Practices.CompositeWeb): site-map
// nodes, the services' interfaces, and a site map that keeps its nodes under one root node.
using System.Collections.Generic;
using Microsoft.Practices.CompositeWeb.Interfaces;

namespace Microsoft.Practices.CompositeWeb
{
	public class SiteMapNodeInfo
	{
		public SiteMapNodeInfo(string key, string url, string title) : this(key, url, title, null)
		{
		}

		public SiteMapNodeInfo(string key, string url, string title, string description)
		{
			Key = key;
			Url = url;
			Title = title;
			Description = description;
		}

		public string Key { get; private set; }

		public string Url { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }
	}
}

namespace Microsoft.Practices.CompositeWeb.Interfaces
{
	public interface IServiceCollection
	{
		TService AddNew<TService, TRegisterAs>() where TService : TRegisterAs, new();

		TService Get<TService>(bool ensureExists);
	}

	public interface ISiteMapBuilderService
	{
		SiteMapNodeInfo RootNode { get; }

		void AddNode(SiteMapNodeInfo node);
	}
}

namespace Microsoft.Practices.CompositeWeb.Services
{
	public class SiteMapBuilderService : ISiteMapBuilderService
	{
		private readonly SiteMapNodeInfo _rootNode = new SiteMapNodeInfo("Root", null, null);
		private readonly List<SiteMapNodeInfo> _nodes = new List<SiteMapNodeInfo>();

		public SiteMapNodeInfo RootNode
		{
			get { return _rootNode; }
		}

		/// <summary>The nodes under the root node, in the order they were added.</summary>
		public IList<SiteMapNodeInfo> Nodes
		{
			get { return _nodes.AsReadOnly(); }
		}

		public void AddNode(SiteMapNodeInfo node)
		{
			_nodes.Add(node);
		}
	}
}
