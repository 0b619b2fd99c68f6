/*
 * Builds and prints the site map that the two site modules register, then runs the DbManager and
 * the PortalDatabaseHelpers round trips, in that order.
 */
using System;
using ASPNET.StarterKit.Portal.MobileModules;
using ASPNET.StarterKit.Portal.Shell;
using Microsoft.Practices.CompositeWeb;
using Microsoft.Practices.CompositeWeb.Interfaces;
using Microsoft.Practices.CompositeWeb.Services;

namespace PortalExample
{
	/// <summary>
	/// Does the web host's part: loads the two site modules and prints the site map.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			PrintSiteMap();
			BootcampExample.Run();
			MiddleWareExample.Run();
		}

		private static void PrintSiteMap()
		{
			CompositionContainer rootContainer = new CompositionContainer();
			// The modules load into this child container, while the site map is read from the
			// root, so it is found only if a module registers it on the parent.
			CompositionContainer moduleContainer = new CompositionContainer(rootContainer);
			new ShellModuleInitializer().Load(moduleContainer);
			new MobileModulesModuleInitializer().Load(moduleContainer);

			// Passing true makes the lookup throw when no service is registered; the cast assumes
			// the registered object is a SiteMapBuilderService.
			SiteMapBuilderService siteMap = (SiteMapBuilderService)rootContainer.Services.Get<ISiteMapBuilderService>(true);
			Console.WriteLine("Site map: {0} ({1})", siteMap.RootNode.Title, siteMap.RootNode.Url);
			foreach (SiteMapNodeInfo node in siteMap.Nodes)
				Console.WriteLine("  {0}: {1} -> {2}", node.Key, node.Title, node.Url);
		}
	}
}
