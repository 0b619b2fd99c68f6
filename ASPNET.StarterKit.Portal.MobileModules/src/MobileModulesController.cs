/*
 * An empty controller class holding only a parameterless constructor that does nothing.
 */
namespace ASPNET.StarterKit.Portal.MobileModules {

    public class MobileModulesController {

        public MobileModulesController() {
        }

    }

}
