/*
 * Loads the shell's and the mobile modules' initializers into a module container under a root one,
 * and checks the site map they build together.
 */
using System;
using System.Linq;
using ASPNET.StarterKit.Portal.MobileModules;
using ASPNET.StarterKit.Portal.Shell;
using Microsoft.Practices.CompositeWeb;
using Microsoft.Practices.CompositeWeb.Interfaces;
using Microsoft.Practices.CompositeWeb.Services;
using Xunit;

namespace Portal.Tests
{
	public class SiteMapModulesTests
	{
		[Fact]
		public void ShellThenMobileModulesBuildOneSiteMap()
		{
			CompositionContainer root = new CompositionContainer();
			CompositionContainer module = new CompositionContainer(root);
			new ShellModuleInitializer().Load(module);
			new MobileModulesModuleInitializer().Load(module);

			// The site map service is fetched from the root container, even though both loads were
			// given the module container.
			SiteMapBuilderService siteMap = (SiteMapBuilderService)root.Services.Get<ISiteMapBuilderService>(true);
			Assert.Equal("ASPNETPortal", siteMap.RootNode.Title);
			Assert.Equal("~/Default.aspx", siteMap.RootNode.Url);
			Assert.Equal(new[] { "Home:~/Default.aspx", "MobileModules:~/MobileModules/Default.aspx" },
				siteMap.Nodes.Select(n => n.Key + ":" + n.Url).ToArray());
		}

		[Fact]
		public void MobileModulesAloneFailsItsLoad()
		{
			CompositionContainer module = new CompositionContainer(new CompositionContainer());
			// Without the shell loaded first, the mobile module's load throws.
			Assert.Throws<InvalidOperationException>(() => new MobileModulesModuleInitializer().Load(module));
		}
	}
}
