/*
 * Holds the site map builder service for the partial ShellModuleInitializer class.
 */
using Microsoft.Practices.CompositeWeb.Interfaces;

namespace ASPNET.StarterKit.Portal.Shell
{
	public partial class ShellModuleInitializer
	{
		private ISiteMapBuilderService _siteMapBuilderService;
	}
}
