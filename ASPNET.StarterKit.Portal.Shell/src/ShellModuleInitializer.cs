/*
 * Registers a site map builder service on the parent container when the module loads, then adds
 * the portal's Home page node and sets the root node's address and title. Load fills the service
 * collections first and only then registers site map information.
 */
using Microsoft.Practices.CompositeWeb;
using Microsoft.Practices.CompositeWeb.Interfaces;
using Microsoft.Practices.CompositeWeb.Services;

namespace ASPNET.StarterKit.Portal.Shell	
{
	public partial class ShellModuleInitializer : ModuleInitializer
	{
		#region Overrides
		public override void Load(CompositionContainer moduleContainer) 
		{
			base.Load(moduleContainer);
            // This must run before RegisterSiteMapInformation, because that method works through
            // the field this call assigns.
            AddGlobalServices(moduleContainer.Parent.Services);
            AddModuleServices(moduleContainer.Services);

            ISiteMapBuilderService siteMapBuilderService = moduleContainer.Services.Get<ISiteMapBuilderService>(true);
            RegisterSiteMapInformation(siteMapBuilderService);
		}
		#endregion

        protected virtual void AddGlobalServices(IServiceCollection globalServices)
        {
            _siteMapBuilderService = globalServices.AddNew<SiteMapBuilderService, ISiteMapBuilderService>();
        }

        protected virtual void AddModuleServices(IServiceCollection moduleServices)
        {
        }

        protected virtual void RegisterSiteMapInformation(ISiteMapBuilderService siteMapBuilderService)
        {
            // The node's URL matches the root URL set below, so both lead to the same page.
            SiteMapNodeInfo info = new SiteMapNodeInfo("Home", "~/Default.aspx", "Home", "Home" );
            _siteMapBuilderService.AddNode(info);
            _siteMapBuilderService.RootNode.Url = "~/Default.aspx";
            _siteMapBuilderService.RootNode.Title = "ASPNETPortal";
        }
    }
}
