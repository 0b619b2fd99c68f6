/*
 * Plugs the module into the composite web host: Load runs the base loading, hands the parent
 * container's services and then the module's own services to two overridable hooks that add
 * nothing here, and finally registers one site map node for the module's default page.
 */
namespace ASPNET.StarterKit.Portal.MobileModules {
    using Microsoft.Practices.CompositeWeb;
    using Microsoft.Practices.CompositeWeb.Interfaces;

    public class MobileModulesModuleInitializer : ModuleInitializer {
        public override void Load(CompositionContainer moduleContainer) {
            base.Load(moduleContainer);

            // Services added to the parent container are shared beyond this module, while module
            // services stay in its own container.
            this.AddGlobalServices(moduleContainer.Parent.Services);
            this.AddModuleServices(moduleContainer.Services);

            this.RegisterSiteMapInformation(moduleContainer.Services.Get<ISiteMapBuilderService>(true));
        }

        protected virtual void AddGlobalServices(IServiceCollection globalServices) {
        }

        protected virtual void AddModuleServices(IServiceCollection moduleServices) {
        }

        protected virtual void RegisterSiteMapInformation(ISiteMapBuilderService siteMapBuilderService) {
            SiteMapNodeInfo ourNode = new SiteMapNodeInfo(
                "MobileModules",
                "~/MobileModules/Default.aspx",
                "MobileModules");
            siteMapBuilderService.AddNode(ourNode);
        }
    }
}
